/*
 * A patient editing form that fills its option lists and editors, loads patient rows into a grid
 * and sets up a comment button with five patient comment fields. The constructor must run
 * InitializeComponent before anything else, because every later step touches designer-created
 * controls. Event wiring then drives the rest of the form. Grid selection changes switch two
 * groups of columns, and toolbar state changes regenerate the reference code. After the comment
 * button saves, the comment fields are gathered into a PatientDTO keyed by RowLimit.Value. The
 * medication and diagnosis buttons open views for that same RowLimit.Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Forms.MasterFiles.PatientForTesting;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.LIS.Environment;
using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        /// <summary>
        /// These three option lists are filled once in the constructor, and each starts with an
        /// empty string so that a blank choice is available ahead of the resource-provided entries.
        /// </summary>
        private readonly List<string> titleOptions;
        private readonly List<string> genderOptions;
        private readonly List<string> nationalityOptions;
        private ExpressOrderRequisitionForm expressOrderForm;
        private OrderRequisitionForm2 requisitionForm;
        private SelectPatientForm selectPatientForm;
        private int saveStage;
        private int? pendingClientId;
        private PatientDetails patientDetails;
        private bool isInitialized;
        private const string MoreOptionBarName = "barSubItemMoreOption";
        private const string MergePatientBarName = "barButtonItemMergePatient";
        private const string CasesBarName = "barButtonItemCases";
        private const string DocumentsBarName = "barButtonItemDocuments";
        private const string OrderButtonName = "btnOrder";
        private const string StandingOrderButtonName = "btnStandingOrder";
        private const string RequisitionButtonName = "btnRequisition";
        /// <summary>
        /// This is the backing delegate for the ClosingRequested event; its custom add and remove
        /// accessors combine subscribers into this field.
        /// </summary>
        private EventHandler<FormClosingEventArgs> closingRequestedHandler;
        private bool requireSecondaryClient;
        private bool isSuppressingCheckEvents;
        private const string BlockCommentText = "Block Patient Comment";
        private const string UnblockCommentText = "Unblock Patient Comment";
        private const string BlockedMessageText = "PATIENT BLOCKED.";
        private const string UnblockedMessageText = "PATIENT UNBLOCKED.";
        private bool isCommentFlagged;
        /// <summary>
        /// Designer-created controls follow; they stay null until InitializeComponent runs in the
        /// constructor.
        /// </summary>
        private IContainer components;
        private LabelControl firstCaption;
        private LabeledStatusBox secondStatusBox;
        private LabeledStatusBox firstStatusBox;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit patientNameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit addressEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit lastNameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit firstNameEdit;
        private LabeledStatusBox thirdStatusBox;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit middleNameEdit;
        private LabelControl separatorLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit suffixEdit;
        private LabelControl mobileLabel;
        private LabelControl phoneLabel;
        private ComboBoxEdit genderCombo;
        private LabelControl genderLabel;
        private ComboBoxEdit raceCombo;
        private LabelControl birthDateLabel;
        private LabelControl ageLabel;
        private ComboBoxEdit ethnicityCombo;
        private SearchLookUpControl clientLookup;
        private LabeledStatusBox statusBox;
        private SearchLookUpControl generateCodeButton;
        private LabelControl address2Label;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit streetEdit;
        private LabelControl streetLabel;
        private LabelControl zipLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit zipEdit;
        private CheckEdit allPhysiciansCheck;
        private SearchLookUpControl physicianLookup;
        private LabelControl physicianLabel;
        private LIS.Express.Controls.AddressControl.ExpressAddressControl addressControl;
        private CheckEdit printCheck;
        private LabelControl clientLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit phoneEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit faxEdit;
        private LabelControl faxLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit emailEdit;
        private LabelControl emailLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit cityEdit;
        private LabelControl cityLabel;
        private LabelControl stateLabel;
        private PanelControl topPanel;
        private PanelControl bottomPanel;
        private SimpleButton btnSaveComments;
        private SimpleButton btnCancel;
        private SimpleButton btnSave;
        private SimpleButton btnUpdate;
        private SearchLookUpControl referringLookup;
        private SearchLookUpControl guarantorLookup;
        private LIS.Express.Controls.Patient.ExpressBirthDateAge birthDateControl;
        private CheckEdit allowGrayedCheck;
        private LIS.Express.Controls.Patient.ExpressResponsibleParty.ResponsiblePartyControl responsiblePartyControl;
        private LabelControl commentLabel;
        private CommentButton commentService;
        private LIS.Express.Controls.Button.ExpressQuantityButton addQuantityButton;
        private LIS.Express.Controls.Button.ExpressQuantityButton diagnosisButton;
        private LabeledStatusBox fourthStatusBox;
        private LookUpEdit countyLookup;
        private LabelControl addressLabel;
        private ComboBoxEdit stateCombo;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit occupationEdit;
        private LabelControl occupationLabel;

        /// <summary>
        /// Initializes a new instance of the ExpressBindings class.
        /// </summary>
        public ExpressBindings()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExpressBindings class.
        /// </summary>
        /// <param name="patientEntityStatus"></param>
        public ExpressBindings(EntityStatus patientEntityStatus)
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ExpressBindings class.
        /// </summary>
        public ExpressBindings(Expression<Func<PatientDTO, bool>> filterExpression)
        {
            // Both entries after the blank come from ResourceStrings, so the visible captions
            // depend on the loaded resources.
            titleOptions = new List<string>()
            {
                string.Empty,
                ResourceStrings.GetString2(282612),
                ResourceStrings.GetString2(282621)
            };
            genderOptions = new List<string>()
            {
                string.Empty,
                ResourceStrings.GetString2(306270),
                ResourceStrings.GetString2(306299),
                ResourceStrings.GetString2(306310),
                ResourceStrings.GetString2(306361)
            };
            nationalityOptions = new List<string>()
            {
                string.Empty,
                ResourceStrings.GetString2(306372),
                ResourceStrings.GetString2(306389),
                ResourceStrings.GetString2(306404),
                ResourceStrings.GetString2(306417)
            };

            // The details object is created before InitializeComponent and LoadEntities, so it
            // already exists when the entity editor is configured.
            patientDetails = new PatientDetails();
            // ColumnSetup carries the caller's filter expression, which may be null, and this form
            // as owner; its ConfigureColumns method is handed to LoadEntities as the column
            // configuration callback.
            ColumnSetup columnSetup = new ColumnSetup();
            columnSetup.PatientFilter = filterExpression;
            columnSetup.Owner = this;

            // This call must come before LoadEntities and the control setup below; until it runs,
            // fields such as patientNameEdit and commentService are null and would throw
            // NullReferenceException.
            InitializeComponent();

            // The type arguments pair the PatientDTO rows with the PatientDetails editor and the
            // PatientGrid view; the callback is wrapped in an Action matching the EntityEditor2
            // signature.
            LoadEntities<PatientDTO, PatientDetails, PatientGrid>(
                new Action<EntityEditor2<PatientDTO, PatientDetails, PatientGrid>>(columnSetup.ConfigureColumns),
                null, false, true);

            // The selection handler is attached here, so UpdateRowActions reacts to every later
            // selection change in the grid.
            grid.SelectionChanged += new GridExportPanel.SelectionChangedHandler(UpdateRowActions);
            grid.IsRefreshSuppressed = true;

            patientNameEdit.Text = GenerateReferenceCode();

            ConfigureGenderEdit();
            FillEthnicityItems();
            ConfigureRaceEdit();
            ConfigureCivilStatusEdit();
            LoadGuarantorCountries();
            LoadPhysicians(null);
            LoadClients();
            LoadLanguages();

            // The comment button is configured as a tab comment with PatientInternalComment as its
            // internal comment type.
            commentService.WithTypeComment(TypeComment.TabComment);
            commentService.WithInternalComment<PatientInternalComment>(null);
            // Each of the five WithOrdering calls binds one Patient comment property to a caption
            // from resources, with an empty string as the last argument.
            commentService.WithOrdering<Patient>(patient => patient.RequisitionsComment, ResourceStrings.GetString2(109938), "");
            commentService.WithOrdering<Patient>(patient => patient.OrderEntryAlert, ResourceStrings.GetString2(282507), "");
            commentService.WithOrdering<Patient>(patient => patient.InvoicesComment, ResourceStrings.GetString2(306432), "");
            commentService.WithOrdering<Patient>(patient => patient.StatementsComment, ResourceStrings.GetString2(306465), "");
            commentService.WithOrdering<Patient>(patient => patient.OtherComment, ResourceStrings.GetString2(282544), "");

            // Activation and deactivation of the form show and hide controls through
            // OnShowControls and OnHideControls.
            Activated += new EventHandler(OnShowControls);
            Deactivate += new EventHandler(OnHideControls);
            // Before the comment button saves, LoadPatientInternalComments runs.
            commentService.BeforeSave += new CommentButton.BeforeSaveEventHandler(LoadPatientInternalComments);

            diagnosisButton.ButtonImage = global::LIS.Properties.Resources.Diagnosis_img32;
            addQuantityButton.ButtonImage = global::LIS.Properties.Resources.Medication;
            // Both quantity buttons forward their clicks to handlers that use RowLimit.Value as
            // the patient id.
            diagnosisButton._buttonClickedEvent +=
                new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(OnDiagnosisButtonClicked);
            addQuantityButton._buttonClickedEvent +=
                new LIS.Express.Controls.Button.ExpressQuantityButton.ButtonClickedEvent(OnMedicationButtonClicked);
            // The lambda adapts the StateChanged signature to OnGenerateReferenceCode by passing
            // the sender on and EventArgs.Empty as the arguments.
            toolbar.StateChanged += (sender, args) => OnGenerateReferenceCode(sender, EventArgs.Empty);
            toolbar.Saved += new StatusChangedHandler3(OnReferenceCodeEnable);
            // After the comment button saves, OnFormActivated runs, which calls
            // SavePatientComments.
            commentService.AfterSave += new CommentButton.AfterSaveEventHandler(OnFormActivated);
        }

        /// <summary>
        /// The explicit accessors store subscribers in closingRequestedHandler, so anything that
        /// raises the event must invoke that field.
        /// </summary>
        public event EventHandler<FormClosingEventArgs> ClosingRequested
        {
            add { closingRequestedHandler += value; }
            remove { closingRequestedHandler -= value; }
        }

        /// <summary>
        /// The first group of three columns gets true when at least one row is selected, and the
        /// second group gets true only for exactly one row. For example, selecting 3 rows passes
        /// true to the first group and false to the second, while selecting 0 rows passes false to
        /// both.
        /// </summary>
        private void UpdateRowActions(object sender, SelectedRowsEventArgs e)
        {
            int selectedRows = e.SelectedRows;
            bool singleSelected = selectedRows == 1;
            bool anySelected = selectedRows > 0;
            grid.ApplyColumnFilter(anySelected, new string[]
            {
                ResourceStrings.GetString2(304453),
                ResourceStrings.GetString2(304504),
                ResourceStrings.GetString2(304541)
            });
            grid.ApplyColumnFilter(singleSelected, new string[]
            {
                ResourceStrings.GetString2(304586),
                ResourceStrings.GetString2(147819),
                ResourceStrings.GetString2(304603)
            });
        }

        /// <summary>
        /// Despite its name, this handler is wired to the comment button's AfterSave event, not to
        /// form activation.
        /// </summary>
        private void OnFormActivated(object sender, EventArgs e)
        {
            SavePatientComments();
        }

        private void SavePatientComments()
        {
            // Only write permission leads into the body; any other Source value returns without
            // showing the splash or reading any field.
            if (Source == CommentPermissions.Write)
            {
                // The splash locks the parent form and is closed again at the end of this block.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

                var patientDto = new PatientDTO();

                // The DTO id comes from RowLimit.Value, the same value the medication and
                // diagnosis handlers use.
                patientDto.Id = RowLimit.Value;
                // Each of the five comment fields is read from the comment button by a
                // resource-provided field key, mirroring the five properties registered in the
                // constructor.
                patientDto.RequisitionsComment = commentService.GetFieldValue(ResourceStrings.GetString2(304687));
                patientDto.OrderEntryAlert = commentService.GetFieldValue(ResourceStrings.GetString2(281691));
                patientDto.StatementsComment = commentService.GetFieldValue(ResourceStrings.GetString2(304726));
                patientDto.InvoicesComment = commentService.GetFieldValue(ResourceStrings.GetString2(304761));
                patientDto.OtherComment = commentService.GetFieldValue(ResourceStrings.GetString2(281722));
                // Internal comments are attached to the DTO after the five text fields have been
                // set.
                EnsureInternalCommentsInitialized(patientDto);

                var repository = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();

                // This closes the splash opened at the top of the block.
                SplashHelper.CloseSplash(true);
            }
        }

        private void OnMedicationButtonClicked(object sender, EventArgs e)
        {
            // The current RowLimit.Value is passed as the patient id for the medication view.
            ShowMedications(RowLimit.Value);
        }

        private void OnDiagnosisButtonClicked(object sender, EventArgs e)
        {
            // The current RowLimit.Value is passed as the patient id for the diagnosis view.
            ShowDiagnosis(RowLimit.Value);
        }
    }
}
