/*
 * Shows invoices and their billing charges in two linked grids. The constructor shows a splash
 * while it builds both grids and binds the invoices passed in. It then starts loading charges for
 * every one of those invoices in batches. Finally it attaches a listener whose finished-job events
 * reload data for the job's id. Grid events then drive selection changes, filter changes, cell
 * validation and summary updates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing {

	/// <summary>
	/// Billing charges of the selected invoices
	/// </summary>
	[Area(typeof(LocaleEntry45))]
	internal partial class BillingChargeMenu : ScannerForm {
		/// <summary>
		/// Modifiers
		/// </summary>
		private List<ModifierDTO> modifiers;

		/// <summary>
		/// Invoices Grid
		/// </summary>

		/// <summary>
		/// Charges Grid
		/// </summary>

		private Func<InvoiceClientPatientDTO, bool> invoiceFilter;
		private Func<ChargeClientPatientDTO, bool> chargeFilter;

		/// <summary>
		/// Cancellation token source
		/// </summary>
		private CancellationTokenSource cancellation;

		/// <summary>
		/// pendingCount, loadTask and pendingCharges hold state for the batched charge load; the
		/// bag accepts adds from several threads without locking.
		/// </summary>
		private int pendingCount;
		private Task loadTask;
		private ConcurrentBag<ChargeClientPatientDTO> pendingCharges;

		private const string MinusOrderGridButton = "barButtonMinusOrderGrid";
		private const string EditGridOrderButton = "barButtoneditGridOrder";
		private const string EditPatientButton = "barButtonEditPatient";
		private const string MoreOptionsOrdersMenu = "barSubItemMoreOptionsOrders";
		private const string CasesButton = "barButtonCases";
		private const string DocumentsButton = "barButtonDocuments";
		private const string UpdatePhysiciansButton = "barButtonUpdatePhysicians";
		private const string UpdatePatientAddressButton = "barButtonUpdatePatientAddress";
		private const string NoChargesButton = "barButtonNoCharges";
		private const string AdditionalFeesButton = "barButtonadditionalFees";
		private const string TravelFeesButton = "barButtonTravelFees";
		private const string EditChargesMenu = "barSubItemEditCharges";
		private const string EditTestsButton = "barButtonItemEditTests";
		private const string EditAdditionalFeesButton = "barButtonItemEditAdditionalFees";
		private const string EditProceduresButton = "barButtonItemEditProcedures";
		private const string EditOrganismsButton = "barButtonItemEditOrganims";
		private const string EditSensitivityButton = "barButtonItemEditSensitivity";
		private const string RefreshBillingInfoButton = "barButtonRefreshBillingInfo";
		private const string PatientDiagnosisButton = "barButtonPatientDiagnosis";
		private const string OrderDiagnosisButton = "barButtonOrderDiagnosis";
		private const string CommentsButton = "barButtonItemComments";
		private const string RecalculateAutoModeButton = "barRecalculateButtonAutoMode";
		private const string MinusButton = "barButtonItemMinus";
		private const string EditButton = "barButtonItemEdit";
		private const string MoreOptionsButton = "barButtonMoreOptions";
		private const string WaiveChargeButton = "barButtonItemWaiveCharge";
		private const string CancelWaiveChargeButton = "barButtonItemCancelWaiveCharge";
		private const string PriceListButton = "barButtonItemPriceList";
		private const string BillingRuleAppliedButton = "barButtonBillingRuleApplied";
		private const string AddPerDiemButton = "barButtonAddPerDiem";

		private OrderFeedbackListener presenter;
		private bool isLoaded;
		private IContainer components;
		private PanelControl toolbarPanel;
		private PanelControl footerPanel;
		private LabelControl chargeTotalLabel;
		private ExpressGridEditEntity invoiceGrid;
		private SimpleButton applyButton;
		private LabelControl summaryLabel;
		private PanelControl chargePanel;
		private PanelControl edgePanel;
		private PanelControl actionPanel;
		private PanelControl detailPanel;
		private PanelControl mainGridPanel;
		private PanelControl contentPanel;
		private ProgressBarControl progressBar;
		private LabelControl messageLabel;
		private readonly BillingStatus AllStatuses = BillingStatus.All;

		/// <summary>
		/// Billing charges
		/// </summary>
		public BillingChargeMenu(IList<InvoiceClientPatientDTO> invoiceClientPatientDTOs) {
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(347991),
				false, true, ParentFormState.Locked);

			InitializeComponent();
			// A fresh token source and bag are created before any loading starts, so the batch
			// load has them ready to use.
			cancellation = new CancellationTokenSource();
			pendingCharges = new ConcurrentBag<ChargeClientPatientDTO>();
			BindGridColumns();
			BindChargeGrid();

			invoiceGrid.EnableSelectAll(false);
			invoiceSource.BindRows(invoiceClientPatientDTOs);

			// The ids come from the full list passed in, not from the grid's selection, so charges
			// are requested for every invoice shown.
			var invoiceIds = invoiceClientPatientDTOs.Select(dto => dto.Id).ToList();
			LoadChargesInBatches(invoiceIds);

			//Display the form
			SplashHelper.CloseSplash(true);

			// The listener is created and subscribed last. Any finished-job event it raises is
			// handled only after both grids are bound and the charge load has been started.
			presenter = new OrderFeedbackListener(this);
			presenter.JobFinished += HandlePresenterEvent;
		}

		private void HandlePresenterEvent(object sender, JobFinishedEventArgs e) {
			// The returned task is not awaited, so the event handler returns as soon as the reload
			// starts.
			ReloadChargeAsync(e.JobId);
		}

		private bool HasInvoiceFor(int invoiceId) {
			// Only rows currently selected in the invoice grid are searched. With no selection the
			// method returns false for any id.
			return invoiceSource.GetSelectedRows3().Any(dto => dto.Id == invoiceId);
		}

		private Task ReloadChargeAsync(int chargeId) {
			// The single id is wrapped in a one-element array so the multi-id reload path serves
			// one item too. For example, id 42 becomes [42].
			return ReloadInvoicesAsync(new int[] { chargeId });
		}

		/// <summary>
		/// Invoices grid
		/// </summary>
		private void BindGridColumns() {
			// ConfigureInvoiceGrid is passed as the setup callback, and the builder it returns is
			// kept in invoiceSource for later row binding.
			invoiceSource = invoiceGrid.CreateGridBuilder<InvoiceClientPatientDTO>(ConfigureInvoiceGrid);

			IList<EnumItem> missingTypes = EnumItem.GetEnumItems<MissingTypes>();
			// The filter choices for the invoice grid are the items of the MissingTypes enum.
			invoiceGrid.SetFilterItems(missingTypes, 0);

			invoiceGrid.RowSelected += InvoiceSelectionChanged;
			invoiceGrid.ValueChanged += MissingTypeChanged;
			invoiceGrid.DataChanged += OnInvoiceGridChanged;
		}

		/// <summary>
		/// Charges grid
		/// </summary>
		private void BindChargeGrid() {
			// ToList fixes the active modifiers as they are at form construction; later changes to
			// the source are not seen by this list.
			modifiers = GetActiveModifiers().ToList();
			chargeSource = chargeGrid.CreateGridBuilder<ChargeClientPatientDTO>(ConfigureChargeGrid);

			// Every value of ChargesFilters, in declaration order, is wrapped in an EnumItem to
			// form the charge grid's filter choices.
			List<EnumItem> chargesFilters = Enum.GetValues(typeof(ChargesFilters)).Cast<ChargesFilters>().Select(filter => new EnumItem(filter)).ToList();
			chargeGrid.SetFilterItems(chargesFilters, 0);

			chargeGrid.RowSelected += OnRowSelectionChanged;
			chargeGrid.ValueChanged += ChargesFilterChanged;
			chargeGrid.ValidationCells += ValidateAmountCell;
			chargeGrid.Reload += OnChargeGridReload;
		}

		private void ValidateAmountCell(object sender, BaseContainerValidateEditorEventArgs e) {
			// This applies only when the focused column's field name equals the resource string.
			// Edits in other columns keep whatever validity the grid already set.
			if ((sender as GridView).FocusedColumn.FieldName == ResourceStrings.GetString2(283215)) {
				// A zero amount is forced valid. Nonzero amounts are left to the grid's own
				// result. The unboxing cast requires e.Value to be a boxed decimal, and a null
				// value throws.
				if ((decimal)e.Value == decimal.Zero) {
					e.Valid = true;
				}
			}
		}

		private void DrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
			// Only indicator cells of data rows are handled. DevExpress uses negative row handles
			// for group and other special rows, so those are skipped.
			if (!e.Info.IsRowIndicator || e.RowHandle < 0) return;
			(sender as GridView).EnsureRowLoaded(e.RowHandle, arguments => e.Info.ImageIndex = -1);
		}

		private void OnInvoiceGridChanged(object sender, EventArgs e) {
			// Any data change in the invoice grid refreshes the summary label, and the grid is
			// passed along as the sender.
			UpdateSummaryLabel(sender);
		}
	}
}
