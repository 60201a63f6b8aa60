/*
 * Implements the order requisition entry screen, a scanner-aware form where a user picks a client,
 * patient, physician and tests for an order. The constructor builds the designer controls, wires
 * every handler and then applies defaults, which leaves the editors and most tab pages disabled
 * until SetPagesEnabled(true) is called. The header raises alert-status events that show or hide
 * the order and payer alert buttons and labels. Lookups for tests, label groups and reference lab
 * tests run on the thread pool through DelegateCache, and the history loaders start without being
 * awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using LIS.Express.Controls.ExpressBackWithHistory;
using LIS.Express.Controls.ExpressOrderRequisitionDocuments;
using LIS.Express.Controls.ExpressOrderRequisitionHeader;
using LIS.Express.Controls.ExpressPatientFinder;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Express.Controls.Order;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using LIS.Express.Controls.ExpressAdditionalCopies;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    [Area(typeof(ResourceEntry45))]
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost
    {
        private int patientId;
        private int clientId;
        private int? orderId;
        private int? requisitionId;
        private int? linkedRequisitionId;
        private bool isDirty;
        private string currentOrderNumber;
        private bool isBusy;
        private int loadCount;
        private int reactivationRuleApplied;
        private Form owner;
        private bool isInitialized;
        private List<TestOrderRequisitionDTO> requisitionTests;
        private Task loadTask;
        private OrderBillingPanel billingControl;
        private ChargePreviewControl invoicePreview;
        private OrderFeesControl additionalOptionsTab;
        private OrderCommentsControl caseRequisitionLoader;
        private MedicalNecessityTab copiesTab;
        private AdditionalOptionsTabControl dataSource;
        private AdditionalCopiesControl printerComponent;
        private ExpressOrderRequisitionDocuments documentsControl;
        private CaseOrderRequisitionControl barcodeReader;
        private ExpressOrderRequisitionTabPatientHistory patientHistoryTab;
        private bool updated;

        private System.ComponentModel.IContainer components;
        private SeparatorControl separator;
        private SimpleButton addOrderButton;
        private SimpleButton alternateButton;
        private SimpleButton previewButton;
        private ExpressOrderRequisitionHeader requisitionHeader;
        private XtraTabControl tabControl;
        private XtraTabPage mainTabPage;
        private XtraTabPage commentsTabPage;
        private XtraTabPage documentsTabPage;
        private XtraTabPage billingTabPage;
        private XtraTabPage medicalNecessityTabPage;
        private XtraTabPage patientHistoryTabPage;
        private XtraTabPage optionsTabPage;
        private XtraTabPage copiesTabPage;
        private ExpressPatientFinder patientFinder;
        private ComboBoxEdit clinicalInfoCombo;
        private ComboBoxEdit priorityCombo;
        private LabelControl priorityLabel;
        private LabelControl clinicalInfoLabel;
        private DateTimeSelector firstTimestamp;
        private LabelControl receivedDateLabel;
        private DateTimeSelector collectionDateValue;
        private DateTimeSelector orderDateValue;
        private LabelControl collectionDateLabel;
        private LabelControl orderDateLabel;
        private TestTreeControl orderModel;
        private TestPickerControl orderPanel;
        private ExpressBackWithHistory backWithHistory;
        private LookupSelectorControl physicianSelection;
        private XtraTabControl secondaryTabs;
        private XtraTabPage billingOptions;
        private XtraTabPage invoiceOptions;
        private XtraTabPage feesOptions;
        private SimpleButton orderAlertButton;
        private SimpleButton payerAlertButton;
        private LabelControl orderAlertLabel;
        private LabelControl payerAlertLabel;
        private XtraTabPage caseTabPage;

        /// <summary>
        /// 60000 milliseconds is one minute.
        /// </summary>
        private readonly int LoadTimeoutMs = 60000;
        /// <summary>
        /// Starts at Default; an instance that never changes it keeps that value.
        /// </summary>
        private LIS.Express.Forms.Orders.Enums.OrderEditSource editSource = LIS.Express.Forms.Orders.Enums.OrderEditSource.Default;
        /// <summary>
        /// Created at declaration so code can enumerate the label groups before any have been
        /// fetched.
        /// </summary>
        private List<LabelTestGroup> labelTestGroups = new List<LabelTestGroup>();

        public OrderRequisitionForm2()
        {
            // InitializeComponent must come first, because WireEvents and the defaults use the
            // control fields that the designer code assigns.
            InitializeComponent();
            InitializeForm();
        }

        private void InitializeForm()
        {
            // Handlers are attached before the defaults run, so they are already in place while
            // the defaults change the editors and combos.
            WireEvents();
            ConfigureDefaults();
        }

        private void ConfigureDefaults()
        {
            SetCaptionDefault(ResourceStrings.GetString2(277378));
            // Starts with the editors and the secondary tab pages disabled; this same method
            // re-enables them later.
            SetPagesEnabled(false);
            ResetOrderDefaults();
            ConfigureHeader();
        }

        private void ConfigureHeader()
        {
            //clear the header
            requisitionHeader.SetHeaderType(
                type: LIS.Express.Controls.ExpressOrderRequisitionHeader.HeaderType.Order);
            // The header type is set before ClearAll, so the header is cleared in order mode.
            requisitionHeader.ClearAll();

            //disable backWithHistory
            backWithHistory.Enabled = false;
            // Patient history in the finder is switched off together with back navigation.
            patientFinder.PatientHistoryEnabled = false;
            // This subscription and the two button handlers below are attached here, not in
            // WireEvents. The method must run only once, or each click would open the alert once
            // per subscription.
            this.requisitionHeader.OrderAlertStatusChanged += OnAlertStatusChanged;

            this.orderAlertButton.Click += OnOrderAlertClicked;
            this.payerAlertButton.Click += OnPayerAlertClicked;
        }

        private void OnPayerAlertClicked(object sender, EventArgs e)
        {
            this.requisitionHeader.ShowPayerAlert();
        }

        private void OnOrderAlertClicked(object sender, EventArgs e)
        {
            this.requisitionHeader.ShowOrderAlert();
        }

        private void OnAlertStatusChanged(object sender, EventArgs e)
        {
            // Each button and its label follow the same header flag. For example, HasOrderAlert
            // true and HasPayerAlert false shows only the order alert button and label.
            this.orderAlertButton.Visible = this.requisitionHeader.HasOrderAlert;
            this.payerAlertButton.Visible = this.requisitionHeader.HasPayerAlert;

            this.orderAlertLabel.Visible = this.requisitionHeader.HasOrderAlert;
            this.payerAlertLabel.Visible = this.requisitionHeader.HasPayerAlert;
        }

        private void ResetOrderDefaults()
        {
            // Collection and received dates start empty and the order date starts at the current
            // time; all three show the time part.
            collectionDateValue.SetValue(null);
            firstTimestamp.SetValue(null);
            orderDateValue.SetValue(DateTime.Now);
            collectionDateValue.TimeVisible = true;
            firstTimestamp.TimeVisible = true;
            orderDateValue.TimeVisible = true;
            physicianSelection.RequiredMarkVisible = false;

            // Items are appended without clearing first, so this method expects empty combos, as
            // they are during construction.
            LoadOrderPriorities();
            LoadClinicalInfo();
            LoadPhysicians();
            // Defaults are set after the combos are filled: priority Routine and clinical info
            // Unspecified.
            priorityCombo.EditValue = OrderPriority.Routine;
            clinicalInfoCombo.EditValue = MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo.Unspecified;

            // Replaced with a new empty list, so later code never finds it null.
            requisitionTests = new List<TestOrderRequisitionDTO>();
        }

        private void LoadPhysicians()
        {
            // The fluent calls set the caption, the filter builder type, the entity-to-DTO lookup
            // query and the grid name query. InitializeBindings runs only after all of them.
            physicianSelection
                .WithCaption(ResourceStrings.GetString2(150042))
                .WithElementType(typeof(ContactFilterBuilder))
                .ConfigureLookup<Physician, PhysicianDTO>(DelegateCache.Instance.BuildPhysicianQuery)
                .ConfigureGrid<PhysicianDTO>(DelegateCache.Instance.BuildPhysicianNameQuery);
            physicianSelection.InitializeBindings();
        }

        private void LoadOrderPriorities()
        {
            // Upper casing makes typed text match the upper-case item captions added below.
            priorityCombo.Properties.CharacterCasing =
                               System.Windows.Forms.CharacterCasing.Upper;

            // Every OrderPriority value except AM becomes an item, in enum order.
            foreach (MIVITIX.Core.Shared.Enums.OrderPriority orderPriority in System.Enum.GetValues(typeof(MIVITIX.Core.Shared.Enums.OrderPriority)))
            {
                //Prevent error because the service only accept routine, stat and asap
                if (orderPriority != OrderPriority.AM)
                {
                    int index = this.priorityCombo.Properties.Items.Add(new ComboBoxItem(orderPriority.ValueToString(upperCase: true)));
                }
            }
        }

        private void LoadClinicalInfo()
        {
            // Upper casing here matches the upper-case clinical info captions.
            clinicalInfoCombo.Properties.CharacterCasing =
                               System.Windows.Forms.CharacterCasing.Upper;

            // No value is skipped here, so Unspecified, the default set in ResetOrderDefaults, is
            // always among the items.
            foreach (MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo clinicalInfo in System.Enum.GetValues(typeof(MIVITIX.Core.Shared.Enums.ReferenceLab.ClinicalInfo)))
            {
                int index = this.clinicalInfoCombo.Properties.Items.Add(new ComboBoxItem(clinicalInfo.ValueToString(upperCase: true)));
            }
        }

        private void WireEvents()
        {
            this.Shown += OnRequisitionShown;
            this.FormClosing += ConfirmFormClosing;
            previewButton.Click += OnCancelClicked;
            // The two buttons call different methods: the add button runs SaveSubmitAndConfirm and
            // the alternate button runs SaveSubmitAndRefresh.
            addOrderButton.Click += (s, e) => SaveSubmitAndConfirm();
            alternateButton.Click += (s, e) => SaveSubmitAndRefresh();
            // The header event passes the header and an id, and only the id is forwarded to
            // SelectClient.
            requisitionHeader.ClientChanged += (header, id) => SelectClient(id);
            requisitionHeader.PrimaryPhysicianChanged += AutoSelectPhysician;
            requisitionHeader.BillingStatusClicked += RefreshTree;
            // Each history selection starts LoadOrderAsync with the selected id and true.
            backWithHistory.ItemSelected += async id => await LoadOrderAsync(id, true);
            patientFinder.ItemSelected += ApplyPatient;
            // Every page change calls goToTabPage, including changes made in code.
            tabControl.SelectedPageChanged += (s, e) => goToTabPage();
            orderPanel.BlankRequisitionRequested += (s, e) => ShowBlankRequisitionTestPicker();
            orderModel.Cleared += ShowBillingTab;
            orderModel.RowIndexChanged += SelectTestById;
            orderModel.TestsAdded += (s, tests) => UpdateTreeView(tests);
            // The flags are combined with bitwise OR, so the form subscribes to both barcode and
            // plug-and-play scanner events.
            SubscriptionScannerEvents = SubscriptionEvent.Barcode | SubscriptionEvent.PnP;
        }

        private void StartLoadingOrders()
        {
            // The task is not awaited or stored, so exceptions thrown inside LoadOrderHistoryAsync
            // are not seen here, and the caller keeps going before the history has loaded.
            Task task = Task.Run(LoadOrderHistoryAsync);
        }

        private void StartLoadingTests()
        {
            // The task is not awaited, so whatever follows the call runs before
            // LoadPatientHistoryAsync completes.
            Task task = Task.Run(LoadPatientHistoryAsync);
        }

        private void SetSpecimens(ICollection<OrderSpecimenDTO> specimens)
        {
            // A null collection leaves the checked records as they were. An empty collection
            // passes on and calls SetCheckedRecords with an empty list.
            if (specimens == null)
            {
                return;
            }

            // Each specimen DTO is converted by CreateSpecimenInfo, and the input order is kept.
            List<SpecimenTypeLine> specimenLines = specimens.Select(specimen => DelegateCache.Instance.CreateSpecimenInfo(specimen)).ToList();
            orderModel.SetCheckedRecords(specimenLines);
        }

        private void SetPagesEnabled(bool enabled)
        {
            // The editors and seven tab pages switch together. The main and case pages are not
            // changed here.
            SetEditorsEnabled(enabled);
            commentsTabPage.PageEnabled = enabled;
            documentsTabPage.PageEnabled = enabled;
            billingTabPage.PageEnabled = enabled;
            medicalNecessityTabPage.PageEnabled = enabled;
            patientHistoryTabPage.PageEnabled = enabled;
            optionsTabPage.PageEnabled = enabled;
            copiesTabPage.PageEnabled = enabled;
            // Visibility of invoice options ignores the enabled argument and is set again from the
            // anonymous-user flag on every call.
            invoiceOptions.PageVisible = UserAuthenticator.IsAnonymousUser;
        }

        private Task RefreshDataAsync()
        {
            // Returns the LoadTestDataAsync task directly without awaiting it, so its exceptions
            // appear to whoever awaits this task.
            return LoadTestDataAsync();
        }

        private Task<List<TestOrderRequisitionDTO>> GetTestsAsync()
        {
            // These three helpers run their DelegateCache queries on the thread pool so the UI
            // thread is not blocked. An await in a UI handler resumes on the UI thread, where
            // controls can be updated.
            return Task.Run(() => DelegateCache.Instance.GetActiveRequisitionTests());
        }

        private Task<List<LabelTestGroup>> GetLabelTestGroupsAsync()
        {
            return Task.Run(() => DelegateCache.Instance.GetActiveLabelTestGroups());
        }

        private Task<List<TestReferenceLabDTO>> GetReferenceLabTestsAsync()
        {
            return Task.Run(() => DelegateCache.Instance.GetTestReferenceLabs());
        }
    }
}
