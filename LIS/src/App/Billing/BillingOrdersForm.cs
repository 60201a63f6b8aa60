/*
 * Shows billing orders in a grid and turns toolbar items, the comment button and the submit
 * buttons on or off as the user selects rows. The constructor builds the grid, subscribes
 * OnRowSelected to row selection, sets up the comment button and hooks the form's activation
 * events. Each selection change runs OnRowSelected, which derives flags from the selected rows and
 * passes two of them to UpdateButtonStates. That method combines them with the bill-to control's
 * choice and its validation result. BuildBillingRequest combines the grid's rows with the bill-to
 * control's values into one request.
 */
using DevExpress.XtraEditors;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    [Area(typeof(LocaleEntry66))]
    internal partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// String keys identifying toolbar buttons and the more-options item.
        /// </summary>
        private const String DeleteOrderButtonKey = "btnDeleteOrder";
        private const String EditOrderButtonKey = "btnEditOrder";
        private const String EditPatientButtonKey = "btnEditPatient";
        private const String MoreOptionsItemKey = "itemMoreOptions";

        private const String NoChargeButtonKey = "btnNoCharge";
        private const String CancelNoChargeButtonKey = "btnCancelNoCharge";
        private const String TransactionsButtonKey = "btnTransactions";
        private const String CreateInvoiceButtonKey = "btnCreateInvoice";
        private const String CasesButtonKey = "btnCases";
        private const String DocumentsButtonKey = "btnDocuments";

        /// <summary>
        /// Assigned by LoadOrderList in the constructor; OnRowSelected and BuildBillingRequest both
        /// read it.
        /// </summary>
        private IGridPresenter<BillingOrderSearchDTO> orderList;
        private System.ComponentModel.IContainer components;
        private PanelControl panelHeader;
        private SimpleButton buttonEdit;
        private PanelControl gridPanel;
        private PanelControl bottomPanel;
        private LIS.Express.Controls.BilltoControl.ExpressBillToControl billToControl;
        private SimpleButton buttonSubmitAll;
        private SimpleButton buttonSubmit;
        private PanelControl actionPanel;
        private CommentButton commentButton;
        private ExpressGridEditEntity gridEdit;
        /// <summary>
        /// Readonly, so only the initializer and the constructor can set it; it stays Open when the
        /// constructor stops early in design mode.
        /// </summary>
        private readonly MIVITIX.Core.Shared.Enums.BillingStatus billingStatus = MIVITIX.Core.Shared.Enums.BillingStatus.Open;


        /// <summary>
        /// Initializes a new instance of the <see cref="BillingOrdersForm"/> class.
        /// </summary>
        private BillingOrdersForm(MIVITIX.Core.Shared.Enums.BillingStatus status = MIVITIX.Core.Shared.Enums.BillingStatus.Open, Boolean forceReload = true)
        {
            this.InitializeComponent();
            // In the designer only the layout is needed, so the grid is not loaded and no events
            // are wired.
            if (WinFormsHelpers.IsInDesignMode(this))
            {
                return;
            }

            this.billingStatus = status;
            // With the default forceReload of true the edit button stays disabled; passing false
            // enables it.
            buttonEdit.Enabled = !forceReload;

            // Must run before any row can be selected, because OnRowSelected uses orderList.
            this.LoadOrderList();
            this.ConfigureCommentButton();
            this.commentButton.AfterSave += new CommentButton.AfterSaveEventHandler(this.OnCommentChangedAsync);
        }

        private void ConfigureCommentButton()
        {
            this.commentButton.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
            this.commentButton.WithText(ResourceStrings.GetString2(212348));
            // Stays disabled until OnRowSelected sees at least one selected row.
            this.commentButton.Enabled = false;
            // The adorner shows only while this form is the active window.
            this.Activated += new EventHandler(this.OnFormActivated);
            this.Deactivate += new EventHandler(this.OnFormDeactivated);
        }

        private void LoadOrderList()
        {
            // BuildToolbar is handed to the grid builder as a callback for the new grid view.
            this.orderList = this.gridEdit.CreateGridBuilder<BillingOrderSearchDTO>(new Action<IGridView<BillingOrderSearchDTO>>(this.BuildToolbar));
            this.orderList.ResetLayout();
            this.gridEdit.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnRowSelected);
        }

        private string GetPayerName(BillingOrderSearchDTO row)
        {
            return row.Payer2;
        }

        /// <summary>
        /// When reload is false this does nothing.
        /// </summary>
        private void ReloadGridIfNeeded(bool reload)
        {
            if (reload)
            {
                this.gridEdit.ReloadData();
            }
        }

        private void OnFormActivated(object sender, EventArgs e)
        {
            this.commentButton.SetAdornerVisible(true);
        }

        private void OnFormDeactivated(object sender, EventArgs e)
        {
            this.commentButton.SetAdornerVisible(false);
        }

        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            // A null ListDto, or one of any other type, becomes an empty list, so the queries
            // below see no rows.
            var data = e.ListDto as IEnumerable<BillingOrderSearchDTO> ?? Enumerable.Empty<BillingOrderSearchDTO>().ToList();
            var selectedRows = data.ToList();
            // The count comes from the event arguments, not from the number of rows in
            // selectedRows.
            int selectedRowsCount = e.RowCount;
            // Counts distinct BillingTypeId values: types {2,2} give one group and true, {2,3}
            // give two groups and false, and no rows give zero groups and false.
            bool selectedRowsAreTheSameTy = selectedRows.GroupBy(x => x.BillingTypeId).Count() == 1;

            // Only 1 row selected.
            bool singleRowSelected = selectedRowsCount == 1;

            // at least 1 row selected.
            bool hasSelection = selectedRowsCount > 0;

            bool data1 = selectedRows.All(x => x.DeletedCase > 0);

            // True when at least one row is not of the Deleted type, so its negation means every
            // selected row is Deleted.
            bool selectedRowsAreNotDeleted = selectedRows.Any(x => x.BillingTypeId != (int)MIVITIX.Core.Shared.Enums.BillingType.Deleted);
            // Requires every row to have a non-empty Payer2 value.
            bool data2 = selectedRows.All(x => !string.IsNullOrEmpty(GetPayerName(x)));


            this.orderList.SetColumnsVisibility(hasSelection, new string[] { ResourceStrings.GetString2(324740) });
            this.orderList.SetColumnsVisibility(hasSelection, new string[] { ResourceStrings.GetString2(147641), ResourceStrings.GetString2(163886) });
            this.orderList.SetColumnsVisibility(hasSelection && !selectedRowsAreNotDeleted, new string[] { ResourceStrings.GetString2(324769) });
            this.orderList.SetColumnsVisibility(hasSelection && data1, new string[] { ResourceStrings.GetString2(324792) });
            commentButton.Enabled = hasSelection;
            this.orderList.SetColumnsVisibility(singleRowSelected, new string[] { ResourceStrings.GetString2(324827), ResourceStrings.GetString2(324852) });
            this.orderList.SetColumnsVisibility(singleRowSelected, new string[] { ResourceStrings.GetString2(147757) });
            this.orderList.SetColumnsVisibility(hasSelection, new string[] { ResourceStrings.GetString2(324852) });
            // Requires a selection, a single billing type across the rows and a payer on every
            // row.
            this.orderList.SetColumnsVisibility(hasSelection && selectedRowsAreTheSameTy && data2, new string[] { ResourceStrings.GetString2(324881) });

            this.UpdateButtonStates(hasSelection, selectedRowsAreTheSameTy);
        }

        #region ToolbarHelpers

        private BillingRequest BuildBillingRequest()
        {
            // Takes the rows the presenter returns; only their Ids go into the request.
            var selectedDataDto = this.orderList.GetRows();
            var strIds = selectedDataDto.Select(x => x.Id).ToArray();
            var parameters = new BillingRequest()
            {
                OrderIds = strIds,
                BillTo = this.billToControl.BillTypeSelected,
                BillingModeSelected = this.billToControl.BillingModeSelected,
                BillTypeId = this.billToControl.BillTypeId,
                PayerId = this.billToControl.PayerId,
                RemoveOrders = true
            };
            return parameters;
        }

        private void UpdateButtonStates(bool rowSelected, bool sameBillTo)
        {
            var billTypeSelected = this.billToControl.BillTypeSelected;
            // Validation runs again on every selection change.
            var controlsValid = this.billToControl.ValidateControls();
            // True for any bill type other than Payer; for Payer the rows must share one billing
            // type. For example, Payer with types {2,3} gives false, which disables both submit
            // buttons.
            var willApply = billTypeSelected != MIVITIX.Core.Shared.Enums.BillingType.Payer || (billTypeSelected == MIVITIX.Core.Shared.Enums.BillingType.Payer && sameBillTo);
            this.buttonSubmitAll.Enabled = (controlsValid && rowSelected) && willApply;
            this.buttonSubmit.Enabled = (controlsValid && rowSelected) && willApply;
        }

        #endregion
    }
}
