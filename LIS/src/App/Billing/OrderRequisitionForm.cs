/*
 * Hosts two linked DevExpress grids: orders and requisitions on one, requisition test results on
 * the other. The constructor must build both grid presenters before anything else touches them.
 * Selecting order rows toggles toolbar buttons and pushes the chosen rows into the result grid.
 * Each grid's filter dropdown swaps in a new row predicate. Printing turns the result rows' ids
 * into a PDF report while a splash form is shown.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Forms.Pickers;
using LIS.Express.Forms.Pickers.Enum;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Extensions;
using LIS.Express.Core.Extensions;
using DevExpress.XtraGrid.Columns;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraBars;
using System.ComponentModel;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class OrderRequisitionForm : ScannerForm
    {
        /// <summary>
        /// Toolbar item names handed to SetColumnsVisibility, which this form also uses to show or
        /// hide bar buttons by name.
        /// </summary>
        private const string MinusGridOrderButtonName = "barButtonMinusGridOrder";
        private const string EditGridOrderButtonName = "barButtoneditGridOrder";
        private const string AssociatedGridOrderButtonName = "barButtonAssociatedGridOrder";
        private const string NotAssociatedGridOrderButtonName = "barButtonNotAssociatedGridOrder";

        /// <summary>
        /// Presenter for the order grid; created once in the constructor and used by every
        /// order-side handler afterwards.
        /// </summary>
        private IGridPresenter<OrderRequisitionDTO> OrderRequisitionSource;
        /// <summary>
        /// Presenter for the result grid; the requisition-test filters and the print handler read
        /// and write rows through it.
        /// </summary>
        private IGridPresenter<OrderRequisitionResultDTO> ResultSource;
        private IContainer components;
        private PanelControl orderGridPanel;
        private PanelControl requisitionGridPanel;
        private PanelControl buttonPanel;
        private PanelControl headerPanel;
        private PanelControl filterPanel;
        private PanelControl resultPanel;
        private PanelControl summaryPanel;
        private PanelControl footerPanel;
        private ExpressGridEditEntity gridEditor;
        private ExpressGridEditEntity orderGrid;
        private SimpleButton actionButton;
        private LabelControl noResultsLabel;
        private LabelControl headerLabel;
        private LabelControl countLabel;
        private PanelControl actionPanel;
        private PanelControl statusPanel;
        private SimpleButton associateButton;
        private SimpleButton showAssociatedButton;
        private SimpleButton showNotAssociatedButton;

        public OrderRequisitionForm()
        {
            // Must come first, because both Create calls below use the grid controls that
            // InitializeComponent creates.
            InitializeComponent();
            OrderRequisitionSource = CreateOrderGrid();
            ResultSource = CreateRequisitionGrid();
            // Stays hidden until a result selection includes a row with an IdMasterFile.
            noResultsLabel.Visible = false;
        }

        /// <summary>
        /// Builds a fully wired form, then passes it the order ids and the requisition ids, each
        /// list paired with its associated subset.
        /// </summary>
        public static OrderRequisitionForm Create4(IList<int> orderIds, IList<int> orderAssociatedIds, IList<int> requisitionIds, IList<int> requisitionAssociatedIds)
        {
            var form = new OrderRequisitionForm();
            form.LoadOrderIdsAsync(orderIds, orderAssociatedIds);
            form.LoadRequisitionIdsAsync(requisitionIds, requisitionAssociatedIds);
            return form;
        }
        
        #region private
        
        //order grid
        private IGridPresenter<OrderRequisitionDTO> CreateOrderGrid()
        {
            // AddOrderRequisitionBars is the callback the builder uses to add this grid's toolbar
            // items.
            var gridOrder = orderGrid.CreateGridBuilder<OrderRequisitionDTO>(AddOrderRequisitionBars);
            var columnsAll = EnumItem.GetDescribedEnumItems<filterOrderRequistionEnum>();
            // Fills the order filter dropdown from the described enum items, passing 0 here where
            // the result grid passes 1.
            orderGrid.SetFilterItems(columnsAll, 0);
            orderGrid.RowSelected += OnOrderRowSelected;
            orderGrid.ValueChanged += OnOrderFilterChanged;
            orderGrid.OnPrintClick(PrintReport);
            return gridOrder;
        }
        private void OnOrderFilterChanged(object sender, SelectedValueEventArgs e)
        {
            // The default predicate keeps non-requisition rows, so any selected value other than
            // Requisition, Order included, shows orders only.
            filterOrderRequistionEnum stateColumnFilter = (filterOrderRequistionEnum)e.SelectedValue;
            Func<OrderRequisitionDTO, bool> findParamTempOrder = Order => !Order.IsRequisition;  
            switch (stateColumnFilter)
                {
                    case filterOrderRequistionEnum.Order: findParamTempOrder= Order => !Order.IsRequisition; break;
                    case filterOrderRequistionEnum.Requisition:findParamTempOrder= Order => Order.IsRequisition; break;
                }   

            ApplyOrderFilter(findParamTempOrder); 
        }
        private void ApplyOrderFilter(Func<OrderRequisitionDTO, bool> filter)
        {
            // Runs the filter change through InvokeOnUiThread3 before the presenter sees it.
            InvokeOnUiThread3(() =>
            {
                // The new filter replaces the previous order-kind filter rather than being
                // combined with it (as SetResultFilter does for the tests).
                OrderRequisitionSource.AddFilters(new[] { filter });
            });
        }

        private void OnOrderRowSelected(object sender,  RowselectedEventArgs e)
        {
            // The event reports how many rows are selected; the two flags below are derived from
            // that count.
            var idRowsSelected = e.RowCount;
            // True only for exactly one row, which is the only case that enables the edit button.
            var isSelectedRows = idRowsSelected == 1;
      
            // True for one or more rows. For example, three selected rows show
            // barButtonUseForRequisition, hide the edit button and send all three DTOs to
            // RefreshResults.
            var isMultipleRows = idRowsSelected > 0;
            SetButtonsEnabled(isMultipleRows, isSelectedRows);
            if (isMultipleRows)
            {
                var patients = e.ListDto.Cast<OrderRequisitionDTO>().ToList();
                RefreshResults(patients);
                return;
            }

            // With no rows selected, both buttons are hidden and the result grid is emptied so it
            // doesn't show results for a previous selection.
            gridEditor.Clear();
        }

        private void SetButtonsEnabled(bool visibleBarButtonMenu, bool isSelectedRows)
        {
            // The first flag drives the use-for-requisition button and the second drives the edit
            // button, so callers must pass them in that order.
            OrderRequisitionSource.SetColumnsVisibility(visibleBarButtonMenu, new[] { "barButtonUseForRequisition" });
            OrderRequisitionSource.SetColumnsVisibility(isSelectedRows, new[] { EditGridOrderButtonName });
        }


        //result grid

        protected IGridPresenter<OrderRequisitionResultDTO> CreateRequisitionGrid()
        {
            // AddResultBars supplies the result grid's toolbar items, which the selection handlers
            // later show or hide by name.
            var gridResult = gridEditor.CreateGridBuilder<OrderRequisitionResultDTO>(AddResultBars);
            var columnsAll = EnumItem.GetDescribedEnumItems<filterOrderRequisitionTestEnum>();
            gridEditor.SetFilterItems(columnsAll, 1);
            gridEditor.ValueChanged += OnRequisitionTestFilterChanged;
            gridEditor.OnPrintClick(OnPrintRequested);
            // The layout is reset only after the filter items and print handler are attached, and
            // before rows can be selected.
            gridResult.ResetLayout();
            gridEditor.RowSelected += OnResultRowSelected;

            return gridResult;
        }
        

        private string GetTestStatusText(TestStatus statusAction)
        {
            // Turns the status into display text with EnumHelper, passing true as its flag.
            return MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(statusAction, true);
        }
        
        private void OnRequisitionTestFilterChanged(object sender, SelectedValueEventArgs e)
        {
            filterOrderRequisitionTestEnum stateColumnFilter = (filterOrderRequisitionTestEnum)e.SelectedValue;
            ApplyRequisitionTestFilter (stateColumnFilter ); 
            
        }
        private void ApplyRequisitionTestFilter(filterOrderRequisitionTestEnum stateColumnFilter )
        {
            // Starts as a pass-all predicate, so any value other than Associated or NotAssociated
            // shows every test.
            Func<OrderRequisitionResultDTO, bool> findParamResult = Test => true;  
            switch (stateColumnFilter)
            {
                case filterOrderRequisitionTestEnum.Associated: findParamResult = r => r.Associated; break;
                case filterOrderRequisitionTestEnum.NotAssociated: findParamResult = r => !r.Associated; break;
            }    
            SetResultFilter(findParamResult);
            // After filtering, the layout is saved and the selection is cleared, so the buttons
            // tied to the selection start from no selected rows.
            gridEditor.SaveLayout(false);
            gridEditor.UnSelectAllRow();                
        }

        private void ReapplyRequisitionTestFilter()
        {
            // Reads the value the dropdown holds now and filters again with it, including the
            // layout save and selection clear.
            var stateColumnFilter = gridEditor.GetfilterValue<filterOrderRequisitionTestEnum>();
            ApplyRequisitionTestFilter(stateColumnFilter);
        }
        
        private void SetResultFilter(Func<OrderRequisitionResultDTO, bool> filterResult)
        {
            ResultSource.AddFilters(new[] {filterResult});
        }

        //opciones grid orden

        private void OnAssociateClick(object sender, ItemClickEventArgs e)
        {
            // Restricts the order grid to rows whose Id is in the list from GetRowIds, then clears
            // the result grid and reloads.
            var ids = OrderRequisitionSource.GetRowIds();
            OrderRequisitionSource.FilterRows(row => ids.Contains(row.Id));
            gridEditor.Clear();
            ReloadGrid();
        }

        private void OnResultRowSelected(object sender, RowselectedEventArgs e)
        {
            var idRowsSelected = e.RowCount;
            bool isMultipleRows = idRowsSelected > 0;
            // True when at least one selected row has a non-empty IdMasterFile. This drives the
            // Print button and the noResultsLabel.
            var gridPrintRowsResult = isMultipleRows  && e.ListDto.Cast<OrderRequisitionResultDTO>().Any(f => !string.IsNullOrEmpty(f.IdMasterFile));
            // True when at least one selected row lacks an IdMasterFile. A selection with one row
            // of each kind turns both flags on, and no selection turns both off.
            var gridPrintRowsResultHL7 = isMultipleRows && !e.ListDto.Cast<OrderRequisitionResultDTO>().All(f => !string.IsNullOrEmpty(f.IdMasterFile));
            noResultsLabel.Visible = gridPrintRowsResult;
            ResultSource.SetColumnsVisibility(gridPrintRowsResultHL7, new[] { "barButtonHL7" });
            ResultSource.SetColumnsVisibility(gridPrintRowsResult, new[] { "barButtonPrint" });

        }

        private void OnShowAssociatedClick(object sender, ItemClickEventArgs e)
        {
            // Shows HL7, hides Print, then writes false to the Associated field. nameof ties the
            // field name to the DTO property.
            ResultSource.SetColumnsVisibility(true, new[] { "barButtonHL7" });
            ResultSource.SetColumnsVisibility(false, new[] { "barButtonPrint" });
            ResultSource.SetFieldValue(nameof(MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO.Associated), false);
        }

        private void OnShowNotAssociatedClick(object sender, ItemClickEventArgs e)
        {
            // Mirrors the handler above: it shows Print, hides HL7 and writes true to the
            // Associated field.
            ResultSource.SetColumnsVisibility(true, new[] { "barButtonPrint" });
            ResultSource.SetColumnsVisibility(false, new[] { "barButtonHL7" });
            ResultSource.SetFieldValue(nameof(MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO.Associated), true);
        }

        private void OnPrintRequested(Dictionary<string, object> parameters)
        {
            // Uses the rows the presenter returns, not the current selection. With no rows, it
            // returns before any splash appears.
            var testToPrint = ResultSource.GetRows().ToArray();
            if (!testToPrint.Any())
                return;

            var ids = testToPrint.Select(r => r.Id).ToList();
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.Loading, LIS.Properties.Resources.PleaseWait, false, false, ParentFormState.Unlocked);
            // Builds a PDF report of the OrderRequisitionResults type for the collected ids,
            // passing the print parameters through unchanged.
            var report = ReportFactory.Instance.CreateReport<int>(ids, ReportTypeEnum.OrderRequisitionResults, ReportFormat.Pdf, null, null, parameters);
            // The splash is closed before the report dialog opens, so it doesn't sit over the
            // dialog.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(report, this);
        }

        #endregion
    }
}
