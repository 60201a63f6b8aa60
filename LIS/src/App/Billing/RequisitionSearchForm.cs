/*
 * Lets a user choose requisitions through a sorter dialog, loads them into a grid, and runs
 * actions on the grid rows: removing them, editing one, opening patients, linking cases, attaching
 * documents, printing a PDF report and saving one internal comment against many requisitions. The
 * constructor builds the grid presenter once, and every handler reads rows and ids through it. The
 * grid's RowSelected event decides which bar items are visible and whether the comment button is
 * enabled. Refreshing requisitions follows one order: FilterRows on their ids, a worker-thread
 * fetch through GetRequisitionsAsync, AddRange, then UnSelectAllRow. Each slow step runs under a
 * splash that is closed before any modal dialog opens.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Common;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Constants;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using LIS.Express.Core.BarItems;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Core.GridEntity2.Enum;
    using LIS.Properties;

    [Area(typeof(ResourceEntry35))]
    internal partial class RequisitionSearchForm : ScannerForm
    {
        private const string BarButtonMinusGridOrder = "barButtonMinusGridOrder";
        private const string BarButtonEditGridOrder = "barButtoneditGridOrder";
        private const string BarButtonSoGridOrder = "barButtonSoGridOrder";
        private const string BarButtonPatientGridOrder = "barButtonPatientGridOrder";
        private const string BarSubItemMoreOption = "barSubItemMoreOption";
        private const string BarButtonCases = "barButtonCases";
        private const string BarButtonDocuments = "barButtonDocuments";

        /// <summary>
        /// Grid presenter built once in the constructor. Handlers get rows and ids from it, and bar
        /// item visibility is switched through it by item name.
        /// </summary>
        private IGridPresenter<RequisitionSearchDTO> _requisitionsGridViewModel;

        #region Constructor

        /// <summary>
        /// InitializeComponent has to run first because InitRequisitionGrid uses requisitionsGrid,
        /// and that control only exists once InitializeComponent has created it.
        /// </summary>
        public RequisitionSearchForm()
        {
            InitializeComponent();
            _requisitionsGridViewModel = InitRequisitionGrid();
            FormHelpSection = ErrorCode.Code10;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Opens the first row returned by GetRows in the order requisition editor. If the editor
        /// reports no update, the method returns and the grid stays as it was. Otherwise only that
        /// requisition is fetched again and its row is replaced. The Edit bar item is only shown
        /// when exactly one row is selected, which is what makes "first row" the intended one.
        /// </summary>
        public async Task ReloadAfterSaveAsync()
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399527), false, false, ParentFormState.Locked);
            var selectedRequisition = _requisitionsGridViewModel.GetRows().FirstOrDefault();

            using (var orderRequisitionForm = new ExpressOrderRequisitionForm())
            {
                // The splash closes before the editor is awaited so it does not cover the editor.
                // The early return inside the using block still disposes the editor.
                SplashHelper.CloseSplash(true);
                await orderRequisitionForm.OpenRequisitionAsync(selectedRequisition.Id, true, this);
                if (!orderRequisitionForm.Updated)
                    return;
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // Filter-then-add pattern: the row for this id goes to FilterRows before the freshly
            // loaded DTO is added, so the grid gets the reloaded copy of the requisition.
            _requisitionsGridViewModel.FilterRows(r => selectedRequisition.Id == r.Id);
            var searchResult = await GetRequisitionsAsync(new[] { selectedRequisition.Id });
            _requisitionsGridViewModel.AddRange(searchResult);
            requisitionsGrid.UnSelectAllRow();
            SplashHelper.CloseSplash(true);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the presenter with ConfigureRequisitionGrid as the layout callback. It then
        /// clears the grid's radio buttons and wires row selection, reload and print to this form's
        /// handlers.
        /// </summary>
        private IGridPresenter<RequisitionSearchDTO> InitRequisitionGrid()
        {
            var gridEntity = requisitionsGrid.CreateGridBuilder<RequisitionSearchDTO>(ConfigureRequisitionGrid);
            requisitionsGrid.ClearRadioButtons();
            requisitionsGrid.RowSelected += RequisitionsRadioButtonsOnStateChanged;
            requisitionsGrid.Reload += RequisitionsGridOnReload;
            requisitionsGrid.OnPrintClick(ExpressGridView_OnPrintButtonClick);
            return gridEntity;
        }

        /// <summary>
        /// Starts with an empty List data source, so the grid is blank until a search adds rows. It
        /// adds three top-level bar items and one submenu holding three more. The Name values here
        /// are the keys that EnableDisableButtons and DisableAllButtons use to show or hide these
        /// items, so a renamed item must be renamed there as well.
        /// </summary>
        private void ConfigureRequisitionGrid(IGridView<RequisitionSearchDTO> entity)
        {
            entity.SetDataSourceWithType(GridDataSourceType.List, new List<RequisitionSearchDTO>())
                .ConfigureGrid(BuildSearchFilters)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .AddBarItem(new LISBarItem
                {
                    Name = LogOrdersConstants.BarButtonMinus,
                    Caption = LogOrdersConstants.MinusOrdersSubmenu,
                    Image = Resources.Minus,
                    ClickEvent = BarButtonMinus_ItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LogOrdersConstants.BarButtonEditGridOrder,
                    Caption = LogOrdersConstants.EditOrderLogButtonText,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = BarButtonEditGridOrder_Click,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = LogOrdersConstants.BarButtonPatientGridOrder,
                    Caption = LogOrdersConstants.PatientOrOccupantLogMenuItemText,
                    Image = Resources.Patient_img16,
                    ClickEvent = OpenPatientOrOccupantMenuItem_OnClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = SystemConstants.BarSubItemMoreOption,
                    Caption = SystemConstants.FormDetailAdditionalBtn,
                    Children = new List<LISBarItem>
                    {
                        new LISBarItem
                        {
                            // Cases, Documents and View log sit inside the additional-options
                            // submenu, but each is still shown or hidden by its own name.
                            Name = SystemConstants.BarButtonCases,
                            Caption = SystemConstants.FormDetailCasesBtn,
                            Image = Resources.Cases,
                            ClickEvent = BarButtonCases_Click
                        },
                        new LISBarItem
                        {
                            Name = SystemConstants.BarButtonDocuments,
                            Caption = SystemConstants.FormDetailDocumentBtn,
                            Image = Resources.Attachment,
                            ClickEvent = OpenDocuments
                        },
                        new LISBarItem
                        {
                            Name = LogOrdersConstants.BarButtonSoGridOrder,
                            Caption = LogOrdersConstants.ViewLog,
                            Image = Resources.search_oclimg16,
                            ClickEvent = BarButtonSoGridOrder_Click,
                        }
                    },
                });
        }

        /// <summary>
        /// Defines the grid columns in display order, passing every optional argument of
        /// AddTextColumn by position. Columns given null for the second argument get the builder's
        /// default caption. CollectedByFullName, CreatedDate and BillingInfoType start hidden.
        /// Status and BillingInfoType pass their enum value through EnumHelper.ValueToString for
        /// display, and Status also supplies CancellationReasonDisplay as a per-row value.
        /// </summary>
        private static void BuildSearchFilters(GridColumnBuilder5<RequisitionSearchDTO> columns)
        {
            columns.AddTextColumn(c => c.Code,
                    column => column.WithCaption(ResourceStrings.GetString2(393217)),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Priority,
                    null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.CollectionDate,
                    column => column.WithCaption(ResourceStrings.GetString2(109136))
                        .WithDisplayFormat(ResourceStrings.GetString2(13978))
                        .WithVisible(true),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.LastName,
                    column => column.WithCaption(ResourceStrings.GetString2(151852)),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.FirstName,
                    column => column.WithCaption(ResourceStrings.GetString2(151808)),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.BirthDate,
                    column => column.WithCaption(ResourceStrings.GetString2(106938))
                        .WithDisplayFormat(ResourceStrings.GetString2(13978)),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Client,
                    null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Unit,
                    null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.RoomBed,
                    column => column.WithCaption(ResourceStrings.GetString2(394154))
                        .WithAllowFilter(false)
                        .WithAllowSort(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.DisplayTest,
                    column => column.WithCaption("DisplayTest")
                        .WithAllowFilter(false)
                        .WithAllowSort(false)
                        .WithWidth(200),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.CollectedByFullName,
                    column => column.WithCaption(ResourceStrings.GetString2(175095))
                        .WithAllowFilter(false)
                        .WithAllowSort(false)
                        .WithVisible(false),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.Status,
                    null, null,
                    status => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true),
                    null, null, false, Priority2.None,
                    row => row.CancellationReasonDisplay,
                    false)
                .AddTextColumn(c => c.CreatedDate,
                    column => column.WithCaption(ResourceStrings.GetString2(163954))
                        .WithVisible(false)
                        .WithDisplayFormat(ResourceStrings.GetString2(13978)),
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(c => c.BillingInfoType,
                    column => column.WithCaption(ResourceStrings.GetString2(151131))
                        .WithVisible(false),
                    null,
                    billingType => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(billingType, true),
                    null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Takes PatientId from the first row. With no rows, FirstOrDefault on an int gives 0, so
        /// the method returns before any splash appears. It also returns when ValidatePatientById
        /// rejects the id.
        /// </summary>
        private async void BarButtonSoGridOrder_Click(object sender, ItemClickEventArgs e)
        {
            var patientId = _requisitionsGridViewModel.GetRows().Select(r => r.PatientId).FirstOrDefault();
            if (patientId == 0 || !PatientValidation.ValidatePatientById(patientId))
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // Both the form and its order list are loaded before the splash closes, so the dialog
            // opens already filled.
            using (var selectPatientForm = await SelectPatientForm.CreateAsync())
            {
                await selectPatientForm.InitializeOrdersAsync(patientId);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(selectPatientForm, this);
            }
        }

        /// <summary>
        /// Lets the user pick documents for the chosen requisitions. With one requisition, the
        /// picker is first filled with the documents already on that requisition, and the checked
        /// ids go to SetRequisitionDocuments for that single id. With several, the picker opens
        /// without preloading, and the checked ids go to AddRequisitionDocuments together with
        /// every chosen requisition id.
        /// </summary>
        private async void OpenDocuments(object sender, ItemClickEventArgs e)
        {
            var selectedRequisitionIds = _requisitionsGridViewModel.GetRowIds().ToList();
            if (!selectedRequisitionIds.Any())
                return;

            var isSingleRequisition = selectedRequisitionIds.Count == 1;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // These using declarations dispose the services and the picker when the method exits,
            // including the early returns after a cancelled dialog.
            using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
            using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
            using var documentPicker = new DocumentPickerForm();

            if (isSingleRequisition)
            {
                int selectedRequisitionId = selectedRequisitionIds.First();
                // The lookup runs on a worker thread; ToList makes the query run there rather than
                // later on the UI thread.
                var documentIds = await Task.Run(() => requisitionService.GetAllEntities()
                    .Where(r => selectedRequisitionIds.Contains(r.Id))
                    .SelectMany(r => r.Documents)
                    .Select(d => d.Id)
                    .ToList());
                var documentPickerItems = await Task.Run(() => documentService.GetPickerByIds(documentIds).ToList());
                documentPicker.LoadDataByIds(documentPickerItems);
                SplashHelper.CloseSplash(true);

                // On cancel the splash is already closed and nothing is saved.
                if (WinFormsHelpers.ShowDialogTracked(documentPicker, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                var checkedDocumentIds = documentPicker.GetAllPickerIds();
                await Task.Run(() => requisitionService.SetRequisitionDocuments(selectedRequisitionId, checkedDocumentIds));
                SplashHelper.CloseSplash(true);
            }
            else
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(documentPicker, this) != DialogResult.OK)
                    return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);
                var checkedDocumentIds = documentPicker.GetAllPickerIds().ToList();
                await Task.Run(() => documentService.AddRequisitionDocuments(selectedRequisitionIds, checkedDocumentIds));
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Links cases for the chosen requisitions. The returned task is discarded, so the handler
        /// returns at once without waiting for the linking to finish.
        /// </summary>
        private void BarButtonCases_Click(object sender, ItemClickEventArgs e)
        {
            var selectedRequisitionIds = _requisitionsGridViewModel.GetRowIds().ToArray();

            if (!selectedRequisitionIds.Any())
                return;

            _ = CaseLinkHelpers.LinkRequisitionCasesAsync(ParentForm, selectedRequisitionIds);
        }

        /// <summary>
        /// Opens the patient form limited, through the predicate, to the patients of the grid rows.
        /// Requisition ids are captured before the dialog so the reload targets the rows that were
        /// chosen when it opened.
        /// </summary>
        private void OpenPatientOrOccupantMenuItem_OnClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162808), false, false, ParentFormState.Locked);
            var selectedRequisitionIds = _requisitionsGridViewModel.GetRowIds().ToArray();
            var patientIds = _requisitionsGridViewModel.GetRows().Select(r => r.PatientId).ToArray();

            using (var patientForm = new PatientForm(patient => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, ParentForm);
                if (patientForm.Updated)
                {
                    // Only an update made in the patient form triggers a reload; closing without
                    // changes leaves the grid untouched.
                    ReloadSelectedRequisitions(selectedRequisitionIds);
                }
            }
        }

        /// <summary>
        /// Grid changes go through InvokeOnUiThread3, and the fetch is awaited between them. Button
        /// state is recalculated last so visibility reflects the rows after the reload and
        /// UnSelectAllRow.
        /// </summary>
        private async void ReloadSelectedRequisitions(IList<int> requisitionIds)
        {
            InvokeOnUiThread3(() => _requisitionsGridViewModel.FilterRows(r => requisitionIds.Contains(r.Id)));
            var searchResult = await GetRequisitionsAsync(requisitionIds);
            InvokeOnUiThread3(() =>
            {
                _requisitionsGridViewModel.AddRange(searchResult);
                requisitionsGrid.UnSelectAllRow();
            });
            UpdateButtonState();
        }

        /// <summary>
        /// enableMultiple controls the items that act on any number of rows, and enableSingle
        /// controls those that need exactly one. The arrays hold bar item names from
        /// ConfigureRequisitionGrid. The comment button ignores both flags and depends only on
        /// whether GetRowIds returns anything.
        /// </summary>
        private void EnableDisableButtons(bool enableMultiple, bool enableSingle)
        {
            _requisitionsGridViewModel.SetColumnsVisibility(enableMultiple,
                new[]
                {
                    LogOrdersConstants.BarButtonMinus,
                    LogOrdersConstants.BarButtonPatientGridOrder,
                    SystemConstants.BarButtonCases,
                    SystemConstants.BarButtonDocuments
                });
            _requisitionsGridViewModel.SetColumnsVisibility(enableSingle,
                new[]
                {
                    LogOrdersConstants.BarButtonEditGridOrder,
                    LogOrdersConstants.BarButtonSoGridOrder
                });
            btnAddComment.Enabled = _requisitionsGridViewModel.GetRowIds().Any();
        }

        /// <summary>
        /// Maps the row count to the two flags. For example, 3 rows gives multiple true and single
        /// false, 1 row gives both true, and 0 rows gives both false, which hides all six items.
        /// </summary>
        private void RequisitionsRadioButtonsOnStateChanged(object sender, RowselectedEventArgs e)
        {
            var count = e.RowCount;
            var enableSingle = count == 1;
            var enableMultiple = count > 0;
            EnableDisableButtons(enableMultiple, enableSingle);
        }

        private async void BarButtonEditGridOrder_Click(object sender, ItemClickEventArgs e)
        {
            await ReloadAfterSaveAsync();
        }

        /// <summary>
        /// Passes the ids from GetRowIds to FilterRows, then recomputes button state from the
        /// presenter, since removing rows changes what is selected.
        /// </summary>
        private void BarButtonMinus_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedRequisitionIds = _requisitionsGridViewModel.GetRowIds();
            _requisitionsGridViewModel.FilterRows(r => selectedRequisitionIds.Contains(r.Id));
            UpdateButtonState();
        }

        /// <summary>
        /// RefreshButtonState is marshalled through InvokeOnUiThread3 because it is reached from
        /// async continuations such as ReloadSelectedRequisitions.
        /// </summary>
        private void UpdateButtonState()
        {
            InvokeOnUiThread3(RefreshButtonState);
        }

        /// <summary>
        /// Hides all six bar items. btnAddComment is not touched here; ResetForm disables it
        /// separately.
        /// </summary>
        private void DisableAllButtons()
        {
            _requisitionsGridViewModel.SetColumnsVisibility(false,
                new[]
                {
                    LogOrdersConstants.BarButtonMinus,
                    LogOrdersConstants.BarButtonSoGridOrder,
                    LogOrdersConstants.BarButtonEditGridOrder,
                    LogOrdersConstants.BarButtonPatientGridOrder,
                    SystemConstants.BarButtonCases,
                    SystemConstants.BarButtonDocuments
                });
        }

        /// <summary>
        /// Builds the PDF report synchronously under the splash, for the ids of the rows from
        /// GetRows. The parameters from the grid's print callback are passed through unchanged.
        /// With no rows, no report is created.
        /// </summary>
        private void ExpressGridView_OnPrintButtonClick(Dictionary<string, object> parameters)
        {
            var requisitions = _requisitionsGridViewModel.GetRows().ToArray();
            if (!requisitions.Any())
                return;

            var requisitionIds = requisitions.Select(r => r.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);
            var report = ReportFactory.Instance.CreateReport(requisitionIds, ReportTypeEnum.RequisitionSearch, ReportFormat.Pdf, null, null, parameters);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(report, this);
        }

        /// <summary>
        /// Produces one comment DTO per requisition id, all with the editor's text and the current
        /// user id. Empty or null text gives an empty list, so the save still runs but with no
        /// comments. For example, ids {4, 9} with text "ok" give two DTOs that differ only in
        /// RequisitionId and possibly in Date, since DateTime.Now is read on each pass.
        /// </summary>
        private IEnumerable<RequisitionInternalCommentDTO> GetComments(IEnumerable<int> requisitionIds)
        {
            var comments = new List<RequisitionInternalCommentDTO>();
            if (string.IsNullOrEmpty(commentsControl.CommentsText))
                return comments;

            int? employeeId = UserAuthenticator.CurrentUserId;
            foreach (var requisitionId in requisitionIds)
            {
                var comment = new RequisitionInternalCommentDTO
                {
                    RequisitionId = requisitionId,
                    EmployeeId = employeeId,
                    Text = commentsControl.CommentsText,
                    Date = DateTime.Now,
                    Origin = LocationType.Receptionist
                };
                comments.Add(comment);
            }
            return comments;
        }

        /// <summary>
        /// Runs after a comment save: clears the editor, disables the comment button and hides
        /// every bar item until the next row selection restores them.
        /// </summary>
        private void ResetForm()
        {
            commentsControl.Clear();
            btnAddComment.Enabled = false;
            DisableAllButtons();
        }

        private void RequisitionsGridOnReload(object sender, EventArgs e)
        {
            // ReloadSelectedRequisitions is async void and returns at its first await, so
            // CloseSplash runs while the fetch may still be in progress.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(259153), false, false, ParentFormState.Locked);
            // Takes the rows from GetVisibleRows, unlike the action handlers, so every visible row
            // is reloaded and not just the chosen ones.
            var requisitionIds = _requisitionsGridViewModel.GetVisibleRows().Select(r => r.Id).ToList();
            ReloadSelectedRequisitions(requisitionIds);
            SplashHelper.CloseSplash(true);
        }

        private async Task<IList<RequisitionSearchDTO>> GetRequisitionsAsync(IList<int> requisitionIds)
        {
            var requisitionResult = await LoadRequisitionsAsync(requisitionIds);
            return requisitionResult;
        }

        /// <summary>
        /// The service is created and disposed inside the worker task. ToList makes the rows load
        /// before that disposal; a lazily enumerated result would be read after the service was
        /// already disposed.
        /// </summary>
        private Task<List<RequisitionSearchDTO>> LoadRequisitionsAsync(IEnumerable<int> requisitionIds)
        {
            var requisitionTask = Task.Run(() =>
            {
                using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
                return requisitionService.GetRequisitionSearchById(requisitionIds).ToList();
            });
            return requisitionTask;
        }

        /// <summary>
        /// Opens the sorter dialog with the form's Text and the Cancelled and Active statuses. If
        /// nothing is chosen, the method returns, and the first splash is already closed at that
        /// point. Otherwise the chosen ids are fetched and follow the filter-then-add pattern, so
        /// searching again for rows already in the grid replaces them with fresh copies.
        /// </summary>
        private async void btnSearch_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            int[] selectedRequisitionIds;
            using (var sorter = new ClientGlassSorter(Text, RequisitionStatus.Cancelled, RequisitionStatus.Active))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(sorter, this);
                selectedRequisitionIds = sorter.SelectedIds.ToArray();
            }

            if (!selectedRequisitionIds.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            _requisitionsGridViewModel.FilterRows(r => selectedRequisitionIds.Contains(r.Id));
            var result = await GetRequisitionsAsync(selectedRequisitionIds);
            _requisitionsGridViewModel.AddRange(result);
            requisitionsGrid.UnSelectAllRow();
            SplashHelper.CloseSplash(true);
        }

        private async void btnAddComment_Click(object sender, EventArgs e)
        {
            // The ids and comments are captured before the splash and the worker task, so the save
            // uses the rows that were chosen when the button was clicked.
            var requisitionIds = _requisitionsGridViewModel.GetRowIds();
            var comments = GetComments(requisitionIds);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399527), false, false, ParentFormState.Locked);

            await Task.Run(() =>
            {
                using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
                // The same id list is passed with the comment DTOs built for it, so each comment
                // refers to one requisition in that call.
                requisitionService.UpdateMassReactivation(requisitionIds, comments);
            });

            SplashHelper.CloseSplash(true);
            // Unlike the reload paths, no AddRange follows this FilterRows call. RefreshView and
            // ResetForm then leave the form with an empty editor and hidden actions.
            _requisitionsGridViewModel.FilterRows(r => requisitionIds.Contains(r.Id));
            _requisitionsGridViewModel.RefreshView();
            ResetForm();
        }

        /// <summary>
        /// Builds a RowselectedEventArgs from the current selected count and rows and calls the
        /// RowSelected handler directly. This way, changes made in code use the same visibility
        /// rules as a selection made by the user.
        /// </summary>
        private void RefreshButtonState()
        {
            int selectedCount = _requisitionsGridViewModel.GetSelectedCount();
            var rows = _requisitionsGridViewModel.GetRows();
            RequisitionsRadioButtonsOnStateChanged(_requisitionsGridViewModel.GetGridView(), new RowselectedEventArgs(null, selectedCount, rows));
        }

        #endregion

    }
}
