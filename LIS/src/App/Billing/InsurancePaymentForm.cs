/*
 * Posts insurance payments by spreading one entered amount across the selected invoice rows and
 * then across each invoice's charges. Every constructor builds the grids and event hooks before
 * any data is bound. The invoice-list constructors load editable payments for those invoices, and
 * LoadTransaction loads a single transaction together with rules for its type. When the payment
 * method control raises SubmitRequested, OnPostRequested checks the rows, zeroes the charge
 * payments on the selected invoices, and hands out the amount invoice by invoice through
 * CreateTransaction and AllocateCharges. The fields mode, selectedInvoiceId and canEditCharges are
 * shared state that the loading paths set and ConfigureButtons reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	[AreaAttribute(typeof(LocaleEntry53))]
	internal partial class InsurancePaymentForm : ScannerForm
	{
		const string PaymentTypeKey = "Payment";

		const string AdjustmentTypeKey = "Adjustment";

		/// <summary>
		/// Presenter over expressGrid holding one PaymentInsuranceDTO row per invoice;
		/// OnPostRequested reads its full and selected rows.
		/// </summary>
		IGridPresenter<PaymentInsuranceDTO> invoiceTransactions;

		/// <summary>
		/// Presenter over chargeGrid whose columns ApplyTransactionTypeRules and
		/// OnChargeRowSelected adjust.
		/// </summary>
		IGridPresenter<PaymentInsuranceChargesDTO> charges;

		const string UpdateKey = "Update";

		BillingTransactionType transactionType;

		bool isUpdate;

		/// <summary>
		/// Set by each loading path and read by ConfigureButtons to decide whether the charge
		/// details button shows.
		/// </summary>
		OrderStatus2 mode;

		const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";

		const string EditInvoiceButtonName = "barButtoneditInvoice";

		const string EditPatientButtonName = "barButtonEditPatient";

		const string MoreOptionMenuName = "barSubItemMoreOption";

		const string CasesButtonName = "barButtonCases";

		const string DocumentsButtonName = "barButtonDocuments";

		const string CommentButtonName = "barButtonComment";

		const string TransactionButtonName = "barButtonItemTransaction";

		const string ChargeDetailsButtonName = "btnChargeDetails";

		System.ComponentModel.IContainer components;

		DevExpress.XtraEditors.PanelControl topPanel;

		DevExpress.XtraEditors.PanelControl bottomPanel;

		LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGrid;

		DevExpress.XtraEditors.PanelControl buttonPanel;

		DevExpress.XtraEditors.SimpleButton removeButton;

		DevExpress.XtraEditors.SimpleButton cancelPaymentButton;

		DevExpress.XtraEditors.SimpleButton reversePaymentButton;

		DevExpress.XtraEditors.SimpleButton chargeDetailsButton;

		DevExpress.XtraEditors.SimpleButton addButton;

		DevExpress.XtraEditors.SimpleButton applyButton;

		DevExpress.XtraEditors.SimpleButton applyAdjustmentButton;

		DevExpress.XtraEditors.SimpleButton applyPaymentButton;

		DevExpress.XtraEditors.SimpleButton adjustButton;

		LIS.Express.Controls.ExpressPaymentMethod.ExpressPaymentMethod paymentMethod;

		DevExpress.XtraEditors.LabelControl balanceLabel;

		DevExpress.XtraEditors.LabelControl amountLabel;

		DevExpress.XtraEditors.PanelControl paymentPanel;

		DevExpress.XtraEditors.PanelControl chargesPanel;

		LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;

		SearchLookUpControl invoiceGridView;

		SearchLookUpControl adjustmentCodeService;

		/// <summary>
		/// Stays -1 until ConfigureButtons stores the id it was given, which is 0 for the
		/// invoice-list path.
		/// </summary>
		int selectedInvoiceId = -1;

		/// <summary>
		/// Cleared only when a loaded transaction is of type Payment.
		/// </summary>
		bool canEditCharges = true;

		/// <summary>
		/// mode None makes a later ConfigureButtons call show the charge details button, since None
		/// is neither Pending nor Completed.
		/// </summary>
		public InsurancePaymentForm()
		{
			InitializeControls(false);
			mode = OrderStatus2.None;
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the controls exist before mode is
		/// changed and rows are bound.
		/// </summary>
		public InsurancePaymentForm(System.Collections.Generic.IEnumerable<int> invoiceIds) : this()
		{
			mode = OrderStatus2.Completed;
			// The using block disposes the service once the rows are bound, even if binding
			// throws.
			using (MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService>())
			{
				System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> payments = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(service.GetEditableTransactionsByInvoice(invoiceIds));
				invoiceTransactions.BindRows(payments);
				// With mode Completed this hides the details button, and it puts the payment
				// method control into edit mode.
				ConfigureButtons(0, true);
			}
		}

		/// <summary>
		/// Does not chain to this(), so mode is not assigned here and keeps whatever value the
		/// field starts with.
		/// </summary>
		public InsurancePaymentForm(System.Collections.Generic.IEnumerable<int> invoiceIds, bool hideCancel = false)
		{
			InitializeControls(hideCancel);
			// This task is not awaited, so the form opens before the invoices' payments are loaded
			// and any exception stays inside the task.
			System.Threading.Tasks.Task releaseTask = RefreshPaymentsAsync(invoiceIds);
		}

		/// <summary>
		/// Pending mode means ConfigureButtons will hide the charge details button.
		/// </summary>
		void LoadTransaction(int id, MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType type, bool isUpdate)
		{
			mode = OrderStatus2.Pending;
			transactionType = type;
			this.isUpdate = isUpdate;
			removeButton.Text = ResourceStrings.GetString2(109761);
			MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceService>();
			// The finally block disposes the service whether binding or the type rules throw.
			try
			{
				MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceEditabledDTO editable = service.GetEditableTransactions(id, type, isUpdate);
				BindEditableData(editable);
				// Runs before the type rules, so buttons are reset even when
				// ApplyTransactionTypeRules throws for an unknown type.
				ConfigureButtons(id, false);
				ApplyTransactionTypeRules(editable);
			}
			finally
			{
				if (service != null)
				{
					((System.IDisposable)service).Dispose();
				}
			}
		}

		void BindEditableData(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceEditabledDTO editable)
		{
			paymentMethod.LoadEditInfo(editable.PaymentInfo);
			System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> invoices = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(editable.Invoices);
			invoiceTransactions.BindRows(invoices);
			invoiceTransactions.ResetLayout();
		}

		/// <summary>
		/// Resets the form to a neutral state: cancel and reverse are hidden, which overrides the
		/// hideCancel choice made in InitializeControls, and the action and apply buttons are
		/// disabled.
		/// </summary>
		void ConfigureButtons(int invoiceId, bool edit = false)
		{
			cancelPaymentButton.Visible = false;
			reversePaymentButton.Visible = false;
			selectedInvoiceId = invoiceId;
			paymentMethod.Edit = edit;
			DisableActionButtons();
			applyButton.Enabled = false;
			DevExpress.XtraEditors.SimpleButton detailsButton = chargeDetailsButton;
			// For example, mode Pending or Completed gives false and hides the button, while None
			// gives true.
			var showDetails = (mode != OrderStatus2.Pending) && (mode != OrderStatus2.Completed);
			detailsButton.Visible = showDetails;
		}

		/// <summary>
		/// Locks focus on one charge column per type; Payment also clears canEditCharges. Any other
		/// type throws ArgumentOutOfRangeException after the grid has already been bound.
		/// </summary>
		void ApplyTransactionTypeRules(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceEditabledDTO editable)
		{
			switch (editable.TransactionType)
			{
				case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Payment:
					charges.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(169894)).OptionsColumn.AllowFocus = false;
					canEditCharges = false;
					return;
				case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Adjustment:
					charges.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335483)).OptionsColumn.AllowFocus = false;
					return;
			}
			throw new System.ArgumentOutOfRangeException();
		}

		void InitializeControls(bool hideCancel = false)
		{
			// Must come first because the designer code creates every control that the following
			// steps use.
			InitializeComponent();
			cancelPaymentButton.Visible = !hideCancel;
			// Submitting from the payment method control is the only trigger for OnPostRequested
			// wired here.
			paymentMethod.SubmitRequested += new System.EventHandler<System.EventArgs>(OnPostRequested);
			InitializeInvoiceGrid();
			InitializeChargesGrid();
			LoadRemarkCodes();
			LoadAdjustmentCodes();
		}

		void InitializeInvoiceGrid()
		{
			invoiceTransactions = expressGrid.CreateGridBuilder<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(new System.Action<IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>>(ConfigurePaymentInsuranceGrid));
			// Each row selection in the invoice grid reruns UpdateButtonStates.
			expressGrid.RowSelected += new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity.RowSelectedHandler(UpdateButtonStates);
		}

		/// <summary>
		/// A null status gives an empty string; otherwise the format receives the status's integer
		/// value and its display name.
		/// </summary>
		string FormatImportStatus(System.Nullable<MIVITIX.Core.Shared.Enums.BillingImportedPaymentStatus> status)
		{
			if (!status.HasValue)
			{
				return string.Empty;
			}
			return string.Format(ResourceStrings.GetString2(342539), (int)status.Value, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.GetDisplayName(status.Value));
		}

		void InitializeChargesGrid()
		{
			charges = chargeGrid.CreateGridBuilder<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>(new System.Action<IGridView<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>>(ConfigureGrid));
			chargeGrid.RowSelected += new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity.RowSelectedHandler(OnChargeRowSelected);
		}

		void OnChargeRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
		{
			// The column named by the resource string is shown only while the charge grid has at
			// least one row.
			bool hasRows = e.RowCount > 0;
			charges.SetColumnsVisibility(hasRows, new string[]{ResourceStrings.GetString2(342558)});
		}

		void OnInvoiceCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			invoiceTransactions.SaveLayout();
		}

		void OnPostRequested(object sender, System.EventArgs e)
		{
			InsurancePaymentForm.InsuranceFilterContext context = new InsurancePaymentForm.InsuranceFilterContext();
			context.Payments = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(invoiceTransactions.GetRows());
			// If any row fails the context's HasDifferentBillType test, a message is shown and
			// nothing is posted.
			if (System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(context.Payments, new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, bool>(context.HasDifferentBillType)))
			{
				MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.PaymentPostingSameEntityFormat, ResourceStrings.GetString2(151146)), ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", this, System.Array.Empty<object>());
				return;
			}
			// Each PredicateCache delegate is created on first use and then reused through the ??
			// assignment.
			context.OrderIds = System.Linq.Enumerable.Select<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, int>(context.Payments, InsurancePaymentForm.PredicateCache.SelectPaymentInsuranceId ?? (InsurancePaymentForm.PredicateCache.SelectPaymentInsuranceId = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, int>(InsurancePaymentForm.PredicateCache.Instance.GetInsuranceId)));
			System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO> selected = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(System.Linq.Enumerable.Where<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(invoiceTransactions.GetSelectedRows3(), new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, bool>(context.ContainsLisId)));

			// Zeroing first ensures that charges on selected invoices the loop below never reaches
			// end with a payment of 0, not a stale value.
			foreach (var charge in System.Linq.Enumerable.SelectMany<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>(selected, InsurancePaymentForm.PredicateCache.SelectPaymentInsuranceCharges ?? (InsurancePaymentForm.PredicateCache.SelectPaymentInsuranceCharges = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>>(InsurancePaymentForm.PredicateCache.Instance.GetCharges))))
			{
				charge.Payment = decimal.Zero;
			}

			var balance = System.Linq.Enumerable.Sum<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO>(selected, InsurancePaymentForm.PredicateCache.GetPaymentInsuranceAmount ?? (InsurancePaymentForm.PredicateCache.GetPaymentInsuranceAmount = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal>(InsurancePaymentForm.PredicateCache.Instance.GetBalance)));
			var remaining = paymentMethod.GetAmount();
			int index = 0;
			// Asks for confirmation only when the entered amount exceeds the combined balance of
			// the selected invoices; answering No leaves the rows untouched apart from the zeroed
			// charges.
			if (remaining > balance && MessageDialogs.ShowMessage(LIS.Properties.Resources.PaymentPostingQuestionGreaterThanBalance, ReviewStage.Rejected, System.Windows.Forms.MessageBoxButtons.YesNo, "", this, System.Array.Empty<object>()) == System.Windows.Forms.DialogResult.No)
			{
				return;
			}

			// Greedy allocation in selection order: each invoice but the last takes its full
			// balance while the money covers it, and the last takes whatever remains. For example,
			// with balances 100 and 50 and an amount of 120, the first gets 100 and the second
			// gets 20. With an amount of 200 that the user confirmed, the second gets 100, which
			// is more than its balance.
			foreach (var invoice in selected)
			{
				// Stops only once remaining is negative, so an amount that exactly clears earlier
				// invoices still yields a 0 transaction for the next one. For example, with
				// balances 100 and 50 and an amount of 100, the second invoice gets 0.
				if (remaining < decimal.Zero)
				{
					break;
				}
				var left = remaining - invoice.Balance;
				// When remaining is below this invoice's balance, the invoice takes all of it,
				// left becomes negative and the next iteration breaks.
				var amount = (index != selected.Count - 1 && !(remaining < invoice.Balance)) ? invoice.Balance : remaining;
				MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionsDTO transaction = CreateTransaction(amount, invoice.Id);
				AllocateCharges(amount, invoice.Charges, transaction);
				remaining = left;
				// Marks every invoice that received a transaction, including a 0 one.
				invoice.Updated = true;
				index++;
			}
			paymentMethod.ClearAmount();
			invoiceTransactions.SaveLayout();
			charges.SaveLayout();
		}

		void AllocateCharges(decimal amount, System.Collections.Generic.IEnumerable<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO> invoiceCharges, MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionsDTO transaction)
		{
			int index = 0;
			// Charges are paid in the order of the PredicateCache key, not in grid order.
			MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO[] ordered = System.Linq.Enumerable.ToArray<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO>(invoiceCharges.OrderBy<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, int>(InsurancePaymentForm.PredicateCache.GetChargeId ?? (InsurancePaymentForm.PredicateCache.GetChargeId = new System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, int>(InsurancePaymentForm.PredicateCache.Instance.GetChargePosition))));
			foreach (MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO charge in ordered)
			{
				// Uses the same rule as the invoice loop: it stops only after the amount goes
				// negative, so a charge reached with exactly 0 is recorded with a payment of 0.
				if (amount < decimal.Zero)
				{
					break;
				}
				var left = amount - charge.Balance;
				// For example, with 100 over charges of 60, 30 and 20, the charges get 60, 30 and
				// 10. With 100 over charges of 60 and 30, the last charge absorbs 40.
				var payment = (index != ordered.Length - 1 && !(amount < charge.Balance)) ? charge.Balance : amount;
				charge.Payment = payment;
				// Every charge that is reached gets a line on the transaction, and an invoice with
				// no charges gets none.
				transaction.Charges.Add(new MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionChargesDTo(charge.Id, payment));
				amount = left;
				index++;
			}
		}

		MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionsDTO CreateTransaction(decimal amount, int invoiceId)
		{
			// Always produces an editable Payment-type transaction dated with the local clock and
			// carrying the payment method's current info; Status is fixed at 1.
			return new MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceTransactionsDTO(){Code = ResourceStrings.GetString2(343363), Status = 1, Date = System.DateTime.Now, TransactionType = MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Payment, Amount = amount, InvoiceId = invoiceId, PaymentInfoDto = paymentMethod.PaymentMethodInfo, Editable = true};
		}
	}
}
