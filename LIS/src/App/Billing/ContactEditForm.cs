/*
 * A WinForms grid form lists contacts and edits the selected one. The constructor sets a regex
 * mask on the email box, creates a ContactService, binds the grid to all contacts projected to
 * ContactDTO, fills the gender combo, and wires the activation and comment-button events.
 * ShowContact copies a Contact into the editors and quantity buttons and records the ids of its
 * related records. UpdateContactFromControls copies the editors' scalar and address values back
 * onto a Contact. The nine id lists are the state these methods share for the contact on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Controls.Patient;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(LocaleEntry06))]
    internal partial class ContactEditForm : GridForm
    {
        #region Services

        /// <summary>
        /// Created once in the constructor and disposed in Dispose, so it lives exactly as long as
        /// the form.
        /// </summary>
        private readonly ContactService contactService;

        #endregion

        #region Lists

        /// <summary>
        /// Ids of the related records of the contact last passed to ShowContact; each list is
        /// replaced, not appended to, on every call.
        /// </summary>
        private List<int> employerIds;
        private List<int> physicianIds;
        private List<int> patientIds;
        private List<int> clientIds;
        private List<int> attorneyIds;
        private List<int> salesmanIds;
        private List<int> referenceLabIds;
        private List<int> locationIds;
        private List<int> departmentIds;

        #endregion

        #region Controls

        /// <summary>
        /// Designer container; it may be null, hence the null-conditional dispose.
        /// </summary>
        private IContainer components;
        private ExpressAddressControl addressControl;
        private AdvancedTextEdit nickNameEdit;
        private AdvancedTextEdit middleNameEdit;
        private AdvancedTextEdit lastNameEdit;
        private AdvancedTextEdit codeEdit;
        private LabelControl titleLabel;
        private LabelControl noteLabel;
        private LabeledStatusBox primaryBinding;
        private LabeledStatusBox secondaryBinding;
        private CommentButton comments;
        private AdvancedTextEdit mobileEdit;
        private LabelControl phoneLabel;
        private AdvancedTextEdit phoneEdit;
        private LabelControl mobileLabel;
        private LabelControl faxLabel;
        private MaskedTextEditor emailEdit;
        private AdvancedTextEdit firstNameEdit;
        private LabeledStatusBox dataBinding;
        private ComboBoxEdit genderCombo;
        private AdvancedTextEdit jobTitleEdit;
        private LabelControl jobTitleLabel;
        private AdvancedTextEdit departmentEdit;
        private LabelControl departmentLabel;
        private LabelControl emailLabel;
        private AdvancedTextEdit faxEdit;
        private LabelControl addressLabel;
        private ExpressQuantityButton clientsButton;
        private LabelControl birthDateLabel;
        private ExpressBirthDateAge birthDateAge;
        private LabelControl anniversaryLabel;
        private DateEdit anniversaryDate;
        private ExpressQuantityButton departmentQuantityButton;
        private ExpressQuantityButton locationQuantityButton;
        private ExpressQuantityButton labQuantityButton;
        private ExpressQuantityButton extraQuantityButton6;
        private ExpressQuantityButton attorneysButton;
        private ExpressQuantityButton extraQuantityButton3;
        private ExpressQuantityButton extraQuantityButton4;
        private ExpressQuantityButton employersButton;

        #endregion

        #region Constructors

        public ContactEditForm()
        {
            InitializeComponent();
            // The mask text is whatever GetValidationMessage returns, and the next line makes the
            // editor read that text as a regular expression.
            emailEdit.EditMask = emailEdit.GetValidationMessage();
            emailEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            // Hides mask placeholder characters, so an empty email box shows no filler symbols.
            emailEdit.ShowPlaceHolderChars = false;
            // The service comes from the global provider service, so the form needs
            // GlobalConfiguration.Current set up before it is constructed.
            contactService = GlobalConfiguration.Current
                .Services.Get<IProviderService>().Create<ContactService>();
            // Chained assignment: all nine fields refer to one and the same empty list instance
            // until ShowContact gives each its own list.
            employerIds = physicianIds = patientIds = clientIds = attorneyIds = salesmanIds = referenceLabIds = locationIds = departmentIds = new List<int>();
            // Runs last because the bindings use contactService and the controls created above.
            InitializeBindings();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Managed resources (the service and designer components) are released only when disposing
        /// is true; the base call always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                contactService.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void InitializeBindings()
        {
            // ProjectTo adds the Contact-to-ContactDTO mapping to the query expression itself,
            // using the shared DataAccessMapper configuration, so rows arrive already shaped as
            // DTOs.
            Func<IQueryable<Contact>, IQueryable<ContactDTO>> selector = it => AutoMapper.QueryableExtensions.Extensions.ProjectTo<ContactDTO>(it, MIVITIX.Core.Projections.DataAccessMapper.Instance.ConfigurationProvider);

            // Task.Run with .Result blocks the UI thread until the query is built; running it on a
            // pool thread keeps any captured synchronization context out of the wait.
            var query = Task.Run(() =>
                contactService.GetAllEntities()).Result;

            // The grid rows are the contacts projected to ContactDTO by the selector above.
            LoadGrid<Contact, ContactDTO>(filterData => filterData, new BindingClosure { Form = this, Contacts = query, ContactQuery = selector }.BindFields, null, false, true);

            // Fills the gender combo after the grid binding, before any contact is shown.
            PopulateGenderList();

            // The quantity buttons are shown while the form is the active window and hidden again
            // when it loses activation.
            Activated += ShowQuantityButtons;
            Deactivate += HideQuantityButtons;
            // BeforeSave loads the current comments into the button, and AfterSave stores them
            // once the button has saved.
            comments.BeforeSave += LoadComments;
            comments.WithTypeComment(TypeComment.Comment);
            comments.AfterSave += SaveComments;
        }

        private void PopulateGenderList()
        {
            // Enum.GetValues returns every declared Gender value, so each one becomes a combo
            // item.
            var gndr = ((Gender[]) System.Enum.GetValues(typeof(Gender))).Cast<Gender>();

            // Each item pairs the upper-cased display text from EnumHelper.ValueToString with the
            // Gender value itself.
            genderCombo.Properties.Items.AddRange(gndr.Select(s =>
                new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString<Gender>(s, true).ToUpper(), s)).ToList());
            genderCombo.SelectedItem = 2;
        }

        /// <summary>
        /// Fills every editor from the contact, then each quantity button gets the count of its
        /// related collection and is enabled, and finally the id lists are rebuilt from the same
        /// collections.
        /// </summary>
        private void ShowContact(Contact listItem)
        {
            codeEdit.Text = listItem.Code;
            lastNameEdit.Text = listItem.LastName;
            firstNameEdit.Text = listItem.FirstName;
            middleNameEdit.Text = listItem.MiddleName;
            nickNameEdit.Text = listItem.NickName;
            birthDateAge.Value = listItem.BirthDate;
            genderCombo.EditValue = listItem.Gender;
            departmentEdit.Text = listItem.Department;
            anniversaryDate.EditValue = listItem.Aniversary;
            jobTitleEdit.Text = listItem.JobTitle;
            phoneEdit.Text = listItem.Phone;
            mobileEdit.Text = listItem.Mobile;
            faxEdit.Text = listItem.Fax;
            emailEdit.Text = listItem.Email;
            // The address control receives the street text, zip extension and the zip, city, state
            // and country ids in one call.
            addressControl.Fill(listItem.Address, listItem.ZipCodeExtra, listItem.ZipCodeId, listItem.CityId, listItem.StateId, listItem.CountryId);
            comments.AddComment(listItem.Comments);
            // The badge is refreshed after AddComment so it reflects the comments just added.
            comments.RefreshBadge();
            employersButton.SelectedAmount = listItem.Employers.Count;
            // By the collections read here, extraQuantityButton4 counts physicians,
            // extraQuantityButton3 patients and extraQuantityButton6 salesmen.
            extraQuantityButton4.SelectedAmount = listItem.Physicians.Count;
            extraQuantityButton3.SelectedAmount = listItem.Patients.Count;
            clientsButton.SelectedAmount = listItem.Clients.Count;
            attorneysButton.SelectedAmount = listItem.Attorneys.Count;
            extraQuantityButton6.SelectedAmount = listItem.Salesmen.Count;
            labQuantityButton.SelectedAmount = listItem.ReferenceLaboratories.Count;
            locationQuantityButton.SelectedAmount = listItem.Locations.Count;
            departmentQuantityButton.SelectedAmount = listItem.Departments.Count;
            // Buttons are enabled only once a contact is shown. For example, a contact with two
            // locations shows 2 on locationQuantityButton and leaves two ids in locationIds.
            departmentQuantityButton.Enabled = true;
            locationQuantityButton.Enabled = true;
            labQuantityButton.Enabled = true;
            extraQuantityButton6.Enabled = true;
            attorneysButton.Enabled = true;
            clientsButton.Enabled = true;
            extraQuantityButton3.Enabled = true;
            extraQuantityButton4.Enabled = true;
            employersButton.Enabled = true;
            // ToList makes a fresh list per field, so the contact's collections and the nine id
            // lists no longer share storage.
            employerIds = listItem.Employers.Select(s => s.Id).ToList();
            physicianIds = listItem.Physicians.Select(s => s.Id).ToList();
            patientIds = listItem.Patients.Select(s => s.Id).ToList();
            clientIds = listItem.Clients.Select(s => s.Id).ToList();
            attorneyIds = listItem.Attorneys.Select(s => s.Id).ToList();
            salesmanIds = listItem.Salesmen.Select(s => s.Id).ToList();
            referenceLabIds = listItem.ReferenceLaboratories.Select(s => s.Id).ToList();
            locationIds = listItem.Locations.Select(s => s.Id).ToList();
            departmentIds = listItem.Departments.Select(s => s.Id).ToList();
        }

        /// <summary>
        /// Copies only the scalar fields and the address onto the given contact; related-record ids
        /// and comments are not written here.
        /// </summary>
        private void UpdateContactFromControls(Contact contact, bool isNew = false)
        {
            contact.Code = codeEdit.Text;
            contact.LastName = lastNameEdit.Text;
            contact.FirstName = firstNameEdit.Text;
            contact.MiddleName = middleNameEdit.Text;
            contact.NickName = nickNameEdit.Text;
            contact.BirthDate = birthDateAge.Value;
            // A null EditValue leaves Gender null; otherwise its string form is stored.
            contact.Gender = genderCombo.EditValue?.ToString();
            contact.Department = departmentEdit.Text;
            // The cast yields null for an empty date, but an EditValue that is not a DateTime
            // throws InvalidCastException.
            contact.Aniversary = (DateTime?)anniversaryDate.EditValue;
            contact.JobTitle = jobTitleEdit.Text;
            // The address parts are read back from the same control that ShowContact filled
            // through Fill.
            contact.Address = addressControl.Address;
            contact.ZipCodeExtra = addressControl.ZipCodeExtra;
            contact.CountryId = addressControl.CountryId;
            contact.StateId = addressControl.StateId;
            contact.CityId = addressControl.CityId;
            contact.ZipCodeId = addressControl.ZipCodeId;
            contact.Phone = phoneEdit.Value;
            contact.Mobile = mobileEdit.Value;
            contact.Fax = faxEdit.Value;
            contact.Email = emailEdit.Text;
        }

        #endregion
    }
}
