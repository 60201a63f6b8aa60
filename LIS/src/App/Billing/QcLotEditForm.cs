/*
 * Lists QC lots in a grid and edits the selected lot through the header controls. The constructor
 * creates the lot service and calls LoadLots, which registers callbacks with the grid's entity
 * editor: Grid_GetDataRow fills the controls from an entity and starts background count queries,
 * Grid_SetEntityValues copies the controls back, Grid_ResetControls clears them and
 * Grid_ControlHasErrors validates them. The toolbar buttons and the More options items act on
 * SelectedId or the selected rows and open dialogs for QC controls, ranges, comments, documents
 * and cases. The change handler sets _isNew, which makes FormClosed report DialogResult.OK to the
 * caller.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Helpers;
using LIS.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.QC;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry37))]
    internal partial class QcLotEditForm : GridForm
    {
        /// <summary>
        /// Bar item names used both when the menu tree is built and when UpdateBarItems toggles
        /// availability, so the two places must use the same strings.
        /// </summary>
        private const string BarSubItemMoreOptions = "barSubItemMoreOptions";
        private const string BarItemDocuments = "barItemDocuments";
        private const string BarItemCases = "barItemCases";

        /// <summary>
        /// Owned by the form and disposed in Dispose; the count helpers below create their own
        /// instances instead of using this one.
        /// </summary>
        private readonly QCLotService _qcLotService;
        /// <summary>
        /// Set by the editor's change handler and never cleared, so one change anywhere in the
        /// session makes the form close with DialogResult.OK.
        /// </summary>
        private bool _isNew;

        public QcLotEditForm()
        {
            InitializeComponent();

            // The service must exist before LoadLots, which reads all lots through it.
            _qcLotService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<QCLotService>();

            LoadLots();

            // The comment button fires BeforeSave and AfterSave; the handlers below reload the
            // stored comment and persist the edited one.
            CommentsPanel2.WithTypeComment(TypeComment.Description);
            CommentsPanel2.BeforeSave += CommentsBtn_Click;
            CommentsPanel2.AfterSave += OnCommentsBtn_Click;

            btnQCControl.ButtonImage = Resources.Test_img16;

            // Button adorners are shown only while this form is the active window and hidden when
            // it loses activation.
            Activated += ShowButtons;
            Deactivate += HideButtons;
        }

        /// <summary>
        /// Runs on BeforeSave: replaces the comment list with the text stored for the selected lot
        /// and updates the badge; with no selected row it does nothing.
        /// </summary>
        private void CommentsBtn_Click(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            var commentText = _qcLotService.GetCommentById(SelectedId.Value);
            CommentsPanel2.ClearComments();
            CommentsPanel2.AddComment(commentText);
            CommentsPanel2.RefreshBadge();
        }

        /// <summary>
        /// Runs on AfterSave: sends the key returned by GetSelectionKey to UpdateComments on a
        /// worker thread behind a splash; with no selected row nothing is saved.
        /// </summary>
        private async void OnCommentsBtn_Click(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, "", Resources.SavingChanges, false, true, ParentFormState.Unlocked);
            var comment = CommentsPanel2.GetSelectionKey();
            await Task.Run(() => _qcLotService.UpdateComments(SelectedId.Value, comment));
            SplashHelper.CloseSplash(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _qcLotService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Blocks the UI thread on .Result until all lots are fetched, then hands the resulting
        /// query to the grid configuration.
        /// </summary>
        private void LoadLots()
        {
            var lots = Task.Run(() => _qcLotService.GetAllEntities()).Result;

            LoadGrid<QCLot, QCLotDTO>(
                q => q,
                editor => ConfigureLotGrid(editor, lots),
                null,
                false,
                true);

            // When the grid raises PrintRequested, the handler refreshes the availability of the
            // Documents and Cases items.
            reportGrid.PrintRequested += ReportGrid_SelectionChanged;
        }

        private void ConfigureLotGrid(EntityEditor<QCLot, QCLotDTO> editor, IQueryable<QCLot> lots)
        {
            // Fluent setup of the editor: header and toolbar controls, the load, save, reset,
            // validation and change callbacks, and Code bound to NameEdit and LotNumber bound to
            // txtLotNumber through their Text.
            editor.AddHeaderControls(NameEdit, txtLotNumber, rgpQCLotType)
                .AddToolbarControls(btnQCControl, CommentsPanel2)
                .OnDtoLoaded(Grid_GetDataRow)
                .AddRowAction(Grid_SetEntityValues)
                .AddEventHandler(Grid_ResetControls, true)
                .OnResultLoaded(Grid_ControlHasErrors)
                .AddChangeHandler(FrmManageQCLot_FilterAttached)
                .BindControl(lot => lot.Code, NameEdit, "", false, "", false, false)
                .BindValue(lot => lot.Code, NameEdit, edit => edit.Text)
                .BindValue(lot => lot.LotNumber, txtLotNumber, edit => edit.Text)
                .OnQueryBuilt(grid => ConfigureLotGridColumns(grid, lots));
        }

        private void ConfigureLotGridColumns(EntityGrid<QCLot, QCLotDTO> grid, IQueryable<QCLot> lots)
        {
            // Rows come from the preloaded lots projected by the service; multi-select is on, and
            // the QC Controls and ExpectedResult columns cannot be sorted, ExpectedResult also
            // being hidden.
            grid.BindRows(lots, _qcLotService.Projection(), GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(dto => dto.LotNumber, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Name, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.QCControlFormatted, column => column.WithCaption("QC Controls").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.ExpectedResult, column => column.WithCaption("").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill).WithAllowSort(false).WithVisible(false), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.EffectiveDate, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.ExpirationDate, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill), null, null, null, false, Priority2.None, null, false)
                .AddBarItemTree(new LISBarItem
                {
                    Name = BarSubItemMoreOptions,
                    Caption = "More options",
                    Children = new List<LISBarItem>
                    {
                        new()
                        {
                            // Only these two children are enabled and disabled by UpdateBarItems;
                            // the parent More options item is not in that list.
                            Name = BarItemDocuments,
                            Caption = "Documents",
                            Image = Resources.Attachment,
                            ClickEvent = OnDocumentsBtn_Click
                        },
                        new()
                        {
                            Name = BarItemCases,
                            Caption = "Cases",
                            Image = Resources.Cases,
                            ClickEvent = OnCasesBtn_Click
                        }
                    }
                });
        }

        /// <summary>
        /// The changed lot is ignored; the call itself is what marks the session as having changes.
        /// </summary>
        private void FrmManageQCLot_FilterAttached(QCLot changedLot)
        {
            _isNew = true;
        }

        /// <summary>
        /// Runs the count on a worker thread with a fresh service instance that is disposed as soon
        /// as the count returns.
        /// </summary>
        private async Task<int> GetQCLotRangeCount(int qcLotId, QCLotType type)
            => await Task.Run(() =>
            {
                using var qcLotRangeService = GlobalConfiguration.Current
                    .Services.Get<IProviderService>()
                    .Create<QCLotService>();

                return qcLotRangeService.GetQCLotRangeCount(qcLotId, type);
            });

        private async Task<int> GetQCControlCount(int qcLotId)
            => await Task.Run(() =>
            {
                using var qcLotRangeService = GlobalConfiguration.Current
                    .Services.Get<IProviderService>()
                    .Create<QCLotService>();

                return qcLotRangeService.GetQCControlCount(qcLotId);
            });

        /// <summary>
        /// Passes the grid's selected row handles to the case linking helper; with no selection
        /// nothing happens.
        /// </summary>
        private void OnCasesBtn_Click(object sender, ItemClickEventArgs e)
        {
            var selectedQcLotIds = reportGrid.SelectedRowHandles.ToArray();
            if (!selectedQcLotIds.Any())
            {
                return;
            }
            CaseLinkHelpers.LinkEntityCasesAsync<QCLot>(this, selectedQcLotIds);
        }

        /// <summary>
        /// Same selection rule as the Cases item, but opens document selection for the selected
        /// rows.
        /// </summary>
        private void OnDocumentsBtn_Click(object sender, ItemClickEventArgs e)
        {
            var selectedQcLotIds = reportGrid.SelectedRowHandles.ToArray();
            if (!selectedQcLotIds.Any())
            {
                return;
            }
            ExpressDocumentHelper.SelectQcLotDocuments(selectedQcLotIds, this);
        }

        private void ReportGrid_SelectionChanged(object sender, SelectedRowsEventArgs e)
            => UpdateBarItems();

        /// <summary>
        /// Fills the controls from the loaded entity, then starts two background counts whose
        /// results update the button badges.
        /// </summary>
        private void Grid_GetDataRow(QCLot entity)
        {
            // Only enables Ranges; an inactive lot does not disable it here, which is left to
            // Grid_ResetControls.
            if (entity.Active)
            {
                btnQC.Enabled = true;
            }

            NameEdit.Text = entity.Code;
            txtLotNumber.Text = entity.LotNumber;
            txtName.Text = entity.Name;
            // A lot with no effective date leaves the picker holding its current value.
            if (entity.EffectiveDate.HasValue)
            {
                dtpEffectiveDate.Value = entity.EffectiveDate.Value;
            }
            dtpExpirationDate.Value = entity.ExpirationDate;

            // Relies on QCLotType values matching the radio item order (0 QC Area, 1 Level);
            // Grid_SetEntityValues casts the index back.
            rgpQCLotType.SelectedIndex = (int)entity.QcLotType;

            CommentsPanel2.ClearComments();
            CommentsPanel2.AddComment(entity.Comment);
            CommentsPanel2.RefreshBadge();

            // The continuation runs off the UI thread, so each control update is marshalled
            // through InvokeOnUiThread3; task.Result rethrows if the count failed.
            _ = GetQCControlCount(entity.Id).ContinueWith(task =>
            {
                var count = task.Result;
                // A zero count leaves the badge untouched, so the zero written by
                // Grid_ResetControls is what remains.
                if (count <= 0)
                {
                    return;
                }

                // ShowUIManager and the SelectedAmount assignment are marshalled to the UI thread.
                InvokeOnUiThread3(() => btnQCControl.ShowUIManager(true));
                InvokeOnUiThread3(() => btnQCControl.SelectedAmount = count);
            });

            // The range count depends on the lot type, e.g. the same lot id can give different
            // counts for QC Area and Level.
            _ = GetQCLotRangeCount(entity.Id, entity.QcLotType).ContinueWith(task =>
            {
                var count = task.Result;
                if (count > 0)
                {
                    InvokeOnUiThread3(() => btnQC.ShowUIManager(true));
                    InvokeOnUiThread3(() => btnQC.SelectedAmount = count);
                }
            });
        }

        /// <summary>
        /// Copies the controls into the entity before it is saved; text values are trimmed, so "
        /// ABC " is stored as "ABC".
        /// </summary>
        private void Grid_SetEntityValues(QCLot entity, bool isNew)
        {
            entity.Code = NameEdit.Text.Trim();
            entity.LotNumber = txtLotNumber.Text.Trim();
            entity.Name = txtName.Text.Trim();
            // Effective date may be stored as null, but an empty expiration picker leaves the
            // entity's existing expiration date unchanged.
            entity.EffectiveDate = dtpEffectiveDate.Value;
            if (dtpExpirationDate.Value.HasValue)
            {
                entity.ExpirationDate = dtpExpirationDate.Value.Value;
            }
            // Reads Active from the status switcher and writes the normalized status back, keeping
            // switcher and entity in step.
            entity.Active = EnumHelper.BoolFromStatus(statusSwitcher.Status);
            statusSwitcher.Status = EnumHelper.StatusFromBool(entity.Active);
            entity.QcLotType = (QCLotType)rgpQCLotType.SelectedIndex;
        }

        /// <summary>
        /// Clears every input, resets the type to QC Area, disables Ranges and zeroes both badge
        /// counts so no value from the previous row remains.
        /// </summary>
        private void Grid_ResetControls(object sender, EventArgs e)
        {
            NameEdit.Clear();
            txtLotNumber.Clear();
            txtName.Clear();

            dtpEffectiveDate.SetValue(null);
            dtpExpirationDate.SetValue(null);

            rgpQCLotType.SelectedIndex = 0;

            btnQC.Enabled = false;
            btnQC.SelectedAmount = 0;
            btnQCControl.SelectedAmount = 0;

            CommentsPanel2.ClearComments();
        }

        /// <summary>
        /// Code, lot number and expiration date are required; each empty one is flagged and sets
        /// HasErrors.
        /// </summary>
        private void Grid_ControlHasErrors(ValidationState e)
        {
            if (NameEdit.Text.Trim() == string.Empty)
            {
                SetFieldError(NameEdit, ReviewStage.Submitted, string.Format(Resources.RequiredFieldMessage), ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (txtLotNumber.Text.Trim() == string.Empty)
            {
                SetFieldError(txtLotNumber, ReviewStage.Submitted, string.Format(Resources.RequiredFieldMessage), ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (dtpExpirationDate.Value == null)
            {
                SetFieldError(dtpExpirationDate, ReviewStage.Submitted, string.Format(Resources.RequiredFieldMessage), ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
            else if (dtpExpirationDate.Value <= DateTime.Now)
            {
                // An expiration at or before the current moment, time of day included, is only a
                // warning, so yesterday's date raises HasWarnings but not HasErrors.
                SetFieldError(dtpExpirationDate, ReviewStage.Approved, Resources.AreYouSureCorrectDate, ErrorIconAlignment.MiddleRight);
                e.HasWarnings = true;
            }
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            CommentsPanel2.SetAdornerVisible(true);
            btnQCControl.ShowUIManager(true);
            btnQC.ShowUIManager(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            CommentsPanel2.SetAdornerVisible(false);
            btnQCControl.ShowUIManager(false);
            btnQC.ShowUIManager(false);
        }

        /// <summary>
        /// Enables Documents and Cases only when at least one row is selected, e.g. zero selected
        /// rows disables both.
        /// </summary>
        private void UpdateBarItems()
        {
            var hasSelection = reportGrid.SelectedRowCount > 0;
            Grid.ApplyItemAvailability(hasSelection, new[] { BarItemDocuments, BarItemCases });
        }

        private void BtnQCControl_Click(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // The splash covers dialog construction and is closed before the current control ids
            // are read.
            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Unlocked);
            using (var relationDialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                // Seeds the relation dialog with the QC controls already linked to the selected
                // lot so they show as selected.
                var relation = new QcControlRelation
                {
                    Id = SelectedId.Value,
                    ListIds = _qcLotService.GetQCControlIds(SelectedId.Value).ToList()
                };
                // Both sort levels use AddQcControlColumns in descending order.
                var relationEngine = relationDialog.ShowBrowserForSource<QCControlDTO, QCControlEditor>(
                    relation,
                    "Edit QC Lot",
                    query => query
                        .SortBy(AddQcControlColumns, ColumnSortOrder.Descending)
                        .ThenSortBy(AddQcControlColumns, ColumnSortOrder.Descending),
                    false);

                // Cancel or close returns here; the using block still disposes the dialog and
                // nothing is saved.
                if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) != DialogResult.OK)
                {
                    return;
                }

                // Saving runs synchronously on the UI thread, then the badge shows the new count,
                // or the button indicator is hidden when none are selected.
                SplashHelper.ShowSplashForm(this, true, true, "", Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                var selectedQCControlIds = relationEngine.GetIds();
                _qcLotService.UpdateQCControls(SelectedId.Value, selectedQCControlIds);

                if (selectedQCControlIds.Any())
                {
                    btnQCControl.ShowUIManager(true);
                    btnQCControl.SelectedAmount = selectedQCControlIds.Count();
                }
                else
                {
                    btnQCControl.ShowUIManager(false);
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Defines the Code, Name and LevelFormatted columns for the QC control browser.
        /// </summary>
        private static void AddQcControlColumns(GridColumnConfigurator<QCControlDTO> columns)
            => columns
                .AddEditableColumn(control => control.Code, column => column.WithCaption("").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(control => control.Name, column => column.WithCaption("").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(control => control.LevelFormatted, column => column.WithCaption("").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, null, null, null, false);

        /// <summary>
        /// Opens range editing for the selected lot, choosing the form by the lot type radio group.
        /// </summary>
        private async void Btn_Click(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            var qcLotId = SelectedId.Value;

            // Index 0 is QC Area, which needs at least one linked QC control; the count is taken
            // from btnQCControl.SelectedAmount, set by the background count or by
            // BtnQCControl_Click.
            if (rgpQCLotType.SelectedIndex == 0)
            {
                if (btnQCControl.SelectedAmount == 0)
                {
                    MessageDialogs.ShowMessage("", ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Unlocked);
                using (var numericResultLotForm = new NumericResultLotForm(qcLotId))
                {
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(numericResultLotForm, this);
                }
                return;
            }

            // Any other index, i.e. Level, opens the alpha result form.
            SplashHelper.ShowSplashForm(this, true, true, "", "", false, false, ParentFormState.Unlocked);
            using (var alphaResultForm = new AlphaResultForm(qcLotId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(alphaResultForm, this);
            }
        }

        /// <summary>
        /// Reports OK to the caller only when the change handler ran during the session; otherwise
        /// DialogResult is left unchanged.
        /// </summary>
        private void FrmEditQCLot_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_isNew)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
