/*
 * Shows a client's billing account transactions in an editable grid, with a client search lookup
 * that decides which account is shown. Both constructors go through InitializeView, which builds
 * the designer controls, connects the grid to its row loader and selection handler, starts loading
 * the client list and resets the detail fields. The client loading is async void, so construction
 * carries on as soon as the lookup load first yields, and the constructor that takes an id uses
 * this to preset the selection after setup. Account changes reach OnAccountChanged either from the
 * lookup's ValueChanged event or, for a preset client, from one direct call after loading.
 */
namespace App.Billing
{
	using LIS.Express.Core.ExpressGridEditEntity;
	using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
	using System;
	using System.ComponentModel;
	using MIVITIX.Core.BusinessLogic.Interfaces;
	using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
	using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
	using MIVITIX.LIS.Environment;

	[Area(typeof(LocaleEntry41))]
	internal partial class AccountManagementClientTransactionsView : ScannerForm
	{
		private const string EditButtonName = "barButtonIEdit";
		private const string MoreOptionsMenuName = "barMenuMoreOptions";
		private const string BillingTrailButtonName = "barButtonBillingTrail";
		private const string PaymentPostingButtonName = "barButtonIPaymentPosting";
		private const string CasesButtonName = "barButtonCases";
		private const string DocumentsButtonName = "barButtonDocuments";
		private const string VoidInvoiceButtonName = "barButtonItemVoidInvoice";
		private const string RebillButtonName = "barButtonItemRebill";
		private const string PerDiemButtonName = "barButtonIPerDiemTransactions";
		private const string TransactionSummaryButtonName = "barButtonTransactionSummary";
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code
		private DevExpress.XtraEditors.PanelControl topPanel;
		private DevExpress.XtraEditors.PanelControl bottomPanel;
		private DevExpress.XtraEditors.LabelControl clientLabel;
		private MaskedTextEditor clientValueEditor;
		private MaskedTextEditor clientValueEditor2;
		private DevExpress.XtraEditors.LabelControl accountLabel;
		private MaskedTextEditor accountValueEditor;
		private DevExpress.XtraEditors.LabelControl dateLabel;
		private MaskedTextEditor dateValueEditor;
		private DevExpress.XtraEditors.LabelControl typeLabel;
		private MaskedTextEditor typeValueEditor;
		private DevExpress.XtraEditors.LabelControl amountLabel;
		private MaskedTextEditor amountValueEditor;
		private DevExpress.XtraEditors.LabelControl balanceLabel;
		private MaskedTextEditor balanceValueEditor;
		private DevExpress.XtraEditors.LabelControl statusLabel;
		private MaskedTextEditor statusValueEditor;
		private DevExpress.XtraEditors.LabelControl referenceLabel;
		private MaskedTextEditor referenceValueEditor;
		private DevExpress.XtraEditors.MemoEdit notesMemo;
		private DevExpress.XtraEditors.LabelControl descriptionLabel;
		private MaskedTextEditor descriptionValueEditor;
		private DevExpress.XtraEditors.LabelControl quantityLabel;
		private MaskedTextEditor quantityValueEditor;
		private DevExpress.XtraEditors.LabelControl unitPriceLabel;
		private MaskedTextEditor unitPriceValueEditor;
		private DevExpress.XtraEditors.LabelControl taxLabel;
		private MaskedTextEditor taxValueEditor;
		private DevExpress.XtraEditors.LabelControl discountLabel;
		private DevExpress.XtraEditors.LabelControl totalLabel;
		private MaskedTextEditor totalValueEditor;
		private DevExpress.XtraEditors.LabelControl paidLabel;
		private MaskedTextEditor paidValueEditor;
		private DevExpress.XtraEditors.LabelControl dueLabel;
		private MaskedTextEditor dueValueEditor;
		private DevExpress.XtraEditors.LabelControl creditLabel;
		private MaskedTextEditor creditValueEditor;
		private DevExpress.XtraEditors.LabelControl notesLabel;
		private DevExpress.XtraEditors.SimpleButton saveButton;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.LabelControl footerLabel;
		private MaskedTextEditor footerValueEditor;
		private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridEditEntity;
		private DevExpress.XtraEditors.GroupControl detailsGroup;
		private DevExpress.XtraEditors.GroupControl summaryGroup;
		private DevExpress.XtraEditors.LabelControl summaryLabel;
		private MaskedTextEditor summaryValueEditor;
		private DevExpress.XtraEditors.LabelControl openedLabel;
		private MaskedTextEditor openedValueEditor;
		private DevExpress.XtraEditors.LabelControl closedLabel;
		private MaskedTextEditor closedValueEditor;
		private SearchLookUpControl transactionFilter;
		private DevExpress.XtraEditors.LabelControl referenceDateLabel;
		private DevExpress.XtraEditors.LabelControl periodLabel;
		private MaskedTextEditor periodValueEditor;
		private DevExpress.XtraEditors.LabelControl ownerLabel;
		private MaskedTextEditor ownerValueEditor;
		private DevExpress.XtraEditors.LabelControl ownerNameLabel;
		private MaskedTextEditor ownerNameValueEditor;
		#endregion

