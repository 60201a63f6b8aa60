/*
 * Shows billing users a grid of requisition search rows. The number of selected rows decides which
 * columns are visible and whether the select button can be used. Toolbar actions send the selected
 * requisitions to case linking, open their patients, print a PDF requisition result form, or
 * reload the visible rows. The constructor must build the grid presenter first, because every
 * handler reads selected ids and rows from dataSource. Text typed into commentPanel becomes one
 * internal comment per requisition, and ResetCommentPanel clears that state again.
 */
namespace App.Billing
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls;
    using LIS.Express.Core.ExpressGridEditEntity;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    [AreaAttribute(typeof(ResourceEntry32))]
    internal partial class RequisitionForm : ScannerForm
    {
        private const string MinusGridOrderButtonName = "barButtonMinusGridOrder";
        private const string EditGridOrderButtonName = "barButtoneditGridOrder";
        private const string SoGridOrderButtonName = "barButtonSoGridOrder";
        private const string PatientGridOrderButtonName = "barButtonPatientGridOrder";
        private const string MoreOptionSubItemName = "barSubItemMoreOption";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";

        /// <summary>
        /// Grid presenter set once in the constructor. All handlers read selected ids and rows from
        /// it.
        /// </summary>
        private IGridPresenter<RequisitionSearchDTO> dataSource;
        private IContainer components;
        private PanelControl mainPanel;
        private PanelControl gridPanel;
        private PanelControl buttonPanel;
        private PanelControl footerPanel;
        private ExpressGridEditEntity requisitionGrid;
        private LabelControl countLabel;
        private PanelControl searchPanel;
        private SimpleButton printButton;
        private PanelControl actionPanel;
        private LookupPanel cancellationState;
        private SimpleButton selectButton;
        private ExpressCommentPanel commentPanel;
        private LabelControl commentLabel;

        public RequisitionForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent because it uses requisitionGrid. It also
            // subscribes the selection, reload and print handlers, which all depend on dataSource.
            dataSource = CreateRequisitionGrid();
            LoadCancellationReasons();
            FormHelpSection = ErrorCode.Code9;
        }

        private IGridPresenter<RequisitionSearchDTO> CreateRequisitionGrid()
        {
            // BuildGridToolbar is passed as a callback so the grid builder can add this form's
            // toolbar items.
            var grid = requisitionGrid.CreateGridBuilder<RequisitionSearchDTO>(BuildGridToolbar);
            requisitionGrid.ClearRadioButtons();
            requisitionGrid.RowSelected += OnRowSelected;
            requisitionGrid.Reload += OnReloadRequested;
            requisitionGrid.OnPrintClick(OnPrintRequested);

            return grid;
        }

        private void OnSendClick(object sender, ItemClickEventArgs e)
        {
            // With no selected rows the method returns before any case linking starts.
            var selectedRequisitions = dataSource.GetRowIds().ToArray();
            if (selectedRequisitions.Length == 0)
            {
                return;
            }
            // Case linking runs with ParentForm as the owner window.
            var ret = CaseLinkHelpers.LinkRequisitionCasesAsync(ParentForm, selectedRequisitions);
        }

        private void OnSearchPatientClick(object sender, ItemClickEventArgs e)
        {
            // The locked splash covers gathering the ids and building PatientForm. It is closed
            // inside the using block, just before the dialog opens.
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162808), false, false, ParentFormState.Locked);
            var requisitionIds = dataSource.GetRowIds().ToArray();
            // The patient form's filter keeps only patients whose Id matches a PatientId of the
            // rows returned by GetRows.
            var patientIds = dataSource.GetRows().Select(m => m.PatientId).ToArray();
            using (var form = new PatientForm(p => patientIds.Contains(p.Id)))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);
                // The ids were captured before the dialog opened, so the same requisitions are
                // refreshed even if the grid changes meanwhile. Nothing is refreshed unless the
                // patient form reports an update.
                if (form.Updated)
                {
                    RefreshRequisitions(requisitionIds);
                }
            }
        }

        private void LoadCancellationReasons()
        {
            var cancellationReasonRepo = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CancellationReasonService>();
            // The relation passed as the lookup source starts with an empty, non-null ListIds
            // list.
            var so = new CancellationReasonDbRelation { ListIds = new List<int>() };
            // The lookup sorts by code and name, and its filter expressions are built by the
            // shared DelegateCache delegates.
            cancellationState.SetSource<CancellationReasonDTO, CancellationReasonForm2>(so, ResourceStrings.GetString2(17715), DelegateCache.Instance.ApplyCodeNameSort)
                .Configure<CancellationReasonDTO>(DelegateCache.Instance.BuildCodeNameExpressionFilter);

            cancellationState.RefreshLayout();
            // The check panel is hidden only after the layout has been refreshed.
            cancellationState.ShowCheckPanel = false;
        }

        /// <summary>
        /// When any row is selected, four columns are shown. Two further columns are shown only
        /// when exactly one row is selected. For example, with 3 rows selected the first four are
        /// shown and the last two are hidden.
        /// </summary>
        private void UpdateButtonStates(bool anySelected, bool singleSelected)
        {
            dataSource.SetColumnsVisibility(anySelected, new[]
            {
                ResourceStrings.GetString2(255356),
                ResourceStrings.GetString2(259061),
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336)
            });
            dataSource.SetColumnsVisibility(singleSelected, new[]
            {
                ResourceStrings.GetString2(215330),
                ResourceStrings.GetString2(259112)
            });
            // The select button needs at least one chosen cancellation reason and at least one
            // selected grid row.
            selectButton.Enabled = cancellationState.SelectedIdsView.Any() && dataSource.GetRowIds().Any();
        }

        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // With rowCount 0, both flags are false, so all six columns are hidden, as
            // SetReadOnlyColumns also does.
            var rowCount = e.RowCount;
            var singleSelected = rowCount == 1;
            var anySelected = rowCount > 0;
            UpdateButtonStates(anySelected, singleSelected);
        }

        private void OnRemoveAllClick(object sender, ItemClickEventArgs e)
        {
            var ids = dataSource.GetRowIds();
            // The ids are read before filtering. The predicate tests each row against that
            // captured set.
            dataSource.FilterRows(m => ids.Contains(m.Id));
            ScheduleGridRefresh();
        }

        private void ScheduleGridRefresh()
        {
            // Raising row selection again on the UI thread recomputes column visibility and the
            // select button after filtering.
            InvokeOnUiThread3(RaiseRowSelected);
        }

        private void SetReadOnlyColumns()
        {
            // This hides every column that UpdateButtonStates can show, so the grid returns to its
            // no-selection layout.
            dataSource.SetColumnsVisibility(false, new[]
            {
                ResourceStrings.GetString2(255356),
                ResourceStrings.GetString2(259112),
                ResourceStrings.GetString2(215330),
                ResourceStrings.GetString2(259061),
                ResourceStrings.GetString2(210307),
                ResourceStrings.GetString2(210336)
            });
        }

        private void OnPrintRequested(Dictionary<string, object> formData)
        {
            var selectedEntities = dataSource.GetRows().ToArray();
            // An empty selection returns before any splash screen is shown.
            if (!selectedEntities.Any())
            {
                return;
            }

            var ids = selectedEntities.Select(m => m.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(82519), false, false, ParentFormState.Locked);

            // formData comes from the grid's print callback and is passed to the report along with
            // the selected ids.
            var report = ReportFactory.Instance.CreateReport<int>(ids,
                ReportTypeEnum.RequisitionResultForm,
                ReportFormat.Pdf,
                null,
                null,
                formData);

            // The splash is closed before the modal report dialog so it does not stay over the
            // report.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(report, this);
        }

        private IEnumerable<RequisitionInternalCommentDTO> BuildInternalComments(IEnumerable<int> requisitionIds)
        {
            var comments = new List<RequisitionInternalCommentDTO>();
            // A null or empty comment text gives an empty list, so nothing is built for any
            // requisition.
            if (string.IsNullOrEmpty(commentPanel.CommentsText))
            {
                return comments;
            }

            // The user id is read once and shared by all comments in this batch.
            var employeeId = UserAuthenticator.CurrentUserId;
            // Each id gets one comment with the same text and local timestamp. For example, ids
            // {5, 9} give two comments, and a duplicate id gives a duplicate comment.
            foreach (var requisitionId in requisitionIds)
            {
                var comment = new RequisitionInternalCommentDTO
                {
                    RequisitionId = requisitionId,
                    EmployeeId = employeeId,
                    Text = commentPanel.CommentsText,
                    Date = DateTime.Now,
                    Origin = LocationType.Billing
                };
                comments.Add(comment);
            }
            return comments;
        }

        private void ResetCommentPanel()
        {
            cancellationState.ReloadSelection();
            commentPanel.Clear();
            // The button stays disabled until UpdateButtonStates runs again with a reason and a
            // row selected.
            selectButton.Enabled = false;
            SetReadOnlyColumns();
        }

        private void OnReloadRequested(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(259153), false, false, ParentFormState.Locked);
            var visibleRows = dataSource.GetVisibleRows();
            // Only rows currently visible in the grid are refreshed, not every loaded row.
            var requisitionIds = visibleRows.Select(m => m.Id).ToList();
            RefreshRequisitions(requisitionIds);
            SplashHelper.CloseSplash(true);
        }
    }
}
