/*
 * Shows insurance invoices in one grid and the charge insurance rules of the selected invoices in
 * a second grid, inside a form derived from ScannerForm. The parameterless constructor builds the
 * shared state first: it wires both grids, loads modifiers synchronously, starts ExecuteAsync with
 * the form's cancellation token and hooks the Closing handler. The two other constructors chain to
 * it and then bind rows. The int constructor loads one invoice and switches the form into Update
 * mode. The patient-id constructor caps the ids, resolves their orders, binds the matching
 * invoices and queues the charge load. All loads block the UI thread through Task.Run(...).Result
 * or Wait.
 */
using LIS.Express.Forms.Billing.Enums;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry46))]
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        private IList<ModifierDTO> modifiers;
        /// <summary>
        /// Built in InitializeInvoiceGrid from invoiceGrid, and the constructors bind their loaded
        /// invoices through it, so it must exist before any BindRows call.
        /// </summary>
        private IGridPresenter<InvoiceInsuranceDTO> invoiceInsurances;
        /// <summary>
        /// Built in InitializeChargeGrid and bound to chargeGrid, like invoiceInsurances is bound
        /// to invoiceGrid.
        /// </summary>
        private IGridPresenter<ChargeInsuranceDTO> chargeInsuranceRules;

        private Func<InvoiceInsuranceDTO, bool> invoiceFilter;
        private Func<ChargeInsuranceDTO, bool> chargeFilter;

        /// <summary>
        /// Holds the mode this form is running in.
        /// </summary>
        private readonly InvoiceFormStatus formStatus;
        private readonly AnimatedGifImageHelper loaderGif;
        /// <summary>
        /// Combines seven BillingStatus values with bitwise OR, so the enum is used as a flags set;
        /// any status not named here is outside this mask.
        /// </summary>
        private readonly BillingStatus defaultBillingStatus = BillingStatus.Missing |
                                                         BillingStatus.Incomplete | BillingStatus.Partial |
                                                         BillingStatus.Sent | BillingStatus.Conditioned | BillingStatus.Hold | BillingStatus.Repeated;
        private Image currentFrame;
        /// <summary>
        /// Public and initialized inline, and separate from the private chargeIds field below,
        /// which the parameterless constructor sets to its own new list.
        /// </summary>
        public IList<int> ChargeIds = new List<int>();
        public bool ShouldAutoSelect = true;
        private List<int> pendingIds;
        private bool isBusy;
        private LockManager billingState;
        /// <summary>
        /// Created once in the parameterless constructor, and its token is handed to ExecuteAsync
        /// there.
        /// </summary>
        private CancellationTokenSource cancellation;
        /// <summary>
        /// Stays null unless the int constructor is used, which stores the id it loaded.
        /// </summary>
        private int? invoiceId;
        private List<int> chargeIds;
        /// <summary>
        /// Holds five captions taken from FormResources, in a fixed order.
        /// </summary>
        private readonly string[] columnCaptions = new string[] { FormResources.barButtonItemEdit,
                                                                         FormResources.barButtonMoreOptions,
                                                                         FormResources.barButtonItemPriceList,
                                                                         FormResources.barButtonBillingRuleApplied,
                                                                         FormResources.barButtonItemDxRules};

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl invoicePanel;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity chargeGrid;
        private DevExpress.XtraEditors.PanelControl chargePanel;
        private DevExpress.XtraEditors.SimpleButton actionButton;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraEditors.SimpleButton applyButton;
        private DevExpress.XtraEditors.LabelControl filterLabel;
        private System.Windows.Forms.Timer refreshTimer;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity invoiceGrid;
        private DevExpress.XtraEditors.PanelControl filterLabelPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraEditors.PanelControl chargesPanel;
        private DevExpress.XtraEditors.PanelControl readOnlyGridPanel;
        private DevExpress.XtraEditors.PanelControl contentPanel;

        private DevExpress.XtraEditors.TextEdit txtClaimNumber;
        #region Constants

        private const string MinusOrderGridButtonName = "barButtonMinusOrderGrid";
        private const string EditOrderGridButtonName = "barButtoneditGridOrder";
        private const string EditPatientButtonName = "barButtonEditPatient";
        private const string MoreOptionsOrdersSubItemName = "barSubItemMoreOptionsOrders";
        private const string CasesButtonName = "barButtonCases";
        private const string DocumentsButtonName = "barButtonDocuments";
        private const string UpdatePhysiciansButtonName = "barButtonUpdatePhysicians";
        private const string UpdatePatientAddressButtonName = "barButtonUpdatePatientAddress";


        private const string NoChargesButtonName = "barButtonNoCharges";
        private const string AdditionalFeesButtonName = "barButtonadditionalFees";
        private const string TravelFeesButtonName = "barButtonTravelFees";
        private const string EditChargesSubItemName = "barSubItemEditCharges";
        private const string EditTestsButtonName = "barButtonItemEditTests";
        private const string EditAdditionalFeesButtonName = "barButtonItemEditAdditionalFees";
        private const string EditProceduresButtonName = "barButtonItemEditProcedures";
        private const string EditOrganismsButtonName = "barButtonItemEditOrganims";
        private const string EditSensitivityButtonName = "barButtonItemEditSensitivity";
        private const string RefreshBillingInfoButtonName = "barButtonRefreshBillingInfo";
        private const string PatientDiagnosisButtonName = "barButtonPatientDiagnosis";
        private const string OrderDiagnosisButtonName = "barButtonOrderDiagnosis";
        private const string PatientDiagnosisToOrderButtonName = "barButtonPatientDiagnosisToOrder";
        private const string CommentsButtonName = "barButtonItemComments";
        private const string RejectionReportButtonName = "barButtonRejectionReport";
        private const string ManualModeButtonName = "barButtonManualMode";
        private const string AutoModeButtonName = "barButtonAutoMode";
        private const string MinusItemButtonName = "barButtonItemMinus";
        private const string EditItemButtonName = "barButtonItemEdit";
        private const string MoreOptionsButtonName = "barButtonMoreOptions";
        private const string WaiveChargeButtonName = "barButtonItemWaiveCharge";
        private const string PriceListButtonName = "barButtonItemPriceList";
        private const string BillingRuleAppliedButtonName = "barButtonBillingRuleApplied";
        private const string DxRulesButtonName = "barButtonItemDxRules";
        private const string OrderingPhysicianButtonName = "barButtonOrderingPhysician";
        private const string CloseButtonText = "Close";
        private const string MissingInformationNotice = "Please note that information will update after missing information on the first grid has been added";

        #endregion
        /// <summary>
        /// Limits the patient-id constructor to this many ids; for example, 1250 ids keep the first
        /// 1000 and report 250 as dropped.
        /// </summary>
        private const int MaxElementCount = 1000;

        /// <summary>
        /// Initializes a new instance of the <see cref="InsuranceInvoiceForm"/> class.
        /// </summary>
        public InsuranceInvoiceForm()
        {
            // Creates the designer controls, which the lines below use at once, so it has to run
            // first.
            InitializeComponent();
            invoiceGrid.ShowBottomBorder = true;
            chargeGrid.ShowBottomBorder = true;
            // State objects are created before the grids are wired, so event handlers fired during
            // setup find them non-null.
            billingState = new LockManager();
            cancellation = new CancellationTokenSource();
            chargeIds = new List<int>();
            loaderGif = new AnimatedGifImageHelper(LIS.Properties.Resources.ajax_loader);
            pendingIds = new List<int>();

            // Both grids are wired here, before the chained constructors bind rows into their
            // presenters.
            InitializeInvoiceGrid();
            InitializeChargeGrid();
            // Returns only after LoadModifiers has finished, because StartInitialization waits on
            // its task; the returned task is kept in a local and not used.
            var tskRptLoadInfo = StartInitialization();
            // Started without awaiting, so it runs alongside the constructor until the token is
            // cancelled.
            ExecuteAsync(cancellation.Token);
            Closing += OnFormClosing;
            // Both grids start with nothing selected and no charges shown; the other constructors
            // repeat these two calls after binding their own rows.
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InsuranceInvoiceForm"/> class.
        /// </summary>
        /// <param name="invoiceId">The invoice id.</param>
        public InsuranceInvoiceForm(int invoiceId)
            : this()
        {
            this.invoiceId = invoiceId;
            // The service is created per load and disposed when the using block ends.
            using (var invoiceInsService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                // Blocks the UI thread until the invoice list is materialized.
                var invoices = Task.Run(() => invoiceInsService.GetInvoiceByID(invoiceId).ToList()).Result;
                invoiceInsurances.BindRows(invoices);
                invoiceGrid.UnSelectAllRow();
                // formStatus is readonly, yet it can be set here because this is still a
                // constructor; the chained parameterless constructor leaves it at its default
                // value.
                formStatus = InvoiceFormStatus.Update;
                // Must run after formStatus is set, since it only acts in Update mode.
                ApplyFormStatus();
            }
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        public InsuranceInvoiceForm(IEnumerable<int> patientIDs, bool hideRefreshButton = false)
            : this()
        {
            // Keeps the parent locked behind a splash for the whole blocking load; every path
            // below closes it.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            // Materializes the ids once, so Count and Take do not enumerate the source again.
            var patientIdList = Enumerable.ToList(patientIDs);
            if (patientIdList.Count > MaxElementCount)
            {
                var acceptedItems = MaxElementCount;
                var count = patientIdList.Count - acceptedItems;

                // Formats the restriction message with the number of dropped ids, not the number
                // kept.
                MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.ElementAmountRestriction1000, count), ReviewStage.Approved,
                    MessageBoxButtons.OK, "", this, Array.Empty<object>());

                // The truncated list replaces patientIDs, so only the first 1000 ids reach
                // GetOrdersByIds.
                patientIDs = patientIdList.Take(acceptedItems).ToList();
            }
            // Task.Run(...).Result blocks the UI thread until the lookup finishes, so the splash
            // shown above stays up for the whole load. Only the orders this form could lock
            // (GetOrdersByIds) are loaded; ReleaseOrders gives them back.
            var orderIds = Task.Run(() => GetOrdersByIds(patientIDs)).Result;
            // With no orders the splash closes and the constructor returns, leaving the empty
            // grids that the parameterless constructor set up.
            if (!orderIds.Any())
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            // Turns off select-all on the invoice grid for this load.
            invoiceGrid.EnableSelectAll(false);

            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>())
            {
                var invoices = Task.Run(() => service.GetInvoicesByOrderIds(orderIds).ToList()).Result;
                // Hides the action button when the caller asks for it; otherwise it is shown.
                actionButton.Visible = !hideRefreshButton;

                // The splash closes before binding, so it is already gone when the grid events
                // run.
                SplashHelper.CloseSplash(true);
                invoiceInsurances.BindRows(invoices);
                QueueChargeLoad();
                // Uses equality and not a flag test, so an invoice whose status is Missing
                // combined with another flag is not passed on.
                ProcessSelectedInvoices(invoices.Where(i => i.BillingStatus == BillingStatus.Missing).ToList());
            }
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
        }

        /// <summary>
        /// Does nothing in any mode other than Update, where it hides the action button and enables
        /// the apply button with the apply-rules caption.
        /// </summary>
        private void ApplyFormStatus()
        {
            if (formStatus == InvoiceFormStatus.Update)
            {
                actionButton.Visible = false;
                applyButton.Text = FormResources.barButtonItemApplyRulesCaption;
                applyButton.Enabled = true;
            }
        }

        private void InitializeInvoiceGrid()
        {
            // The presenter's columns come from the ConfigureInvoiceInsuranceGrid callback given
            // to the builder.
            invoiceInsurances = invoiceGrid.CreateGridBuilder<InvoiceInsuranceDTO>(ConfigureInvoiceInsuranceGrid);
            var missingTypes = EnumItem.GetEnumItems<MissingTypes>();
            // The filter items are the MissingTypes enum values; changing the filter raises
            // ValueChanged, which is handled by OnMissingTypeChanged.
            invoiceGrid.SetFilterItems(missingTypes, 0);
            invoiceGrid.RowSelected += OnRowSelected;
            invoiceGrid.ValueChanged += OnMissingTypeChanged;
            invoiceGrid.DataChanged += OnDataChanged;
        }

        private void InitializeChargeGrid()
        {
            chargeInsuranceRules = chargeGrid.CreateGridBuilder<ChargeInsuranceDTO>(ConfigureChargeInsuranceGrid);
            var chargeFilters = EnumItem.GetEnumItems<ChargesFilters>();
            chargeGrid.SetFilterItems(chargeFilters, 0);
            // Charge-grid selection and filter changes go to their own handlers, separate from the
            // invoice grid's handlers.
            chargeGrid.RowSelected += OnRowSelected2;
            chargeGrid.ValueChanged += OnChargesFilterChanged;
            // A reload request from the charge grid reloads the selected invoices' charges.
            chargeGrid.Reload += (sender, e) => RefreshAsync();
        }

        /// <summary>
        /// Loads the modifiers and waits for them.
        /// </summary>
        /// <returns></returns>
        public Task StartInitialization()
        {
            // Runs LoadModifiers on a pool thread, then Wait blocks the caller until it ends, so
            // the returned task is always already complete; an exception from LoadModifiers comes
            // back as an AggregateException from Wait.
            var t = Task.Run(() =>
            {
                LoadModifiers();
            });
            t.Wait();
            return t;
        }
    }
}
