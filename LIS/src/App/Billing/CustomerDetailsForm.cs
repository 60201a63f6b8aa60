/*
 * Runs a form that lists reference laboratories in a grid and edits the chosen one in a set of
 * text, address, comment and count controls. ShowLaboratory copies an entity into the controls,
 * and ApplyLaboratory copies the controls back. ClearFields resets the controls, and
 * ValidateFields flags missing values. The logo state is held in hasLogoFile and logoFile and
 * shared between ShowLaboratory, ApplyLaboratory and ClearFields. SelectContacts edits a
 * laboratory's contact links through the service that the form creates in its constructor and
 * disposes in Dispose.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry20))]
    internal partial class CustomerDetailsForm : GridForm
    {
        /// <summary>
        /// The service is created in the constructor and disposed with the form; SelectContacts
        /// uses it to read and replace the contact links of the row identified by SelectedId.
        /// </summary>
        private readonly ReferenceLabService labService;

        /// <summary>
        /// This flag decides whether ApplyLaboratory writes LogoFileName and LogoContent;
        /// ShowLaboratory and ClearFields both set it back to false.
        /// </summary>
        private bool hasLogoFile;
        /// <summary>
        /// Set from the stored LogoFileName in ShowLaboratory, or null when there is none;
        /// ApplyLaboratory reads its FullName only while hasLogoFile is true.
        /// </summary>
        private FileInfo logoFile;

        private IContainer components;
        private AdvancedTextEdit codeEdit;
        private LabeledStatusBox noteEditor;
        private ExpressQuantityButton contactsButton;
        private LabelControl codeLabel;
        private MemoEdit descriptionMemo;
        private LabelControl nameLabel;
        private AdvancedTextEdit nameEdit;
        private LabeledStatusBox secondaryNoteEditor;
        private AdvancedTextEdit medicareProviderEdit;
        private CommentButton commentControl;
        private AdvancedTextEdit medicaidSubmitterEdit;
        private LabelControl medicaidProviderLabel;
        private AdvancedTextEdit medicaidProviderEdit;
        private LabelControl medicareSubmitterLabel;
        private AdvancedTextEdit medicareSubmitterEdit;
        private LabelControl cliaLabel;
        private LabelControl npiLabel;
        private AdvancedTextEdit npiEdit;
        private LabelControl otherProvidersLabel;
        private AdvancedTextEdit cliaEdit;
        private AdvancedTextEdit otherProvidersEdit;
        private LabelControl federalIdLabel;
        private AdvancedTextEdit federalIdEdit;
        private LabelControl phoneLabel;
        private AdvancedTextEdit faxEdit;
        private LabelControl emailLabel;
        private AdvancedTextEdit emailEdit;
        private AdvancedTextEdit phoneEdit;
        private LabelControl faxLabel;
        private LabelControl addressLabel;
        private ExpressAddressControl addressControl;
        private ExpressQuantityButton pathologistCountButton;
        private ExpressQuantityButton labDirectorsButton;
        private SimpleButton attachLogoButton;
        private SimpleButton clearButton;
        private SimpleButton browseButton;
        private MaskedTextEditor logoFileLabel;
        private LabelControl logoCaptionLabel;
        private SimpleButton closeButton;

        public CustomerDetailsForm()
        {
            // This must run before InitializeData and the visibility lines, because those lines
            // use commentControl and attachLogoButton, which stay null until this call creates
            // them.
            InitializeComponent();
            labService = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<ReferenceLabService>();
            InitializeData();

            // Both controls are shown only when UserAuthenticator.IsAnonymousUser is true and are
            // hidden in every other case.
            attachLogoButton.Visible = UserAuthenticator.IsAnonymousUser;
            commentControl.Visible = UserAuthenticator.IsAnonymousUser;
        }

        protected override void Dispose(bool disposing)
        {
            // The service and the container are released only on the disposing path; the other
            // path goes straight to the base class.
            if (disposing)
            {
                labService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeData()
        {
            // The scope carries this form as owner and the DTO projection delegate, and its
            // Laboratories list is filled before scope.BuildBindings is handed to LoadGrid.
            var scope = new ColumnBinderScope
            {
                Owner = this,
                ProjectToDto = DelegateCache.Instance.MapToReferenceLabDtos
            };
            // Task.Run does the lookup on a thread-pool thread, and .Result blocks the constructor
            // until the lookup ends; an exception thrown by the lookup surfaces here wrapped in an
            // AggregateException.
            scope.Laboratories = Task.Run(() => scope.GetAllReferenceLabs()).Result;

            LoadGrid<ReferenceLaboratory, ReferenceLabDTO>(DelegateCache.Instance.PassThroughLabs, scope.BuildBindings, null, false, true);

            // These handlers keep editing turned on only while this form is the active window.
            Activated += EnableEditing;
            Deactivate += DisableEditing;
            // The comment control gets its BeforeSave handler, then its comment type, then its
            // AfterSave handler.
            commentControl.BeforeSave += LoadComments;
            commentControl.WithTypeComment(TypeComment.Comment);
            commentControl.AfterSave += EditComments;
        }

        /// <summary>
        /// Copies each field into its control. The address is filled from its separate id fields,
        /// and each relation button shows a collection count; for example, a laboratory with 3
        /// contacts shows 3 on contactsButton.
        /// </summary>
        private void ShowLaboratory(ReferenceLaboratory laboratory)
        {
            codeEdit.Text = laboratory.Code;
            nameEdit.Text = laboratory.Name;
            medicareProviderEdit.Text = laboratory.MedicareProvider;
            medicareSubmitterEdit.Text = laboratory.MedicareSubmitter;
            medicaidProviderEdit.Text = laboratory.MedicaidProvider;
            medicaidSubmitterEdit.Text = laboratory.MedicaidSubmitter;
            cliaEdit.Text = laboratory.CLIA;
            npiEdit.Text = laboratory.NPI;
            otherProvidersEdit.Text = laboratory.OtherProviders;
            descriptionMemo.Text = laboratory.Description;
            phoneEdit.Text = laboratory.Phone;
            faxEdit.Text = laboratory.Fax;
            emailEdit.Text = laboratory.Email;
            federalIdEdit.Text = laboratory.FederalId;

            addressControl.Fill(laboratory.Address, laboratory.ZipCodeExtra,
                laboratory.ZipCodeId, laboratory.CityId,
                laboratory.StateId, laboratory.CountryId);

            commentControl.AddComment(laboratory.Comment);
            commentControl.RefreshBadge();
            // Contacts, Physicians and LabDirectorPhysicians are read through Count, so each must
            // be non-null or a NullReferenceException is thrown.
            contactsButton.SelectedAmount = laboratory.Contacts.Count;
            pathologistCountButton.SelectedAmount = laboratory.Physicians.Count;
            labDirectorsButton.SelectedAmount = laboratory.LabDirectorPhysicians.Count;

            // Once a laboratory is shown, all three relation buttons accept clicks.
            contactsButton.Enabled = true;
            pathologistCountButton.Enabled = true;
            labDirectorsButton.Enabled = true;

            // With no stored logo file name, the label and logoFile are cleared, and a file chosen
            // for the previous selection is dropped.
            hasLogoFile = false;
            if (!string.IsNullOrEmpty(laboratory.LogoFileName))
            {
                logoFile = new FileInfo(laboratory.LogoFileName);
                logoFileLabel.Text = logoFile.Name;
            }
            else
            {
                logoFile = null;
                logoFileLabel.ClearText();
            }
        }

        /// <summary>
        /// Reverses ShowLaboratory. Phone and fax are read from Value rather than Text, the same
        /// property that ValidateFields checks for phone.
        /// </summary>
        private void ApplyLaboratory(ReferenceLaboratory laboratory, bool isNew)
        {
            laboratory.Code = codeEdit.Text;
            laboratory.Name = nameEdit.Text;
            laboratory.MedicareProvider = medicareProviderEdit.Text;
            laboratory.MedicareSubmitter = medicareSubmitterEdit.Text;
            laboratory.MedicaidProvider = medicaidProviderEdit.Text;
            laboratory.MedicaidSubmitter = medicaidSubmitterEdit.Text;
            laboratory.CLIA = cliaEdit.Text;
            laboratory.NPI = npiEdit.Text;
            laboratory.OtherProviders = otherProvidersEdit.Text;
            laboratory.MedicareProvider = medicareProviderEdit.Text;
            laboratory.Description = descriptionMemo.Text;
            laboratory.Address = addressControl.Address;
            laboratory.ZipCodeExtra = addressControl.ZipCodeExtra;
            laboratory.CountryId = addressControl.CountryId;
            laboratory.StateId = addressControl.StateId;
            laboratory.CityId = addressControl.CityId;
            laboratory.ZipCodeId = addressControl.ZipCodeId;
            laboratory.Phone = phoneEdit.Value;
            laboratory.Fax = faxEdit.Value;
            laboratory.Email = emailEdit.Text;
            laboratory.FederalId = federalIdEdit.Text;
            // When the flag is false, the entity keeps whatever LogoFileName and LogoContent it
            // already had.
            if (hasLogoFile)
            {
                laboratory.LogoFileName = logoFile.FullName;
                // The name and the bytes are set together, so the stored file name and the content
                // stay paired.
                laboratory.LogoContent = ReadLogoBytes();
            }
        }

        /// <summary>
        /// Resets every edit control, sets the relation counts to 0 and lowers hasLogoFile;
        /// logoFile itself keeps its value and only the label is cleared.
        /// </summary>
        private void ClearFields(object sender, EventArgs e)
        {
            codeEdit.Clear();
            nameEdit.Clear();
            medicareProviderEdit.Clear();
            medicareSubmitterEdit.Clear();
            medicaidProviderEdit.Clear();
            medicaidSubmitterEdit.Clear();
            cliaEdit.Clear();
            npiEdit.Clear();
            otherProvidersEdit.Clear();
            descriptionMemo.Text = string.Empty;
            phoneEdit.Clear();
            faxEdit.Clear();
            emailEdit.Clear();
            federalIdEdit.Clear();
            addressControl.ClearAll();
            commentControl.ClearComments();
            contactsButton.SelectedAmount = 0;
            pathologistCountButton.SelectedAmount = 0;
            labDirectorsButton.SelectedAmount = 0;
            logoFileLabel.ClearText();
            hasLogoFile = false;
        }

        /// <summary>
        /// An empty name or code adds an error at the Submitted stage, while an empty phone adds
        /// only a warning at the Approved stage. For example, a filled name with an empty code and
        /// an empty phone sets both HasErrors and HasWarnings. The flags are only ever set to true
        /// here, so earlier results in state are kept.
        /// </summary>
        private void ValidateFields(ValidationState state)
        {
            if (string.IsNullOrEmpty(nameEdit.Text))
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(codeEdit.Text))
            {
                SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(phoneEdit.Value))
            {
                SetFieldError(phoneEdit, ReviewStage.Approved, Resources.EmptyFieldsWarning, ErrorIconAlignment.MiddleRight);
                state.HasWarnings = true;
            }
        }

        private void SelectContacts(object sender, EventArgs e)
        {
            // With no row selected there is no laboratory to link contacts to, so nothing is
            // shown.
            if (!SelectedId.HasValue)
            {
                return;
            }

            // The splash covers the creation of the dialog and is closed before the current
            // contacts are fetched.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286362), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                // The relation starts from the laboratory's current contact ids, so the dialog
                // opens with those contacts already selected.
                var relation = new ContactRelation
                {
                    Id = SelectedId.Value,
                    ListIds = labService.GetContacts(SelectedId.Value).ToList(),
                };

                IRelationEngine engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(
                    relation, ResourceStrings.GetString2(17821), DelegateCache.Instance.ApplyContactSort, false);
                // Only OK writes anything. The ids returned by the engine replace the laboratory's
                // contact links, and the button shows their count; for example, 4 ids make it show
                // 4. Any other result leaves both unchanged, and the using block disposes the
                // dialog in either case.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    int[] selectedIds = engine.GetIds();
                    labService.UpdateContacts(SelectedId.Value, selectedIds);
                    contactsButton.SelectedAmount = selectedIds.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
