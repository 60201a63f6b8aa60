/*
 * A Windows form for posting an insurance payment across an order's invoices and their charges.
 * The constructors build the form through Initialize, which wires the invoice and charge grid
 * presenters, the lock manager and the payment editor's SubmitRequested event. LoadPayment asks
 * PaymentInsuranceService for the order's editable transactions, binds the invoice rows, locks the
 * action buttons and sets which charge column can take focus. When the payment editor submits,
 * OnPaymentAmountChanged spreads the entered amount over the selected invoices, and
 * AllocateCharges spreads each invoice's share over that invoice's charges in Number order.
 */
namespace App.Billing
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using LIS.Express.Controls.ExpressPaymentMethod;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Properties;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;

    [Area(typeof(LocaleEntry53))]
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Name of the charge grid column whose visibility OnRowSelected switches.
        /// </summary>
        private const String PaymentTypeName = "Payment";
        private const String AdjustmentTypeName = "Adjustment";
        private IGridPresenter<PaymentInsuranceDTO> InvoiceList;
        private IGridPresenter<PaymentInsuranceChargesDTO> ChargeList;
        private const String UpdateActionName = "Update";
        private BillingTransactionType TransactionType;
        private Boolean IsEdit;
        private OrderStatus2 State;
        private LockManager Controller;
        private const String MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const String InvoiceEditButtonName = "barButtoneditInvoice";
        private const String EditPatientButtonName = "barButtonEditPatient";
        private const String MoreOptionsSubItemName = "barSubItemMoreOption";
        private const String CasesButtonName = "barButtonCases";
        private const String DocumentsButtonName = "barButtonDocuments";
        private const String CommentButtonName = "barButtonComment";
        private const String TransactionItemName = "barButtonItemTransaction";
        private const String ChargeDetailsButtonName = "btnChargeDetails";
        private const String OrderTransactionsItemName = "barItemOrderTransactions";
        private const String UpdateBillingInfoItemName = "barItemUpdateBillingInfo";
        private const String EditOrderItemName = "barButtonItemEditOrder";
        private const String ChargeItemName = "barItemCharge";
        private const String AccountManagementItemName = "barItemAccountManagement";
        private IContainer components;
        private PanelControl PaymentPanel;
        private PanelControl AllocationPanel;
        private ExpressGridEditEntity InvoiceGrid;
        private PanelControl ButtonPanel;
        private SimpleButton TitleButton;
        private SimpleButton EditToggleButton;
        private SimpleButton ApplyButton;
        private SimpleButton PostButton;
        private SimpleButton CloseButton;
        private SimpleButton ClearButton;
        private SimpleButton RefreshButton;
        private ExpressPaymentMethod paymentMethodEditor;
        private LabelControl TotalLabel;
        private LabelControl BalanceLabel;
        private PanelControl HeaderPanel3;
        private PanelControl ChargePanel;
        private ExpressGridEditEntity ChargeGrid;
        private SearchLookUpControl ChargeView;
        private SearchLookUpControl InvoiceView;
        /// <summary>
        /// Holds -1 until ConfigureEditMode stores the loaded order's id.
        /// </summary>
        private Int32 EntityId = -1;
        /// <summary>
        /// Cleared only when an Insurance transaction is loaded, together with the charge grid's
        /// Payment column focus.
        /// </summary>
        private Boolean AllowChargeFocus = true;

        public PaymentInsuranceForm()
        {
            this.Initialize(false);
            this.State = OrderStatus2.None;
        }

        /// <summary>
        /// Unlike the public constructor, this one does not set State, so State is only known once
        /// LoadPayment sets it to Pending.
        /// </summary>
        private PaymentInsuranceForm(Boolean edit = false)
        {
            this.Initialize(edit);
        }

        private void LoadPayment(
            Int32 idOrder,
            BillingTransactionType transactionType,
            Boolean isReverse)
        {
            this.State = OrderStatus2.Pending;
            this.TransactionType = transactionType;
            // The reverse flag is kept as the edit flag and is also passed to the service query
            // below.
            this.IsEdit = isReverse;
            this.TitleButton.Text = ResourceStrings.GetString2(109761);

            // The service is disposed when this block ends, after binding and column setup have
            // used the result.
            using (PaymentInsuranceService paymentInsuranceService = GlobalConfiguration.Current
                .Services
                .Get<IProviderService>()
                .Create<PaymentInsuranceService>())
            {
                PaymentInsuranceEditabledDTO editable = paymentInsuranceService.GetEditableTransactions(idOrder, transactionType, isReverse);

                this.BindEditInfo(editable);
                this.ConfigureEditMode(idOrder);
                this.ConfigureColumns(editable);
            }
        }

        private void BindEditInfo(PaymentInsuranceEditabledDTO editable)
        {
            this.paymentMethodEditor.LoadEditInfo(editable.PaymentInfo);
            var invoices = editable.Invoices.ToList();
            // The loaded invoices are bound with BindRows and the layout is then reset, so the
            // grid is rebuilt from this order's editable transactions.
            InvoiceList.BindRows(invoices);
            InvoiceList.ResetLayout();
        }

        /// <summary>
        /// With findBalanceZero left at its default, as in LoadPayment, the payment editor is
        /// switched out of edit mode; the edit toggle, the action buttons and Post are all switched
        /// off for a loaded order.
        /// </summary>
        private void ConfigureEditMode(Int32 idOrder, Boolean findBalanceZero = false)
        {
            this.EditToggleButton.Visible = false;
            this.EntityId = idOrder;
            this.paymentMethodEditor.Edit = findBalanceZero;
            this.DisableActionButtons();
            this.PostButton.Enabled = false;
        }

        private void ConfigureColumns(PaymentInsuranceEditabledDTO paymentInsuranceEditabledDTO)
        {
            // The switch reads the type carried by the loaded DTO, not the TransactionType field
            // set in LoadPayment.
            BillingTransactionType transactionType = paymentInsuranceEditabledDTO.TransactionType;
            switch (transactionType)
            {
                case BillingTransactionType.Insurance:
                    this.ChargeList.GetGridView().Columns.ColumnByFieldName("Payment").OptionsColumn.AllowFocus = false;
                    this.AllowChargeFocus = false;
                    return;
                case BillingTransactionType.InsuranceAdjustment:
                    this.ChargeList.GetGridView().Columns.ColumnByFieldName("Adjustment").OptionsColumn.AllowFocus = false;
                    return;
                // Any type other than Insurance or InsuranceAdjustment stops the load with an
                // exception.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void Initialize(Boolean edit = false)
        {
            // Must run first, because every later step reads controls that InitializeComponent
            // creates.
            this.InitializeComponent();
            this.Controller = new LockManager();
            this.Closing += new CancelEventHandler(this.OnFormClosing);
            // A form built for editing hides the edit toggle from the start.
            this.EditToggleButton.Visible = !edit;
            this.paymentMethodEditor.SubmitRequested += new EventHandler<EventArgs>(this.OnPaymentAmountChanged);
            this.InitializeInvoiceGrid();
            this.InitializeChargeGrid();
            this.LoadRemarkCodes();
            this.LoadAdjustmentCodes();
        }

        private void InitializeInvoiceGrid()
        {
            this.InvoiceList = this.InvoiceGrid.CreateGridBuilder<PaymentInsuranceDTO>(this.AddPaymentInsuranceBarItems);

            // Suscribir los eventos
            this.InvoiceGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnRowSelectionChanged);
        }

        private void InitializeChargeGrid()
        {
            this.ChargeList = this.ChargeGrid.CreateGridBuilder<PaymentInsuranceChargesDTO>(this.AddPaymentInsuranceChargesBarItems);
            this.ChargeGrid.RowSelected += new ExpressGridEditEntity.RowSelectedHandler(this.OnRowSelected);
        }

        /// <summary>
        /// Builds an options object that is unchanged for a valid amount; for a negative amount it
        /// is disabled and carries the positive-number message in SearchText.
        /// </summary>
        private QueryOptions ValidateAmount(Object sender, Int32 idRow, String fieldName, Object value)
        {
            var valuesGreatherZero = new QueryOptions();
            String message = String.Empty;
            // Anything that is not a boxed Decimal, including null or an Int32, counts as zero and
            // passes.
            Decimal rowValue = value is Decimal ? (Decimal)value : Decimal.Zero;
            if (rowValue < Decimal.Zero)
            {
                message = Resources.ValidateNumberPositive;
            }
            if (!String.IsNullOrEmpty(message))
            {
                valuesGreatherZero.IsEnabled = false;
                valuesGreatherZero.SearchText = message;

                return valuesGreatherZero;
            }

            return valuesGreatherZero;
        }

        private void OnRowSelected(Object sender, RowselectedEventArgs e)
        {
            // True when at least one charge row is reported, so the Payment column's visibility
            // follows whether the selection is empty.
            var rowCount = e.RowCount > 0;
            this.ChargeList.SetColumnsVisibility(rowCount, new[] { PaymentTypeName });
        }

        private void OnCellValueChanged(Object sender, CellValueChangedEventArgs e)
        {
            this.InvoiceList.SaveLayout();
        }

        private void OnPaymentAmountChanged(Object sender, EventArgs e)
        {
            // Invoices are compared with the first row's bill type; an empty grid passes because
            // the lambda never runs.
            List<PaymentInsuranceDTO> invoices = this.InvoiceList.GetRows().ToList();
            // Rows of more than one bill type block the whole allocation (as InsurancePaymentForm
            // does before posting); nothing is changed in that case.
            if (invoices.Any(i => i.BillTypeId != invoices.First().BillTypeId))
            {
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.PaymentPostingSameEntityFormat, String.Empty), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            IEnumerable<Int32> idInvoices = invoices.Select(i => i.Id);

            // Only selected rows that are also among the grid's current rows are allocated, in the
            // order GetSelectedRows3 returns them.
            List<PaymentInsuranceDTO> selectedInvoices = this.InvoiceList.GetSelectedRows3().Where(i => idInvoices.Contains(i.Id)).ToList();

            IEnumerable<PaymentInsuranceChargesDTO> charges = selectedInvoices.SelectMany(i => i.Charges);

            // Earlier charge payments on the selected invoices are zeroed before the new amount is
            // allocated.
            foreach (var item in charges)
            {
                item.Payment = Decimal.Zero;
            }

            //Valida si el pago es mayor al saldo de la cuenta.
            Decimal totalAmountCharges = selectedInvoices.Sum(i => i.Balance);
            // When the entered amount is more than the summed balances of the selected invoices,
            // the user is asked whether to go on; answering No stops the allocation before any
            // transaction is created.
            Decimal amountRow = paymentMethodEditor.GetAmount();
            Int32 numberRow = 0;
            if (amountRow > totalAmountCharges)
            {
                var questionResult = MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentPostingQuestionGreaterThanBalance, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this);

                if (questionResult == DialogResult.No)
                {
                    return;
                }
            }

            //Asignacio de los pagos
            foreach (PaymentInsuranceDTO invoice in selectedInvoices)
            {
                // The remainder goes negative once an invoice receives less than its balance, so
                // every later invoice is skipped; a remainder of exactly zero still lets the next
                // invoice through with a zero share.
                if (amountRow < Decimal.Zero)
                {
                    break;
                }

                var temporalBalance = amountRow - invoice.Balance;
                // Each invoice except the last receives its full balance when enough is left;
                // otherwise it takes the remainder. With 150 and balances 100 and 80, the shares
                // are 100 and 50. With 200, the last invoice takes the 100 that is left, which is
                // more than its balance. With 60, the first takes 60, the remainder becomes -40,
                // and the loop stops.
                var amountAssigned = amountRow >= invoice.Balance && numberRow != selectedInvoices.Count - 1
                   ? invoice.Balance
                   : amountRow;

                PaymentInsuranceTransactionsDTO paymentInsuranceTransaction = this.CreateInsuranceTransaction(amountAssigned, invoice.Id);

                this.AllocateCharges(amountAssigned, invoice.Charges, paymentInsuranceTransaction);

                amountRow = temporalBalance;
                // Marks the invoice as changed even when its share was zero.
                invoice.Updated = true;
                numberRow++;
            }

            // Clears the editor after allocation so the same amount is not applied twice.
            this.paymentMethodEditor.ClearAmount();
            this.InvoiceList.SaveLayout();
            this.ChargeList.SaveLayout();
        }


        /// <summary>
        /// Fills a transaction's charge list with the same rule the invoice loop uses, one level
        /// down: charges are paid in Number order, and the last charge absorbs whatever remains.
        /// </summary>
        private void AllocateCharges(
            Decimal amount,
            IEnumerable<PaymentInsuranceChargesDTO> charges,
            PaymentInsuranceTransactionsDTO payment)
        {
            Int32 numberRow = 0;

            // Charges are sorted by Number so that lower-numbered charges are paid first; the
            // array gives the count needed to find the last charge.
            var chargesOrdered = charges.OrderBy(c => c.Number).ToArray();

            foreach (PaymentInsuranceChargesDTO charge in chargesOrdered)
            {
                if (amount < Decimal.Zero)
                {
                    break;
                }

                var temporalBalance = amount - charge.Balance;
                // With 100 over charge balances 30, 50 and 40, the shares are 30, 50 and 20. With
                // 120 and the same balances, the last charge takes 40; with 130 it takes 50, above
                // its balance.
                Decimal amountAssigned = amount >= charge.Balance && numberRow != chargesOrdered.Length - 1
                ? charge.Balance
                : amount;

                // The charge row shows its own share, and the same share is added to the
                // transaction's charge list under the charge id.
                charge.Payment = amountAssigned;
                payment.Charges.Add(new PaymentInsuranceTransactionChargesDTo(charge.Id, amountAssigned));

                amount = temporalBalance;
                numberRow++;
            }
        }
    }
}