		public AccountManagementClientTransactionsView()
		{
			// Without a client the search is cleared before loading, and no account is loaded
			// until the user picks one.
			InitializeView(false);
		}

		public AccountManagementClientTransactionsView(int clientId)
		{
			// Passing true stops the search from being cleared, so the id set on the next line
			// survives. If LoadAsync has not finished by the time InitializeView returns, the id
			// is in place before the load ends and before LoadBalanceAsync calls OnAccountChanged
			// for it.
			InitializeView(true);
			transactionFilter.SelectedId = clientId;
		}

		private void InitializeView(bool hasClient = false)
		{
			// InitializeComponent must run first because the steps after it use gridEditEntity and
			// transactionFilter, which it creates.
			InitializeComponent();
			BindGridData();
			LoadBalanceAsync(hasClient);
			// When LoadAsync is still pending, LoadBalanceAsync has already returned here. The
			// validation reset and the clearing of account details therefore run before
			// OnAccountChanged is attached or called for a preset client, so they cannot wipe that
			// client's details.
			ResetValidationErrors();
			ClearAccountDetails();
		}

		private void BindGridData()
		{
			#region Editable Grid
			// LoadTransactionGrid becomes the grid's loader for
			// AccountManagementClientTransactionsDTO rows, and the returned binding is stored in
			// transactionsBinding.
			transactionsBinding = gridEditEntity.CreateGridBuilder<AccountManagementClientTransactionsDTO>(LoadTransactionGrid);
			// Selecting a grid row calls OnTransactionRowSelected.
			gridEditEntity.RowSelected += OnTransactionRowSelected;
			#endregion
		}

		/// <summary>
		/// Loads the clients into the client search. With a client about to be preset the
		/// selection is kept and its account is loaded once the list is ready; otherwise the
		/// search starts empty.
		/// </summary>
		private async void LoadBalanceAsync(bool hasClient)
		{
			// The whole client list is fetched synchronously through the provider service before
			// the first await, each time a view is built.
			var clients = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>().GetAll();
			// The lookup shows code, name and active-display columns, and the source key and value
			// member use the same resource string. The active-display column's delegate is created
			// on first use and stored in DelegateCache.SetClientNameValue by ??=, so later views
			// reuse the same delegate.
			transactionFilter.SetFormType(typeof(ClientEditForm)).BindList<ClientDTO>(lookup => lookup
				.SetSource(clients, null, ResourceStrings.GetString2(82514))
				.SetDisplayMember(ResourceStrings.GetString2(160931))
				.SetValueMember(ResourceStrings.GetString2(82514))
				.AddColumn(client => client.Code, null, null, null, null)
				.AddColumn(client => client.Name, null, null, null, null)
				.AddColumn(client => client.ActiveDisplay, DelegateCache.SetClientNameValue ??= DelegateCache.Instance.ConfigureClientNameColumn, null, null, null));
			// With hasClient true this step is skipped, so the id preset by the constructor is
			// kept.
			if (!hasClient)
				transactionFilter.Delete();
			await transactionFilter.LoadAsync();
			// The handler is attached after the load, so clearing the search above does not reload
			// anything.
			transactionFilter.ValueChanged += OnAccountChanged;
			// Setting the preset selection raises no ValueChanged because the handler is attached
			// only after loading, so this direct call loads the preset client's account exactly
			// once.
			if (hasClient)
				OnAccountChanged(transactionFilter, EventArgs.Empty);
		}
	}
}
