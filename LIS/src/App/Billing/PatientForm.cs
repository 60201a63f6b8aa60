/*
 * A patient list grid with an edit panel for one patient, built entirely in the constructor. The
 * constructor fills the title, race and ethnicity choices, wraps the optional predicate in a
 * search state and loads the grid from the patient service query through two shared cached
 * delegates. It then fills the lookup editors, registers the patient comment fields on the comment
 * button and subscribes the form to grid, activation, button and command bar events. SetFormTitle
 * builds the window caption from a permission value and the block-patient checkbox. The Closing
 * event keeps its own handler list, separate from the base form's.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.ViewModels.InternalComments;

namespace App.Billing
{
    [Area(typeof(LocaleEntry17))]
    internal partial class PatientForm : GridForm
    {
        #region Private

        /// <summary>
        /// Choice lists built in the constructor before InitializeComponent runs. Each starts with
        /// an empty string ahead of its localized entries: two for titles, thirteen for race and
        /// four for ethnicity.
        /// </summary>
        private readonly List<string> titleOptions;
        private readonly List<string> raceOptions;
        private readonly List<string> ethnicityOptions;

        private int cachedId;
        private int? pendingRoomId;

        private bool isLoading;
        private IBasicOperationService<SexualOrientationDTO> sexualOrientationService;
        private IBasicOperationService<GenderIdentityDTO> genderIdentityService;
        #endregion

        #region Constant

        /// <summary>
        /// Names of command bar items and buttons, kept as strings so the items can be found by
        /// name.
        /// </summary>
        private const String MoreOptionSubItem = "barSubItemMoreOption";
        private const String MergePatientButton = "barButtonItemMergePatient";
        private const String CasesButton = "barButtonItemCases";
        private const String DocumentsButton = "barButtonItemDocuments";
        private const String OrderButton = "btnOrder";
        private const String StandingOrderButton = "btnStandingOrder";
        private const String RequisitionButton = "btnRequisition";

        #endregion

        #region Events

        /// <summary>
        /// Holds every handler attached through the Closing event below. It is only written by the
        /// compare-and-swap loops in the accessors.
        /// </summary>
        private System.EventHandler<System.Windows.Forms.FormClosingEventArgs> closingHandler;
        /// <summary>
        /// Declared with new, so it hides the inherited Closing. Code subscribing through a
        /// PatientForm reference adds handlers to closingHandler, not to the base form's event.
        /// </summary>
        public new event System.EventHandler<System.Windows.Forms.FormClosingEventArgs> Closing
        {
            add
            {
                System.EventHandler<System.Windows.Forms.FormClosingEventArgs> current;
                System.EventHandler<System.Windows.Forms.FormClosingEventArgs> handler2;
                current = this.closingHandler;
                // Lock-free add. Delegates are immutable, so Combine builds a new list from the
                // snapshot, and CompareExchange stores it only if the field still holds that
                // snapshot. For example, if another thread adds handler B after handler A was
                // read, the exchange returns the newer list, and the loop retries by combining
                // onto it, so B is not lost.
                do
                {
                    handler2 = current;
                    System.EventHandler<System.Windows.Forms.FormClosingEventArgs> handler3 = (System.EventHandler<System.Windows.Forms.FormClosingEventArgs>)Delegate.Combine(handler2, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.closingHandler, handler3, handler2);
                }
                while ((object)current != handler2);
            }
            remove
            {
                System.EventHandler<System.Windows.Forms.FormClosingEventArgs> current;
                System.EventHandler<System.Windows.Forms.FormClosingEventArgs> handler2;
                current = this.closingHandler;
                // Same retry loop as add. Delegate.Remove returns the list unchanged when the
                // handler is absent, and returns null once the last handler is removed.
                do
                {
                    handler2 = current;
                    System.EventHandler<System.Windows.Forms.FormClosingEventArgs> handler3 = (System.EventHandler<System.Windows.Forms.FormClosingEventArgs>)Delegate.Remove(handler2, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.closingHandler, handler3, handler2);
                }
                while ((object)current != handler2);
            }
        }

        #endregion

        #region Fields

        private bool guarantorRequired = false;
        private bool isInitialized = false;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private LabelControl titleLabel;
        private LabeledStatusBox primaryNameField;
        private LabeledStatusBox secondaryNameField;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit titleEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit forenameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit lastNameEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit firstNameEdit;
        private LabeledStatusBox dateOfBirthField;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit initialsEdit;
        private LabelControl mobileLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit emailEdit;
        private LabelControl emailLabel;
        private LabelControl genderLabel;
        private ComboBoxEdit genderCombo;
        private LabelControl ethnicityLabel;
        private ComboBoxEdit ethnicityCombo;
        private LabelControl raceLabel;
        private LabelControl sexLabel;
        private ComboBoxEdit raceCombo;
        private SearchLookUpControl clientContext;
        private LabeledStatusBox postcodeField;
        private SearchLookUpControl guarantorLookup;
        private LabelControl addressLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit addressEdit;
        private LabelControl numberingLabel;
        private LabelControl homePhoneLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit homePhoneEdit;
        private CheckEdit allPhysiciansCheck;
        private SearchLookUpControl invoiceAddressField;
        private LabelControl invoiceLabel;
        private LabelControl workPhoneLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit phoneEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit faxEdit;
        private LabelControl faxLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit alternateEmailEdit;
        private LabelControl alternateEmailLabel;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit mobileEdit;
        private LabelControl notesLabel;
        private LabelControl footerLabel;
        private PanelControl topPanel;
        private PanelControl bottomPanel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private SimpleButton applyButton;
        private SearchLookUpControl insuranceLookup;
        private SearchLookUpControl addressSearchField;
        private LIS.Express.Controls.Patient.ExpressBirthDateAge birthDateAge;
        private CheckEdit blockPatientCheck;
        private LabelControl blockPatientLabel;
        private ExpressQuantityButton medicationButton;
        private ExpressQuantityButton diagnosesButton;
        private LabeledStatusBox diagnosisField;
        private LookUpEdit clientLookup;
        private LabelControl referrerLabel;
        private ComboBoxEdit languageCombo;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit occupationEdit;
        private LabelControl websiteLabel;
        private SearchLookUpControl commentsField;
        private SearchLookUpControl alertsField;
        private LabelControl statusLabel;
        private LabelControl commentsLabel;
        private CommentButton busyIndicator;

        #endregion

        /// <summary>
        /// Inicia una nueva instancia de <see cref="PatientForm" />.
        /// </summary>
        public PatientForm() : this(null)
        {
        }

        /// <summary>
        /// Inicia una nueva instancia de <see cref="PatientForm" />.
        /// </summary>
        /// <param name="showFilterRow">Muestra la fila de filtro de la grilla</param>
        public PatientForm(bool showFilterRow) : this(null)
        {
            // Chains to the predicate constructor with null, so the grid shows every patient the
            // service returns. The filter row flag is applied only after the whole setup has run.
            this.reportGrid.ShowFilterRow = showFilterRow;
        }

        /// <summary>
        /// Inicia una nueva instancia de <see cref="PatientForm" />.
        /// </summary>
        public PatientForm(EntityStatus status) : this(null)
        {

        }

        /// <summary>
        /// Inicia una nueva instancia de <see cref="PatientForm" />.
        /// </summary>
        /// <param name="predicate">Filtra los estudios seleccionados usando las expresiones proporcionadas.</param>
        public PatientForm(System.Linq.Expressions.Expression<Func<Patient, Boolean>> predicate)
        {
            // These lists are filled before InitializeComponent and before the editor setup calls
            // further down that can read them.
            titleOptions = new List<string>()
            {
                "",
                ResourceStrings.GetString2(282612),
                ResourceStrings.GetString2(282621)
            };

            raceOptions = new List<String>()
            {
                "",
                ResourceStrings.GetString2(321788),
                ResourceStrings.GetString2(321815),
                ResourceStrings.GetString2(306299),
                ResourceStrings.GetString2(306310),
                ResourceStrings.GetString2(321846),
                ResourceStrings.GetString2(306361),
                ResourceStrings.GetString2(321877),
                ResourceStrings.GetString2(321900),
                ResourceStrings.GetString2(321945),
                ResourceStrings.GetString2(321966),
                ResourceStrings.GetString2(322001),
                ResourceStrings.GetString2(322052),
                ResourceStrings.GetString2(322089),
            };

            ethnicityOptions = new List<String>()
            {
                "",
                ResourceStrings.GetString2(306372),
                ResourceStrings.GetString2(306389),
                ResourceStrings.GetString2(306404),
                ResourceStrings.GetString2(306417)
            };

            // The predicate passed in becomes the patient filter of the search state, with this
            // form as its owner. The mapping scope then carries that state into the grid mappings.
            PatientSearchState searchState = new PatientSearchState();
            searchState.PatientFilter = predicate;
            searchState.Owner = this;
            MappingScope mappingScope = new MappingScope();
            mappingScope.SearchState = searchState;

            InitializeComponent();

            // Lazy shared cache: on first use the projection delegate is taken from
            // DelegateCache.Instance and stored, and later forms reuse the stored delegate.
            // PatientFilterQuery below follows the same pattern.
            mappingScope.ProjectPatientDto = DelegateCache.PatientToDtoQuery
                ?? (DelegateCache.PatientToDtoQuery = DelegateCache.Instance.ProjectToDto);

            // The grid's base query comes from a PatientService created through the globally
            // configured provider service.
            var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>();
            mappingScope.PatientQuery = patientService.GetAllEntities();

            // The grid is loaded with the cached selection delegate and the scope's
            // BuildPatientMappings, so the predicate in the search state reaches every query the
            // grid runs.
            this.LoadGrid<Patient, PatientDTO>(
                DelegateCache.PatientFilterQuery ?? (DelegateCache.PatientFilterQuery = DelegateCache.Instance.SelectPatients),
                mappingScope.BuildPatientMappings,
                null,
                false,
                true);

            #region Event

            // The handler is attached before SuppressEvents is set to true, so it stays subscribed
            // while the grid's event raising is turned off.
            this.reportGrid.PrintRequested += OnRowSelectionChanged;
            this.reportGrid.SuppressEvents = true;

            #endregion

            // The report is refreshed after the grid is configured but before the lookup editors
            // below are filled.
            this.RefreshReport();

            // The title editor starts out with a freshly generated code rather than empty text.
            this.titleEdit.Text = GenerateRandomCode();

            // Lookup sources are filled one after another in this order. Each call is synchronous
            // except as the existing comment notes.
            this.ConfigureGenderEditor();
            this.LoadEthnicityItems();
            this.ConfigureRaceEditor();
            this.ConfigureCivilStatusEditor();
            this.CountryServiceGetAll();
            // The synchronous physician load with no id runs before the remaining lookups load.
            this.LoadPhysicians(default(int?));
            this.LanguageServiceGetAll();
            this.ClientServiceGetAll();
            this.GenderIdentitiesGetAll();
            this.SexualOrientationsGetAll();

            // The upper bound is captured once, when the form is built. If the form stays open, a
            // later moment than construction time still cannot be picked as a birth date.
            this.birthDateAge.MaxDate = DateTime.Now;

            #region Comments

            // The comment button is set up for tab comments on the patient internal comment
            // location. It then gets five Patient text properties, each with a localized caption
            // and an empty trailing argument.
            this.busyIndicator.WithTypeComment(TypeComment.TabComment);
            this.busyIndicator.WithLocation<PatientInternalCommentDTO, PatientInternalCommentGridDTO>(LocationType.orpatiIns);
            this.busyIndicator.WithOrdering<Patient>(m => m.RequisitionsComment, ResourceStrings.GetString2(109938), "");
            this.busyIndicator.WithOrdering<Patient>(m => m.OrderEntryAlert, ResourceStrings.GetString2(282507), "");
            this.busyIndicator.WithOrdering<Patient>(m => m.InvoicesComment, ResourceStrings.GetString2(306432), "");
            this.busyIndicator.WithOrdering<Patient>(m => m.StatementsComment, ResourceStrings.GetString2(306465), "");
            this.busyIndicator.WithOrdering<Patient>(m => m.OtherComment, ResourceStrings.GetString2(282544), "");
            // The comments are loaded before the comment dialog opens and saved after it closes
            // with OK.
            this.busyIndicator.BeforeSave += (sender, args) => _ = LoadCommentsAsync();
            this.busyIndicator.AfterSave += (sender, args) => SaveCommentsAsync();

            #endregion


            // Selection handling is switched on and off as the window gains and loses focus.
            this.Activated += OnSelectionEnabled;
            this.Deactivate += OnSelectionDisabled;


            this.diagnosesButton.ButtonImage = LIS.Properties.Resources.Diagnosis_img32;
            this.medicationButton.ButtonImage = LIS.Properties.Resources.Medication;

            // The diagnoses button click goes to OnSelectedPhysicianChanged, and the medication
            // button click goes to OnSelectedClientChanged.
            this.diagnosesButton._buttonClickedEvent += OnSelectedPhysicianChanged;
            this.medicationButton._buttonClickedEvent += OnSelectedClientChanged;

            // Four command bar events are routed to the form's code-request, reset, code-reset and
            // mode handlers.
            this.commandBar.PartialStarted += OnNewCodeRequested;
            this.commandBar.ResetClicked += OnFormReset;
            this.commandBar.PartialCancelRequested += OnCodeReset;
            this.commandBar.ModeChanged += OnModeChanged;

            // The guarantor lookup is left with a single button.
            this.guarantorLookup.RemoveSecondButton();
        }

        #region Métodos

        /// <summary>
        /// Builds the caption from the base patient form title plus a localized suffix chosen by
        /// the permission value. For example, Delete gives the base title followed by its Delete
        /// suffix.
        /// </summary>
        private void SetFormTitle(CommentPermissions patientTitleType)
        {
            string title = LIS.Properties.Resources.PatientFormTitle;
            // Any permission other than Read, Delete or Write falls through and keeps the plain
            // base title with no suffix.
            switch (patientTitleType)
            {
                case CommentPermissions.Read:
                    title = LIS.Properties.Resources.PatientFormTitle + ResourceStrings.GetString2(321047);
                    break;
                case CommentPermissions.Delete:
                    title = LIS.Properties.Resources.PatientFormTitle + ResourceStrings.GetString2(321060);
                    break;
                case CommentPermissions.Write:
                    // For Write, the block-patient title replaces the base title only while the
                    // checkbox is checked at call time. Toggling the checkbox later leaves the
                    // caption as it is until this method runs again.
                    title = (blockPatientCheck.Checked ? LIS.Properties.Resources.PatientFormTitle_BlockPatient : LIS.Properties.Resources.PatientFormTitle) + ResourceStrings.GetString2(321079);
                    break;
            }

            this.Text = title;
        }

        #endregion
    }
}
