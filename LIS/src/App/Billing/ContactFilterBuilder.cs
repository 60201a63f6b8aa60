/*
 * Drives a form for finding and editing physician contacts. A grid lists physicians, with filters
 * set up by a FilterClosure, and a panel of editors shows one physician at a time. LoadPhysician
 * copies an entity into the editors and records the IDs of its destinations, clients and contacts.
 * SavePhysician copies the editor values back onto an entity. ClearFields resets the panel and
 * ValidateFields flags missing or bad input. BindEvents, called once from the constructor, loads
 * the grid and wires the window and comment events.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry19))]
    internal partial class ContactFilterBuilder : GridForm
    {
        #region Services
        /// <summary>
        /// Created in the constructor and disposed in Dispose, so this form owns its lifetime.
        /// </summary>
        private readonly PhysicianService physicianService;
        #endregion
        #region Collections

        /// Assigned Destinations, Client and Contacts Destinations collection
        private List<int> destinationIds;
        private List<int> clientIds;
        private List<int> contactIds;

        #endregion

        /// <summary>
        /// Designer container for components; Dispose releases it only if it was created.
        /// </summary>
        private IContainer components;
        private ExpressAddressControl addressControl;
        private AdvancedTextEdit nickNameEdit;
        private AdvancedTextEdit middleNameEdit;
        private AdvancedTextEdit lastNameEdit;
        private AdvancedTextEdit codeEdit;
        private LabelControl codeLabel;
        private LabelControl npiLabel;
        private LabeledStatusBox requiredValidator;
        private LabeledStatusBox recommendedValidator;
        private CommentButton commentsControl;
        private ExpressQuantityButton contactsButton;
        private AdvancedTextEdit mobileEdit;
        private LabelControl mobileLabel;
        private AdvancedTextEdit phoneEdit;
        private LabelControl credentialsLabel;
        private LabelControl phoneLabel;
        private MaskedTextEditor emailEdit;
        private AdvancedTextEdit firstNameEdit;
        private LabeledStatusBox npiValidator;
        private AdvancedTextEdit npiEdit;
        private LabelControl genderLabel;
        private ComboBoxEdit genderCombo;
        private AdvancedTextEdit providerEdit;
        private LabelControl providerLabel;
        private AdvancedTextEdit credentialsEdit;
        private LabelControl upinLabel;
        private LabelControl credentialsTitleLabel;
        private AdvancedTextEdit upinEdit;
        private LabelControl faxLabel;
        private AdvancedTextEdit faxEdit;
        private LabelControl websiteLabel;
        private AdvancedTextEdit websiteEdit;
        private LabelControl destinationsLabel;
        private ExpressQuantityButton destinationsButton;
        private ExpressQuantityButton clientsButton;
        private AdvancedTextEdit taxonomyEdit;
        private LabelControl taxonomyLabel;

        #region Constructors
        public ContactFilterBuilder()
        {
            InitializeComponent();

            // The mask text is read from the editor itself. The next line makes the editor treat
            // that text as a regular expression.
            emailEdit.EditMask = emailEdit.GetValidationMessage();
            emailEdit.MaskKind = MaskType.RegEx;
            emailEdit.ShowPlaceHolderChars = false;

            #region General Services
            // Resolved through the global provider service. It must exist before BindEvents runs,
            // so the order of these statements matters.
            physicianService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>();
            #endregion

            /// Initialize Collections
            contactIds = destinationIds = clientIds = new List<int>();

            // Runs after the editors exist and the lists are set, because it fills the grid and
            // the gender combo.
            BindEvents();
        }

        protected override void Dispose(bool disposing)
        {
            // Services and components are released only on an explicit dispose, not from a
            // finalizer.
            if (disposing)
            {
                physicianService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /*****************
 * Private Methods
 * ***************/
        private void BindEvents()
        {
            var closure = new FilterClosure();
            closure.FilterHost = this;
            closure.PhysicianProjection = ContactFilterCache.Instance.SelectPhysicianDtos;
            // Result blocks until every physician is loaded, so the closure has data before
            // LoadGrid calls its ConfigureFilters.
            closure.Physicians = Task.Run(() => closure.GetAllPhysicians()).Result;

            // PassThroughPhysicians returns the query unchanged, so the grid is bound to the full
            // physician query.
            LoadGrid<Physician, PhysicianDTO>(ContactFilterCache.Instance.PassThroughPhysicians, closure.ConfigureFilters, null, false, true);
            reportGrid.ShowNewButton = true;
            reportGrid.ShowDeleteButton = false;
            reportGrid.ShowExportButton = false;

            PopulateGenders();

            // Handlers run each time the window gains or loses focus, not only once.
            Activated += OnBeforeFill;
            Deactivate += OnAfterFill;

            // BeforeSave is hooked before the comment type is set. Whatever OnFillWorkspace does
            // takes place before each comment save, and PeSave after it.
            commentsControl.BeforeSave += OnFillWorkspace;
            commentsControl.WithTypeComment(TypeComment.Comment);
            commentsControl.AfterSave += PeSave;
        }

        private void LoadPhysician(Physician physician)
        {
            codeEdit.Text = physician.Code;
            npiEdit.Text = physician.NPI;
            lastNameEdit.Text = physician.LastName;
            firstNameEdit.Text = physician.FirstName;
            middleNameEdit.Text = physician.MiddleName;
            nickNameEdit.Text = physician.NickName;
            genderCombo.EditValue = physician.Gender;
            upinEdit.Text = physician.UPIN;
            credentialsEdit.Text = physician.Credentials;
            providerEdit.Text = physician.Provider;

            phoneEdit.Text = physician.Phone;
            mobileEdit.Text = physician.Mobile;
            faxEdit.Text = physician.Fax;
            emailEdit.Text = physician.Email;
            websiteEdit.Text = physician.Website;

            // Address parts go through the address control, which takes the text together with its
            // zip, city, state and country IDs.
            addressControl.Fill(physician.Address, physician.ZipCodeExtra, physician.ZipCodeId, physician.CityId, physician.StateId, physician.CountryId);

            commentsControl.AddComment(physician.Comments);
            // Refreshes the badge after the comments are added, so it reflects the loaded
            // physician.
            commentsControl.RefreshBadge();

            // Each button shows only a count. The IDs behind the counts are kept in the lists
            // assigned below.
            destinationsButton.SelectedAmount = physician.Destinations.Count;
            clientsButton.SelectedAmount = physician.Clients.Count;
            contactsButton.SelectedAmount = physician.Contacts.Count;

            // Enabled only once a physician is loaded.
            destinationsButton.Enabled = clientsButton.Enabled = contactsButton.Enabled = true;

            // Each call builds a new list, so after any load the three fields point to separate
            // lists.
            destinationIds = physician.Destinations.Select(d => d.Id).ToList(); //Capturing the Full set of Destinations originally assigned
            clientIds = physician.Clients.Select(c => c.Id).ToList(); //Capturing the Full set of Clients originally assigned
            contactIds = physician.Contacts.Select(c => c.Id).ToList(); //Capturing the Full set of Contacts originally assigned

            taxonomyEdit.Text = physician.TaxonomyCode;
        }

        /// <summary>
        /// Copies editor state onto the given entity without saving it. Comments and the
        /// destination, client and contact collections are not written here.
        /// </summary>
        private void SavePhysician(Physician physician, bool transientDestinations)
        {
            physician.Code = codeEdit.Text;
            physician.NPI = npiEdit.Text;
            physician.LastName = lastNameEdit.Text;
            physician.FirstName = firstNameEdit.Text;
            physician.MiddleName = middleNameEdit.Text;
            physician.NickName = nickNameEdit.Text;
            // An empty combo gives a null Gender instead of throwing.
            physician.Gender = genderCombo.EditValue?.ToString();
            physician.UPIN = upinEdit.Text;
            physician.Credentials = credentialsEdit.Text;
            physician.Provider = providerEdit.Text;

            physician.Address = addressControl.Address;
            physician.ZipCodeExtra = addressControl.ZipCodeExtra;
            physician.CountryId = addressControl.CountryId;
            physician.StateId = addressControl.StateId;
            physician.CityId = addressControl.CityId;
            physician.ZipCodeId = addressControl.ZipCodeId;

            // The phone, mobile and fax fields are read through Value, while the other text fields
            // use Text.
            physician.Phone = phoneEdit.Value;
            physician.Mobile = mobileEdit.Value;
            physician.Fax = faxEdit.Value;
            physician.Email = emailEdit.Text;
            physician.Website = websiteEdit.Text;

            physician.TaxonomyCode = taxonomyEdit.Text;
        }

        private void PopulateGenders()
        {
            // Enum.GetValues returns every declared Gender value in the enum's order.
            var genders = ((Gender[])Enum.GetValues(typeof(Gender))).Cast<Gender>();
            // Each value becomes an EnumItem whose display text comes from EnumHelper.
            genderCombo.Properties.Items.AddRange(genders.Select(ContactFilterCache.Instance.CreateGenderOption).ToList());
            genderCombo.SelectedItem = 2;
        }

        #region Event methods
        /// <summary>
        /// Resets the panel to an empty state, including the three selection counts.
        /// </summary>
        private void ClearFields(object sender, EventArgs e)
        {
            codeEdit.Clear();
            npiEdit.Clear();
            lastNameEdit.Clear();
            firstNameEdit.Clear();
            middleNameEdit.Clear();
            nickNameEdit.Clear();
            genderCombo.EditValue = null;
            upinEdit.Clear();
            credentialsEdit.Clear();
            providerEdit.Clear();
            addressControl.ClearAll();
            phoneEdit.Clear();
            mobileEdit.Clear();
            faxEdit.Clear();
            emailEdit.ClearText();
            websiteEdit.Clear();
            taxonomyEdit.Clear();
            commentsControl.ClearComments();

            // Clear empties these list instances in place. Any other reference to the same list
            // object also sees it empty.
            destinationIds.Clear();
            clientIds.Clear();
            contactIds.Clear();

            destinationsButton.SelectedAmount = 0;
            clientsButton.SelectedAmount = 0;
            contactsButton.SelectedAmount = 0;
        }

        /// <summary>
        /// The checks run one after another without stopping, so one call marks every failing
        /// field. Missing required fields and a bad NPI set HasErrors. A blank NPI only sets
        /// HasWarnings.
        /// </summary>
        private void ValidateFields(ValidationState e)
        {
            // NPI text is checked exactly as entered, with no formatting removed.
            string txtNPI_NoFormatedField = this.npiEdit.Text;

            if (string.IsNullOrWhiteSpace(codeEdit.Text))
            {
                SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.TopLeft);
                e.HasErrors = true;
            }

            // NPI is only recommended: a blank value gets the Approved stage and a warning icon on
            // the right.
            if (string.IsNullOrWhiteSpace(txtNPI_NoFormatedField))
            {
                SetFieldError(npiEdit, ReviewStage.Approved, Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasWarnings = true;
            }
            else
            {
                // A filled NPI needs exactly 10 characters that parse as a long. It must also
                // contain neither of the two fixed digit runs. For example, 2555555501 parses but
                // holds a run of seven 5s, so it is an error. long.TryParse also accepts a leading
                // sign or whitespace, so a 10-character value such as -123456789 passes the length
                // and parse check.
                if (!(txtNPI_NoFormatedField.Length == 10 && long.TryParse(txtNPI_NoFormatedField, out _)) ||
                (txtNPI_NoFormatedField.Contains("5" + "5" + "5" + "5" + "5" + "5" + "5") || txtNPI_NoFormatedField.Contains("1" + "2" + "3" + "4" + "5" + "6" + "7" + "8" + "9" + "0")))
                {
                    SetFieldError(npiEdit, ReviewStage.Submitted, Resources.InvalidNPIAlert, ErrorIconAlignment.MiddleRight);
                    e.HasErrors = true;
                }
            }

            // First and last name are required like the code, but their error icons sit
            // middle-right instead of top-left.
            if (string.IsNullOrWhiteSpace(firstNameEdit.Text))
            {
                SetFieldError(firstNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(lastNameEdit.Text))
            {
                SetFieldError(lastNameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }
        #endregion
        #endregion

        private sealed partial class ContactFilterCache
        {
            /// <summary>
            /// Identity projection that leaves the grid query unfiltered.
            /// </summary>
            internal IQueryable<Physician> PassThroughPhysicians(IQueryable<Physician> physicians) => physicians;

            /// <summary>
            /// Turns a Gender into a combo item that pairs its display string with the enum value.
            /// </summary>
            internal EnumItem CreateGenderOption(Gender gender) => new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<Gender>(gender, true), gender);
        }
    }
}
