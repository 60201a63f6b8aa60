/*
 * Shows a list of transaction cases in a grid and lets the user add, reload after editing, remove
 * and filter them before sending the final list of case ids to TransactionService. The constructor
 * copies the incoming ids; when exactly one id arrives, the cases for that id are loaded first.
 * Every change to _cases goes through _RestoreSortOfCaseId, which rebinds the grid and reapplies
 * the radio-group filter, which in turn re-evaluates whether Edit and Remove are enabled. On
 * Accept, one original id leads to UpdateCasesFromTransaction; any other count leads to
 * AddCasesToTransaction with all original ids.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class TransactionCaseForm : ScannerForm
    {
        /// <summary>
        /// Bound directly as the grid's DataSource, so in-place changes show only after
        /// RefreshDataSource. GetCases hands out this same instance, and SetCases swaps it for the
        /// caller's list.
        /// </summary>
        private List<TransactionCaseDTO> _cases = new List<TransactionCaseDTO>();
        /// <summary>
        /// Its count decides both whether cases are loaded at startup and which service call Accept
        /// makes: 1 loads and updates, while 0 or 2+ loads nothing and adds.
        /// </summary>
        private List<Int32> _originalCaseIds = new List<int>();
        /// <summary>
        /// Holds the order last applied to the "Id" column. It starts as Descending so the first
        /// flip in EnclosingHandlers opens the list sorted ascending.
        /// </summary>
        private ColumnSortOrder toggleSortOfCaseId = ColumnSortOrder.Descending;
        /// <summary>
        /// InitializeComponent must run before EnclosingHandlers, which uses the controls, and the
        /// ids must be copied first because EnclosingHandlers reads their count. List.AddRange
        /// throws ArgumentNullException for a null argument.
        /// </summary>
        public TransactionCaseForm(List<Int32> _caseIds)
        {
            this.InitializeComponent();
            this._originalCaseIds.AddRange(_caseIds);
            this.EnclosingHandlers();
        }

        /// <summary>
        /// Cases are loaded before the grid handlers are attached, so the initial bind does not go
        /// through gcList_DataSourceChanged. SelectedIndex is set after
        /// cboFilterItemType_SelectedIndexChanged is attached so that a change of index runs
        /// _ReloadRadioGroup.
        /// </summary>
        private void EnclosingHandlers()
        {
            this._EnclosingTooltip();

            if (this._originalCaseIds.Count == 1)
            {
                this._FindCasesById();
            }

            this.cmdNew.Click += this.cmdNew_Clicked;
            this.cmdRemove.Click += this.cmdRemove_Clicked;
            this.cmdEdit.Click += this.cmdEdit_Clicked;
            this.cmdFilterReset.Click += this.cmdFilterReset_Clicked;
            this.cmdSortReset.Click += this.cmdSortReset_Clicked;
            this.cmdPrint.Click += this.cmdPrint_Clicked;
            this.cboFilterItemType.SelectedIndexChanged += this.cboFilterItemType_SelectedIndexChanged;
            this.gridControl.DataSourceChanged += this.gcList_DataSourceChanged;
            this.gridView.ColumnFilterChanged += this.sortOfCaseIdSelectionState_ColumnFilterChanged;
            this.gridView.SelectionChanged += this.sortOfCaseIdSelectionState_SelectionChanged;

            // Both start disabled; _ClickedSelectedRow enables them only while exactly one row is
            // selected.
            this.cmdEdit.Enabled = false;
            this.cmdRemove.Enabled = false;
            this.cboFilterItemType.SelectedIndex = 0;
            this.gridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.navigator.NavigatableControl = this.gridControl;
            // Flips the initial Descending to Ascending, so rows open ordered by Id ascending.
            this._ReverseSortOfCaseId();
        }

        private void _EnclosingTooltip()
        {
            this.toolTipController.SetToolTip(this.cmdReload, "Recargar lista");
            this.toolTipController.SetToolTip(this.cmdSortReset, "Restablecer ordenamiento");
            this.toolTipController.SetToolTip(this.cmdFilterReset, "Restablecer filtrado");
            this.toolTipController.SetToolTip(this.cmdPrint, "Imprimir documento");
            this.toolTipController.SetToolTip(this.cmdRemove, "Elmiminar ulítem seleccionado");
            this.toolTipController.SetToolTip(this.cmdEdit, "Editar item seleccionado");
            this.toolTipController.SetToolTip(this.cmdNew, "Agregar nuevo item");
        }

        /// <summary>
        /// Rebinds and refilters, then flips the Id sort, so consecutive calls alternate between
        /// ascending and descending.
        /// </summary>
        public void RefreshView()
        {
            this._RestoreSortOfCaseId();
            this._ReverseSortOfCaseId();
        }

        public bool HasCases()
        {
            return this._cases.Count > 0;
        }

        /// <summary>
        /// Returns the live list, so caller changes reach the grid on the next rebind.
        /// </summary>
        public List<TransactionCaseDTO> GetCases()
        {
            return this._cases;
        }

        /// <summary>
        /// The grid is rebound to the new instance. A null value leaves the grid without data, and
        /// HasCases then throws NullReferenceException.
        /// </summary>
        public void SetCases(List<TransactionCaseDTO> value)
        {
            this._cases = value;
            this._RestoreSortOfCaseId();
        }

        /// <summary>
        /// Clears in place, which also empties any list passed to SetCases or taken from GetCases.
        /// </summary>
        public void ClearCases()
        {
            this._cases.Clear();
            this._RestoreSortOfCaseId();
        }

        /// <summary>
        /// Asks TransactionService for the cases of the single original id, appends them to _cases
        /// and rebinds.
        /// </summary>
        private void _FindCasesById()
        {
            IList<TransactionCaseDTO> transactionCases = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<TransactionService>().GetTransactionCases(this._originalCaseIds.First());
            this._cases.AddRange(transactionCases);
            this._RestoreSortOfCaseId();
        }

        /// <summary>
        /// Exactly one selected row enables Edit and Remove; zero or several disable both.
        /// </summary>
        private void _ClickedSelectedRow()
        {
            if (this.gridView.SelectedRowsCount == 1)
            {
                this.cmdEdit.Enabled = true;
                this.cmdRemove.Enabled = true;
            }

            else
            {
                this.cmdEdit.Enabled = false;
                this.cmdRemove.Enabled = false;
            }
        }

        /// <summary>
        /// itemSelectedIndex serves both as the grid row handle used to find the old row and as the
        /// insert position in _cases. For example, with five cases and handle 2, the old row is
        /// removed (four left) and the freshly loaded case goes in at index 2. List.Insert throws
        /// ArgumentOutOfRangeException when the index exceeds the count after removal.
        /// </summary>
        private void _EditCase(Int32 id, Int32 itemSelectedIndex)
        {
            TransactionCaseDTO item = this.gridView.GetRow(itemSelectedIndex) as TransactionCaseDTO;
            Boolean isRemoved = this._cases.Remove(item);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<MIVITIX.Core.BusinessLogic.Services.Common.Cases.CaseService>();
            this._cases.Insert(itemSelectedIndex, new TransactionCaseDTO(service.GetById(id)));
            SplashHelper.CloseSplash(true);
            this._RestoreSortOfCaseId();
        }

        /// <summary>
        /// The argument is the grid row handle passed by cmdRemove_Clicked. The row object at that
        /// handle is removed from _cases, and nothing is persisted until Accept.
        /// </summary>
        private void _AddOriginalCase(Int32 id)
        {
            TransactionCaseDTO item = this.gridView.GetRow(id) as TransactionCaseDTO;
            Boolean isRemoved = this._cases.Remove(item);
            this._RestoreSortOfCaseId();
        }

        /// <summary>
        /// Duplicates by Id are ignored without a rebind. With ids {7, 12}, importing 12 changes
        /// nothing, while importing 9 gives {9, 7, 12}; the grid's Id sort then decides the display
        /// order.
        /// </summary>
        private void _ImportCaseById(TransactionCaseDTO service)
        {
            Boolean isNotExistsItem = !this._cases.Any(itemAux => itemAux.Id == service.Id);

            if (isNotExistsItem)
            {
                this._cases.Insert(0, service);
                this._RestoreSortOfCaseId();
            }
        }

        /// <summary>
        /// Reassigning the same list instance and then calling RefreshDataSource makes in-place
        /// additions and removals visible. The filter is reapplied because rebinding can change
        /// which rows match.
        /// </summary>
        private void _RestoreSortOfCaseId()
        {
            this.gridControl.DataSource = this._cases;
            this.gridControl.RefreshDataSource();
            this._ReloadRadioGroup();
        }

        /// <summary>
        /// Each call flips the stored order and applies it to the column whose field is "Id", which
        /// is sorted even though that column is hidden.
        /// </summary>
        private void _ReverseSortOfCaseId()
        {
            if (this.toggleSortOfCaseId == ColumnSortOrder.Ascending)
            {
                this.gridView.Columns["Id"].SortOrder = ColumnSortOrder.Descending;
                this.toggleSortOfCaseId = ColumnSortOrder.Descending;
            }

            else
            {
                this.gridView.Columns["Id"].SortOrder = ColumnSortOrder.Ascending;
                this.toggleSortOfCaseId = ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Returns early while no radio item is selected.
        /// </summary>
        private void _ReloadRadioGroup()
        {
            if (this.cboFilterItemType.SelectedIndex == -1)
            {
                return;
            }

            this._ClickedSelectedRow();

            ViewColumnFilterInfo filterColumn = null;
            Int32? userId = UserAuthenticator.CurrentUserId;

            // Switches on the item's value, not its description. Each branch clears the existing
            // column filters before adding at most one new one, so filters never stack. A null
            // userId concatenates as an empty string.
            switch (this.cboFilterItemType.EditValue.ToString())
            {
                case "TODOS":
                    this.gridView.ClearColumnsFilter();
                    break;
                case "HOY":
                    this.gridView.ClearColumnsFilter();
                    filterColumn = new ViewColumnFilterInfo(
                        this.gridView.Columns[ResourceStrings.GetString2(13842)],
                        new ColumnFilterInfo("AcceptedOnDateTime", "is Today"));
                    Int32 itemInCaseFilter = this.gridView.ActiveFilter.Add(filterColumn);
                    break;
                case "AYER":
                    this.gridView.ClearColumnsFilter();
                    filterColumn = new ViewColumnFilterInfo(
                        this.gridView.Columns[ResourceStrings.GetString2(13842)],
                        new ColumnFilterInfo("AcceptedOnDateTime", "is Yesterday"));
                    Int32 itemInIsYesterday = this.gridView.ActiveFilter.Add(filterColumn);
                    break;
                case "ULTIMA SEMANA":
                    this.gridView.ClearColumnsFilter();
                    filterColumn = new ViewColumnFilterInfo(
                        this.gridView.Columns[ResourceStrings.GetString2(329910)],
                        new ColumnFilterInfo(
                            ResourceStrings.GetString2(329931) + userId.ToString() + ResourceStrings.GetString2(329880), "ULTIMA SEMANA"));
                    Int32 itemInLastWeek = this.gridView.ActiveFilter.Add(filterColumn);
                    break;
                case "FOLIO":
                    this.gridView.ClearColumnsFilter();
                    filterColumn = new ViewColumnFilterInfo(
                        this.gridView.Columns[ResourceStrings.GetString2(13842)],
                        new ColumnFilterInfo(
                            ResourceStrings.GetString2(329803) + userId.ToString() + ResourceStrings.GetString2(329880), "NUMERO DE FOLIO"));
                    Int32 itemInCase = this.gridView.ActiveFilter.Add(filterColumn);
                    break;
            }
        }

        /// <summary>
        /// The splash covers the editor's construction and is closed before the modal dialog. The
        /// DialogResult is not consulted: only a null SelectedId stops the import, and
        /// _ImportCaseById skips a case already in the list.
        /// </summary>
        private void cmdNew_Clicked(Object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            CaseEditForm _caseEditor = new CaseEditForm() { Source = CommentPermissions.Delete };
            SplashHelper.CloseSplash(true);
            DialogResult result = WinFormsHelpers.ShowDialogTracked(_caseEditor, this);

            if (_caseEditor.SelectedId == null)
            {
                return;
            }

            Int32 caseId = _caseEditor.SelectedId.Value;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            TransactionCaseDTO _case = new TransactionCaseDTO(
                GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.Cases.CaseService>().GetById(caseId));
            this._ImportCaseById(_case);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Uses the focused row handle. After the dialog, _EditCase reloads that case from
        /// CaseService whatever the dialog returned. The finally block disposes the editor even if
        /// the dialog or the reload throws.
        /// </summary>
        private void cmdEdit_Clicked(Object sender, EventArgs e)
        {
            Int32 itemSelectedIndex = this.gridView.FocusedRowHandle;
            TransactionCaseDTO item = this.gridView.GetRow(itemSelectedIndex) as TransactionCaseDTO;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            CaseEditForm _caseEditor = new CaseEditForm();

            try
            {
                _caseEditor.SetSelectedId(item.Id);
                _caseEditor.CloseOnModalUpdate = true;
                SplashHelper.CloseSplash(true);
                DialogResult result = WinFormsHelpers.ShowDialogTracked(_caseEditor, this);
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
                this._EditCase(item.Id, itemSelectedIndex);
                SplashHelper.CloseSplash(true);
            }

            finally
            {
                if (_caseEditor != null)
                {
                    _caseEditor.Dispose();
                }
            }
        }

        /// <summary>
        /// Only a Yes answer removes the focused row, and only from the local list.
        /// </summary>
        private void cmdRemove_Clicked(Object sender, EventArgs e)
        {
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(329981), ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, new object[0]) == DialogResult.Yes)
            {
                Int32 itemSelectedIndex = this.gridView.FocusedRowHandle;
                this._AddOriginalCase(itemSelectedIndex);
            }
        }

        /// <summary>
        /// ClearSorting also removes the Id sort, but toggleSortOfCaseId keeps its value, so the
        /// next sort reset flips from the stored value. For example, if the stored value is
        /// Ascending, the next click sets Descending. The radio selection is left as it is.
        /// </summary>
        private void cmdFilterReset_Clicked(Object sender, EventArgs e)
        {
            this.gridView.ClearColumnsFilter();
            this.gridView.ClearColumnErrors();
            this.gridView.ClearGrouping();
            this.gridView.ClearSelection();
            this.gridView.ClearSorting();
        }

        private void cmdSortReset_Clicked(object sender, EventArgs e)
        {
            this._ReverseSortOfCaseId();
        }

        /// <summary>
        /// Prints the rows through GridReportPrinter built over gridView.
        /// </summary>
        private void cmdPrint_Clicked(object sender, EventArgs e)
        {
            GridReportPrinter<TransactionCaseDTO> gridReportPrinter =
                new GridReportPrinter<TransactionCaseDTO>(this.gridView);
            gridReportPrinter.ShowGrid(null, GridDataSourceType.List, null);
        }

        /// <summary>
        /// The ids come from _cases rather than the view, so rows hidden by the current filter are
        /// sent too. The form closes without setting DialogResult here.
        /// </summary>
        private void cmdOk_Clicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var _transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>();

            if (this._originalCaseIds.Count == 1)
            {
                _transactionService.UpdateCasesFromTransaction(
                    this._cases.Select(item => item.Id).ToList(), this._originalCaseIds.First());
            }

            else
            {
                _transactionService.AddCasesToTransaction(
                    this._cases.Select(item => item.Id).ToList(), this._originalCaseIds);
            }

            SplashHelper.CloseSplash(true);
            this.Close();
        }

        /// <summary>
        /// Closes without calling the service, so local additions and removals are dropped.
        /// </summary>
        private void cmdClose_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cboFilterItemType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._ReloadRadioGroup();
        }

        /// <summary>
        /// This handler and the two below keep Edit and Remove in step with the selection after a
        /// rebind, a filter change or a selection change.
        /// </summary>
        private void gcList_DataSourceChanged(object sender, EventArgs e)
        {
            this._ClickedSelectedRow();
        }

        private void sortOfCaseIdSelectionState_ColumnFilterChanged(object sender, EventArgs e)
        {
            this._ClickedSelectedRow();
        }

        private void sortOfCaseIdSelectionState_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this._ClickedSelectedRow();
        }
    }
}
