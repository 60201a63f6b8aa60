namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTab;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Zebra.Scanners.Enums;
    using LIS.Express.Controls.Order;
    using LIS.Express.Controls.ExpressAdditionalCopies;
    using ReferenceLab = MIVITIX.Core.Shared.Enums.ReferenceLab;

    /// <summary>
    /// The express order requisition form
    /// </summary>
    [Area(typeof(ResourceEntry34))]
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Indicates whether the form is busy
        /// </summary>
        private bool isBusy;

        /// <summary>
        /// The requisition id
        /// </summary>
        private int? requisitionId;

        /// <summary>
        /// The current order number
        /// </summary>
        private string currentOrderNumber;

        /// <summary>
        /// Patient id
        /// </summary>
        private int patientId;

        /// <summary>
        /// The client id
        /// </summary>
        private int clientId;

        /// <summary>
        /// Indicates whether inactive tests raise an alert
        /// </summary>
        private bool alertOnInactiveTests;

        /// <summary>
        /// Indicates whether a save is running
        /// </summary>
        private bool isSaving;

        /// <summary>
        /// Tests order requisitions
        /// </summary>
        private List<TestOrderRequisitionDTO> activeRequisitions;

        /// <summary>
        /// The load task
        /// </summary>
        private Task loadTask;

        private OrderBillingPanel billingControl;

        private OrderFeesControl labelSection;

        private OrderCommentsControl orderingSection;

        private MedicalNecessityTab clientService;

        private AdditionalOptionsTabControl billingSection;

        private AdditionalCopiesControl attachmentSection;

        private LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments documentsView;

        private CaseOrderRequisitionControl documentsSection;

        private ExpressOrderRequisitionTabPatientHistory patientHistoryTab;

        /// <summary>
        /// Indicates whether the form is read only
        /// </summary>
        private bool isReadOnly;

        private System.ComponentModel.IContainer components;
        private SeparatorControl separatorLine;
        private SimpleButton saveButton;
        private SimpleButton cancelButton;
        private LIS.Express.Controls.ExpressOrderRequisitionHeader.ExpressOrderRequisitionHeader requisitionHeader;
        private XtraTabControl mainTabControl;
        private XtraTabPage generalTab;
        private XtraTabPage testsTab;
        private XtraTabPage specimensTab;
        private XtraTabPage diagnosisTab;
        private XtraTabPage insuranceTab;
        private XtraTabPage documentsTab;
        private XtraTabPage billingTab;
        private XtraTabPage labelsTab;
        private LIS.Express.Controls.ExpressPatientFinder.ExpressPatientFinder patientFinder;
        private LabelControl priorityLabel;
        private ComboBoxEdit priorityComboBox;
        private ComboBoxEdit clinicalInfoComboBox;
        private LabelControl clinicalInfoLabel;
        private DateTimeSelector busyState;
        private LabelControl statusLabel;
        private TestPickerControl requisitionGrid;
        private TestTreeControl testsTree;
        private LIS.Express.Controls.ExpressBackWithHistory.ExpressBackWithHistory backWithHistory;
        private SimpleButton closeButton;
        private LookupSelectorControl physicianList;
        private CheckEdit urgentCheckBox;
        private XtraTabControl detailTabControl;
        private XtraTabPage historyTab;
        private XtraTabPage alertsTab;
        private LabelControl payerAlertLabel;
        private LabelControl orderAlertLabel;
        private SimpleButton payerAlertButton;
        private SimpleButton orderAlertButton;
        private XtraTabPage resultsTab;

        /// <summary>
        /// The Order status text
        /// </summary>
        private readonly string formTitle = ResourceStrings.GetString2(259951);

        /// <summary>
        /// The Payment status text
        /// </summary>
        private readonly string subtitleText = ResourceStrings.GetString2(261466);

        /// <summary>
        /// The Needs Attention Color
        /// </summary>
        private readonly Color alertColor = Color.FromArgb(190, 8, 8);

        /// <summary>
        /// The restart interval in milliseconds
        /// </summary>
        private readonly int restartIntervalMs = 60000;

        /// <summary>
        /// The label test groups
        /// </summary>
        private List<LabelTestGroup> labelTestGroups = new List<LabelTestGroup>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressOrderRequisitionForm"/> class.
        /// </summary>
        public ExpressOrderRequisitionForm()
        {
            this.InitializeComponent();

            this.InitializeComponentState();
        }

        /// <summary>
        /// Wires the events and applies the defaults
        /// </summary>
        private void InitializeComponentState()
        {
            this.WireEvents();
            this.ApplyDefaults();
            this.WireAlertEvents();
        }

        /// <summary>
        /// Setup entry point of the Form
        /// </summary>
        private void ApplyDefaults()
        {
            // The list starts empty here, so code reading activeRequisitions after construction
            // never sees null.
            this.activeRequisitions = new List<TestOrderRequisitionDTO>();
            // All detail tabs and controls stay disabled until a patient is chosen; SetPatient
            // re-enables them with true.
            this.SetTabsEnabled(false);
            this.requisitionHeader.BillingStatusVisibility(false);
            this.requisitionHeader.SetHeaderType(LIS.Express.Controls.ExpressOrderRequisitionHeader.HeaderType.Requisition);
            this.Text = this.formTitle;
            this.saveButton.Visible = true;
            this.closeButton.Visible = false;
            this.busyState.TimeVisible = true;
            // The selector starts at midnight of the current day, because DateTime.Today has no
            // time part, even though the time portion is made visible on the line above.
            this.busyState.Value = DateTime.Today;
            this.physicianList.RequiredMarkVisible = false;
            this.patientFinder.PatientHistoryEnabled = false;
            this.backWithHistory.Enabled = false;
            // The header is drawn in the alert color from the start, before any client or patient
            // is set.
            this.requisitionHeader.ChangeStyle(this.alertColor);
            // The physician selector must be configured before the header is cleared and the combo
            // boxes are filled, so its bindings exist before other controls raise change events.
            this.LoadPhysicians();
            this.requisitionHeader.ClearAll();
            this.PopulatePriorityItems();
            this.PopulateClinicalInfoItems();
            // Hiding the text editor means only list items can be picked; no free text can be
            // typed.
            this.priorityComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.clinicalInfoComboBox.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            // The default priority is Routine. NotSpecified is never offered in the list, so it
            // never becomes the initial choice.
            this.priorityComboBox.EditValue = OrderPriority.Routine;
            // Every ClinicalInfo value is listed, including Unknown, which is used as the default
            // here.
            this.clinicalInfoComboBox.EditValue = ReferenceLab.ClinicalInfo.Unknown;
        }

        /// <summary>
        /// Assign alert events
        /// </summary>
        private void WireAlertEvents()
        {
            this.requisitionHeader.OrderAlertStatusChanged += this.OnOrderAlertStatusChanged;
            this.orderAlertButton.Click += this.OnOrderAlertClick;
            this.payerAlertButton.Click += this.OnPayerAlertClick;
        }

        /// <summary>
        /// Payer alerts button click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnPayerAlertClick(object sender, EventArgs e)
        {
            this.requisitionHeader.ShowPayerAlert();
        }

        /// <summary>
        /// Order alerts button click
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnOrderAlertClick(object sender, EventArgs e)
        {
            this.requisitionHeader.ShowOrderAlert();
        }

        /// <summary>
        /// Updates the alert controls when the alert status changes
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnOrderAlertStatusChanged(object sender, EventArgs e)
        {
            // Each button and its label show together and hide together. Both follow the header's
            // current flag each time its status changes.
            this.orderAlertButton.Visible = this.requisitionHeader.HasOrderAlert;
            this.payerAlertButton.Visible = this.requisitionHeader.HasPayerAlert;
            this.orderAlertLabel.Visible = this.requisitionHeader.HasOrderAlert;
            this.payerAlertLabel.Visible = this.requisitionHeader.HasPayerAlert;
        }

        /// <summary>
        /// Configures the physician selector
        /// </summary>
        private void LoadPhysicians()
        {
            LookupSelectorControl selector = this.physicianList.WithCaption(ResourceStrings.GetString2(150042)).WithElementType(typeof(ContactFilterBuilder));
            // The lookup queries Physician entities and shows PhysicianDTO rows ordered by name.
            // InitializeBindings runs after both configuration steps.
            selector.ConfigureLookup<Physician, PhysicianDTO>(DelegateCache.Instance.ConfigurePhysicianQuery).ConfigureGrid<PhysicianDTO>(DelegateCache.Instance.OrderPhysiciansByName);
            this.physicianList.InitializeBindings();
        }

        /// <summary>
        /// Loads priority types in the combo box
        /// </summary>
        private void PopulatePriorityItems()
        {
            // Upper casing is set before the items are added, so all listed text is shown in upper
            // case.
            this.priorityComboBox.Properties.CharacterCasing = CharacterCasing.Upper;

            // Load list
            foreach (OrderPriority status in Enum.GetValues(typeof(OrderPriority)))
            {
                // NotSpecified is filtered out, so the user can only choose a concrete priority.
                if (status != OrderPriority.NotSpecified)
                {
                    this.priorityComboBox.Properties.Items.Add(new ComboBoxItem(status.ValueToString(true)));
                }
            }
        }

        /// <summary>
        /// Loads the reference lab clinical info in the combo box
        /// </summary>
        private void PopulateClinicalInfoItems()
        {
            this.clinicalInfoComboBox.Properties.CharacterCasing = CharacterCasing.Upper;

            // Load list
            foreach (ReferenceLab.ClinicalInfo status in Enum.GetValues(typeof(ReferenceLab.ClinicalInfo)))
            {
                // Unlike priority, no ClinicalInfo value is excluded. The returned index is not
                // used.
                var i = this.clinicalInfoComboBox.Properties.Items.Add(new ComboBoxItem(status.ValueToString(true)));
            }
        }

        /// <summary>
        /// Assigns event handlers
        /// </summary>
        private void WireEvents()
        {
            // Save and close share one handler, and the header, finder, tab and tree events are
            // mapped to handlers named for other actions. Check the handler bodies before assuming
            // what an event triggers.
            this.Shown += this.OnFormActivated;
            this.FormClosing += this.OnFormClosing;
            this.saveButton.Click += this.OnLoadAsync;
            this.cancelButton.Click += this.OnResetClicked;
            this.closeButton.Click += this.OnLoadAsync;
            this.requisitionHeader.ClientChanged += (header, id) => this.LoadClientTests(id);
            this.requisitionHeader.PrimaryPhysicianChanged += this.AutoSelectOrderingPhysician;
            this.backWithHistory.ItemSelected += this.OpenRequisitionInNewWindow;
            this.patientFinder.ItemSelected += this.LoadPatient;
            this.mainTabControl.SelectedPageChanged += (s, e) => this.RefreshCurrentTab();
            this.requisitionGrid.BlankRequisitionRequested += (s, e) => this.ShowBlankRequisitionTestPicker();
            this.testsTree.Cleared += this.ShowTestsTab;
            this.testsTree.RowIndexChanged += this.SelectTest;
            this.testsTree.TestsAdded += (s, tests) => this.NotifySpecimensChanged(tests);
            // Only scanner events of the Alert kind are subscribed for this form.
            this.SubscriptionScannerEvents = SubscriptionEvent.Barcode;
        }

        /// <summary>
        /// The form closing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled only when a confirmation dialog is shown and the user answers
            // anything other than Yes. When DialogResult is OK, neither prompt appears and the
            // form always closes.
            bool cancel = false;
            // The busy check comes first. When the form is busy, the unsaved-data prompt is never
            // shown, even if the header holds info, so the user gets at most one question per
            // close attempt.
            if (this.isBusy && this.DialogResult != DialogResult.OK)
            {
                cancel = NotificationDialogs.ShowNotification(ItemStyle.Movable, DialogResult.Yes, this) != DialogResult.Yes;
            }
            else
            {
                // This prompt appears only when the form is not busy and the header reports
                // entered data. With an empty header and no busy work, the form closes without
                // asking.
                if (this.requisitionHeader.HasInfo() && this.DialogResult != DialogResult.OK)
                {
                    cancel = NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) != DialogResult.Yes;
                }
            }

            if (!cancel)
            {
                return;
            }

            // Setting Cancel keeps the form open. The early return above leaves e.Cancel at
            // whatever value it arrived with.
            e.Cancel = true;
        }

        /// <summary>
        /// Loads the requisition in the background
        /// </summary>
        private void RunInBackground()
        {
            // The task is started and not awaited or stored, so exceptions from
            // LoadDataAsync are not observed here and the caller cannot wait for
            // completion.
            Task task = Task.Run(() => this.LoadDataAsync());
        }

        /// <summary>
        /// Saves the requisition in the background
        /// </summary>
        private void RunSecondaryInBackground()
        {
            // As with the load, the save task is fire-and-forget. Nothing here waits for it or
            // checks its result.
            Task task = Task.Run(() => this.SaveRequisitionAsync());
        }

        /// <summary>
        /// Sets the specimens on the tests tree
        /// </summary>
        /// <param name="specimens">The specimens.</param>
        private void SetSpecimens(ICollection<RequisitionSpecimenDTO> specimens)
        {
            // A null collection leaves the tree's current checked records untouched. An empty
            // collection passes through and sets an empty list.
            if (specimens == null)
            {
                return;
            }

            // Each specimen DTO maps to exactly one tree line, so the line count equals the
            // specimen count.
            List<SpecimenTypeLine> lines = specimens.Select<RequisitionSpecimenDTO, SpecimenTypeLine>(DelegateCache.Instance.ToSpecimenLine).ToList();
            this.testsTree.SetCheckedRecords(lines);
        }

        /// <summary>
        /// Looks up the patient status
        /// </summary>
        /// <param name="patientId">The patient id.</param>
        /// <returns>The status task</returns>
        private Task<Stage> RunTestLookupAsync(int patientId)
        {
            // The status lookup runs on a thread-pool thread; the caller must await the task
            // before reading the Stage.
            Task<Stage> task = Task.Run<Stage>(new PatientStatusContext { PatientId = patientId }.GetPatientStatus);
            return task;
        }

        /// <summary>
        /// Sets the selected patient
        /// </summary>
        /// <param name="patientId">The patient id.</param>
        private void SetPatient(int patientId)
        {
            // The caption is reset to the same resource string used as the default form title.
            this.SetCaptionDefault(ResourceStrings.GetString2(259951));
            this.patientId = patientId;
            // Once a patient is set the finder is hidden, and the header, tabs and Save button
            // take over.
            this.patientFinder.Visible = false;
            this.requisitionHeader.SetPatientId(patientId);
            this.requisitionHeader.BillingStatusVisibility(false);
            // Passing true re-enables controls and tabs that ApplyDefaults disabled. The general
            // tab is not touched by this method.
            this.SetTabsEnabled(true);
            this.requisitionGrid.Select();
            this.saveButton.Enabled = true;
        }

        /// <summary>
        /// Enables or disables the tabs
        /// </summary>
        /// <param name="enabled">Whether the tabs are enabled.</param>
        private void SetTabsEnabled(bool enabled)
        {
            // Unlike SetReducedTabsEnabled, this method also toggles the form controls and the
            // documents, billing and labels tabs, but never the general tab.
            this.SetControlsEnabled(enabled);
            this.testsTab.PageEnabled = enabled;
            this.specimensTab.PageEnabled = enabled;
            this.diagnosisTab.PageEnabled = enabled;
            this.insuranceTab.PageEnabled = enabled;
            this.documentsTab.PageEnabled = enabled;
            this.billingTab.PageEnabled = enabled;
            this.labelsTab.PageEnabled = enabled;
        }

        /// <summary>
        /// Enables or disables the first tabs
        /// </summary>
        /// <param name="enabled">Whether the tabs are enabled.</param>
        private void SetReducedTabsEnabled(bool enabled)
        {
            // This method covers only the first five tabs, including the general tab, and leaves
            // the documents, billing and labels tabs and the form controls as they are.
            this.generalTab.PageEnabled = enabled;
            this.testsTab.PageEnabled = enabled;
            this.specimensTab.PageEnabled = enabled;
            this.diagnosisTab.PageEnabled = enabled;
            this.insuranceTab.PageEnabled = enabled;
        }
    }
}
