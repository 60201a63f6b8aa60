/*
 * Maintains attorney records in a form that sits on a grid base: text, combo, address, phone and
 * email fields are shown above a multi-select grid of the attorneys returned by an
 * AttorneyService. The grid is set up once, in the constructor, with callbacks. Loading a row
 * fills the fields through LoadAttorney, a row save copies them back through SaveAttorney, a clear
 * resets them, and validation marks the required fields. Contacts and comments are not part of the
 * row save; their buttons write them straight to the service for the grid's SelectedId. The form
 * creates the service instance and disposes it.
 */
namespace App.Billing {
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.AddressControl;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using LIS.Express.Controls.Button;
    using LIS.Express.Controls.ButtonComments;
    using MIVITIX.Core.BusinessLogic.Services.Common.ResponsibleParties;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
    using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Attorney editor that binds its controls to the Attorney entity and grid rows to AttorneyDTO
    /// projections.
    /// </summary>
    [AreaAttribute(typeof(ResourceEntry72))]
    internal class IPartyFilter : GridForm {
        /// <summary>
        /// Created in the constructor and owned by this form, which disposes it. Every database
        /// read and write in this form goes through it.
        /// </summary>
        private readonly AttorneyService attorneyService;
        /// <summary>
        /// Ids of the contacts linked to the loaded attorney. It must exist before ClearForm first
        /// runs, because ClearForm calls Clear on it.
        /// </summary>
        private List<int> selectedContactIds;
        /// <summary>
        /// Never assigned in the shown code, so Dispose reaches it through a null-conditional call.
        /// </summary>
        private IContainer components;
        private ExpressAddressControl addressControl;
        private AdvancedTextEdit middleNameEdit;
        private AdvancedTextEdit lastNameEdit;
        private AdvancedTextEdit codeEdit;
        private LabelControl middleNameLabel;
        private LabeledStatusBox lastNameCaption;
        private LabeledStatusBox codeCaption;
        private CommentButton commentsEditor;
        private AdvancedTextEdit phoneEdit;
        private LabelControl emailLabel;
        private LabelControl phoneLabel;
        private MaskedTextEditor emailEdit;
        private AdvancedTextEdit firstNameEdit;
        private LabeledStatusBox firstNameCaption;
        private ComboBoxEdit genderComboBox;
        private AdvancedTextEdit urlEdit;
        private LabelControl urlLabel;
        private AdvancedTextEdit licenseIdEdit;
        private LabelControl licenseIdLabel;
        private LabelControl genderLabel;
        private AdvancedTextEdit faxEdit;
        private LabelControl faxLabel;
        private LabelControl specialityLabel;
        private LabelControl otherIdLabel;
        /// <summary>
        /// Shows how many contacts the current attorney has. Clicking it opens the contact editor
        /// (EditContacts), and LoadAttorney enables it.
        /// </summary>
        private ExpressQuantityButton contactsButton;
        private AdvancedTextEdit specialityEdit;
        private AdvancedTextEdit otherIdEdit;

        /// <summary>
        /// The order matters. InitializeComponent sets the email editor to no mask with
        /// placeholders shown, and the lines after it overwrite that with a regex mask. Running
        /// them first would let the designer values win.
        /// </summary>
        public IPartyFilter() {
            InitializeComponent();
            emailEdit.EditMask = emailEdit.GetValidationMessage();
            emailEdit.MaskKind = MaskType.RegEx;
            emailEdit.ShowPlaceHolderChars = false;
            // The service is resolved from the global provider, so this form cannot be built
            // before GlobalConfiguration.Current is set up.
            this.attorneyService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<AttorneyService>();
            // Created before InitializeView registers ClearForm, which clears this list.
            this.selectedContactIds = new List<int>();
            InitializeView();
        }

        /// <summary>
        /// Disposes the service and any designer container only on explicit disposal, then lets the
        /// grid base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                this.attorneyService.Dispose();
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeView() {
            // The two status captions are looked up once each time the projection runs, not once
            // per row. Every DTO then gets one of the two, chosen by the Active flag.
            Func<IQueryable<Attorney>, IQueryable<AttorneyDTO>> projection = q => {
                var activeText = ResourceStrings.GetString2(323052);
                var inactiveText = ResourceStrings.GetString2(323065);
                return q.Select(a => new AttorneyDTO {
                    Id = a.Id,
                    Code = a.Code,
                    LastName = a.LastName,
                    FirstName = a.FirstName,
                    Email = a.Email,
                    Phone = a.Phone,
                    Url = a.Url,
                    Active = a.Active,
                    StatusFormatted = a.Active ? activeText : inactiveText
                });
            };
            // Blocks the calling thread until the service returns every entity. A failure there
            // comes out of Result as an AggregateException.
            var entities = Task.Run(() => this.attorneyService.GetAllEntities()).Result;
            // The grid base calls these hooks: LoadAttorney when a row's entity loads,
            // SaveAttorney as the row action, ClearForm as a handler, and ValidateForm once a
            // result is loaded. The BindValue calls link the listed DTO members to the text of
            // their editors. The grid is fed the preloaded entities through the projection above.
            this.LoadGrid<Attorney, AttorneyDTO>(q => q, editor => editor
                .AddHeaderControls(new Control[] { this.codeEdit })
                .AddToolbarControls(new Control[] { this.contactsButton, this.commentsEditor })
                .OnDtoLoaded(this.LoadAttorney)
                .AddRowAction(this.SaveAttorney)
                .AddEventHandler(this.ClearForm, true)
                .OnResultLoaded(this.ValidateForm)
                .BindControl(a => a.Code, this.codeEdit, "", false, "", false, false)
                .BindValue(a => a.Code, this.codeEdit, e => e.Text)
                .BindValue(a => a.LastName, this.lastNameEdit, e => e.Text)
                .BindValue(a => a.FirstName, this.firstNameEdit, e => e.Text)
                .BindValue(a => a.MiddleName, this.middleNameEdit, e => e.Text)
                .BindValue(a => a.Speciality, this.specialityEdit, e => e.Text)
                .BindValue(a => a.LicenseId, this.licenseIdEdit, e => e.Text)
                .OnQueryBuilt(grid => grid
                    .BindRows(entities, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(s => s.Code, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.Email, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.Phone, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.Url, c => c.WithCaption(ResourceStrings.GetString2(203077)), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(s => s.StatusFormatted, c => c.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
            // The gender items must exist before any row loads, so that LoadAttorney has values to
            // select.
            LoadGenderItems();
            // Activating the form shows the contacts and comments adornments, and deactivating it
            // hides them again.
            this.Activated += this.ShowButtons;
            this.Deactivate += this.HideButtons;
            // Stored comments are reloaded before the editor saves. After the save, the editor's
            // selection is written back.
            this.commentsEditor.BeforeSave += this.LoadComments;
            this.commentsEditor.WithTypeComment(TypeComment.Comment);
            this.commentsEditor.AfterSave += this.SaveComments;
        }

        /// <summary>
        /// Adds one item for each Gender value and preselects Gender.O. ClearForm sets the value to
        /// null and does not return it to this default.
        /// </summary>
        private void LoadGenderItems() {
            var n = this;
            n.genderComboBox.Properties.Items.AddRange(Enum.GetValues(typeof(Gender)).Cast<Gender>().Select(v => new EnumItem(EnumHelper.ValueToString(v, true), v)).ToList());
            n.genderComboBox.SelectedItem = Gender.O;
        }

        /// <summary>
        /// Copies every entity field into its control. The address parts go to the address control
        /// in a single Fill call. The contact count and the list of contact ids are taken from
        /// attorney.Contacts, so that collection must not be null.
        /// </summary>
        private void LoadAttorney(Attorney attorney) {
            var w = this;
            w.codeEdit.Text = attorney.Code;
            w.lastNameEdit.Text = attorney.LastName;
            w.firstNameEdit.Text = attorney.FirstName;
            w.middleNameEdit.Text = attorney.MiddleName;
            w.genderComboBox.EditValue = attorney.Gender;
            w.specialityEdit.Text = attorney.Speciality;
            w.licenseIdEdit.Text = attorney.LicenseId;
            w.otherIdEdit.Text = attorney.OtherId;
            w.urlEdit.Text = attorney.Url;
            w.phoneEdit.Text = attorney.Phone;
            w.faxEdit.Text = attorney.Fax;
            w.emailEdit.Text = attorney.Email;
            w.addressControl.Fill(attorney.Address, attorney.ZipCodeExtra, attorney.ZipCodeId, attorney.CityId, attorney.StateId, attorney.CountryId);
            // Comments are appended here; the previous ones are removed only by ClearForm or
            // LoadComments.
            w.commentsEditor.AddComment(attorney.Comments);
            w.commentsEditor.RefreshBadge();
            w.contactsButton.SelectedAmount = attorney.Contacts.Count;
            w.contactsButton.Enabled = true;
            this.selectedContactIds = attorney.Contacts.Select(contact => contact.Id).ToList();
        }

        /// <summary>
        /// Writes the controls back into the entity. Contacts and comments are left untouched
        /// because they are saved by their own handlers. Gender is stored as the string form of the
        /// combo value, or null when the combo is empty.
        /// </summary>
        private void SaveAttorney(Attorney attorney, bool isNew) {
            var w = this;
            attorney.Code = w.codeEdit.Text;
            attorney.LastName = w.lastNameEdit.Text;
            attorney.FirstName = w.firstNameEdit.Text;
            attorney.MiddleName = w.middleNameEdit.Text;
            attorney.Gender = w.genderComboBox.EditValue?.ToString();
            attorney.Speciality = w.specialityEdit.Text;
            // LicenseId, Phone and Fax read the editor's Value, while the other fields read Text.
            attorney.LicenseId = w.licenseIdEdit.Value;
            attorney.OtherId = w.otherIdEdit.Text;
            attorney.Url = w.urlEdit.Text;
            attorney.Address = w.addressControl.Address;
            attorney.ZipCodeExtra = w.addressControl.ZipCodeExtra;
            attorney.CountryId = w.addressControl.CountryId;
            attorney.StateId = w.addressControl.StateId;
            attorney.CityId = w.addressControl.CityId;
            attorney.ZipCodeId = w.addressControl.ZipCodeId;
            attorney.Phone = w.phoneEdit.Value;
            attorney.Fax = w.faxEdit.Value;
            attorney.Email = w.emailEdit.Text;
        }

        /// <summary>
        /// Empties every field and sets the contact count to zero. The contacts button keeps
        /// whatever enabled state it had.
        /// </summary>
        private void ClearForm(object sender, EventArgs e) {
            codeEdit.Clear();
            lastNameEdit.Clear();
            firstNameEdit.Clear();
            middleNameEdit.Clear();
            genderComboBox.EditValue = null;
            specialityEdit.Clear();
            licenseIdEdit.Clear();
            otherIdEdit.EditValue = null;
            urlEdit.Clear();
            phoneEdit.Clear();
            faxEdit.Clear();
            emailEdit.ClearText();
            addressControl.ClearAll();
            commentsEditor.ClearComments();
            selectedContactIds.Clear();
            contactsButton.SelectedAmount = 0;
        }

        /// <summary>
        /// Checks each required field separately, so every empty one gets its error icon in a
        /// single pass. HasErrors is only ever set to true here. For example, with code "ABC", last
        /// name "X" and an empty first name, one icon appears and HasErrors becomes true.
        /// </summary>
        private void ValidateForm(ValidationState state) {
            if (string.IsNullOrEmpty(firstNameEdit.Text)) {
                this.SetFieldError(firstNameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(lastNameEdit.Text)) {
                this.SetFieldError(lastNameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            if (string.IsNullOrEmpty(codeEdit.Text)) {
                this.SetFieldError(codeEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Does nothing when no row is selected. The splash covers only the dialog's construction.
        /// </summary>
        private void EditContacts(object sender, EventArgs e) {
            if (!this.SelectedId.HasValue) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286362), false, false, ParentFormState.Locked);
            var dialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // The dialog starts from the contact ids the service has stored now, not from
            // selectedContactIds.
            var relation = new ContactRelation() { Id = this.SelectedId.Value, ListIds = this.attorneyService.GetContacts(this.SelectedId.Value).ToList() };
            var engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(relation, ResourceStrings.GetString2(17821),
                query => query.SortBy(AddContactColumns, ColumnSortOrder.Descending).ThenSortBy(AddContactColumns, ColumnSortOrder.None),
                false);
            // On OK, the chosen ids are saved through the service, and then the cached list and
            // the button count are updated to match. Cancelling changes nothing.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                var ids = engine.GetIds();
                this.attorneyService.UpdateContacts(this.SelectedId.Value, ids);
                this.selectedContactIds = ids.ToList();
                this.contactsButton.SelectedAmount = ids.Count();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Four editable contact columns. The active column uses the same caption resource as the
        /// status column in the main grid.
        /// </summary>
        private static void AddContactColumns(GridColumnConfigurator<ContactDTO> columns) {
            columns.AddEditableColumn(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(c => c.ActiveDisplay, b => b.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Saves the comment editor's selection key as the comments of the selected attorney, with
        /// a locking splash shown during the call. It does nothing without a selection.
        /// </summary>
        private void SaveComments(object sender, EventArgs e) {
            if (!this.SelectedId.HasValue) return;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Locked);
            this.attorneyService.SetComments(this.SelectedId.Value, this.commentsEditor.GetSelectionKey());
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Replaces the editor's comments with those stored for the selected attorney, then
        /// refreshes the badge count.
        /// </summary>
        private void LoadComments(object sender, EventArgs e) {
            if (!this.SelectedId.HasValue) return;
            this.commentsEditor.ClearComments();
            this.commentsEditor.AddComment(this.attorneyService.GetComments(this.SelectedId.Value));
            this.commentsEditor.RefreshBadge();
        }

        private void ShowButtons(object sender, EventArgs e) {
            this.contactsButton.ShowUIManager(true);
            this.commentsEditor.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e) {
            this.contactsButton.ShowUIManager(false);
            this.commentsEditor.SetAdornerVisible(false);
        }

        /// <summary>
        /// Designer layout: it builds the controls, suspends layout on the inherited panels and
        /// places every field in topPanel. It leaves the contacts and comments buttons disabled and
        /// sets the email editor to lower case and the other text editors to upper case. It also
        /// wires the contacts button's click to EditContacts.
        /// </summary>
        private void InitializeComponent() {
            codeCaption = new LabeledStatusBox();
            lastNameCaption = new LabeledStatusBox();
            middleNameLabel = new LabelControl();
            codeEdit = new AdvancedTextEdit();
            lastNameEdit = new AdvancedTextEdit();
            middleNameEdit = new AdvancedTextEdit();
            addressControl = new ExpressAddressControl();
            phoneEdit = new AdvancedTextEdit();
            emailLabel = new LabelControl();
            phoneLabel = new LabelControl();
            commentsEditor = new CommentButton();
            emailEdit = new MaskedTextEditor();
            firstNameEdit = new AdvancedTextEdit();
            firstNameCaption = new LabeledStatusBox();
            genderLabel = new LabelControl();
            licenseIdEdit = new AdvancedTextEdit();
            licenseIdLabel = new LabelControl();
            urlEdit = new AdvancedTextEdit();
            urlLabel = new LabelControl();
            genderComboBox = new ComboBoxEdit();
            faxEdit = new AdvancedTextEdit();
            faxLabel = new LabelControl();
            specialityLabel = new LabelControl();
            otherIdLabel = new LabelControl();
            contactsButton = new ExpressQuantityButton();
            specialityEdit = new AdvancedTextEdit();
            otherIdEdit = new AdvancedTextEdit();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)codeEdit.Properties).BeginInit();
            ((ISupportInitialize)lastNameEdit.Properties).BeginInit();
            ((ISupportInitialize)middleNameEdit.Properties).BeginInit();
            ((ISupportInitialize)phoneEdit.Properties).BeginInit();
            ((ISupportInitialize)firstNameEdit.Properties).BeginInit();
            ((ISupportInitialize)licenseIdEdit.Properties).BeginInit();
            ((ISupportInitialize)urlEdit.Properties).BeginInit();
            ((ISupportInitialize)genderComboBox.Properties).BeginInit();
            ((ISupportInitialize)faxEdit.Properties).BeginInit();
            ((ISupportInitialize)specialityEdit.Properties).BeginInit();
            ((ISupportInitialize)otherIdEdit.Properties).BeginInit();
            SuspendLayout();
            topPanel.Controls.Add(otherIdEdit);
            topPanel.Controls.Add(specialityEdit);
            topPanel.Controls.Add(contactsButton);
            topPanel.Controls.Add(otherIdLabel);
            topPanel.Controls.Add(specialityLabel);
            topPanel.Controls.Add(faxEdit);
            topPanel.Controls.Add(faxLabel);
            topPanel.Controls.Add(genderComboBox);
            topPanel.Controls.Add(urlEdit);
            topPanel.Controls.Add(urlLabel);
            topPanel.Controls.Add(licenseIdEdit);
            topPanel.Controls.Add(licenseIdLabel);
            topPanel.Controls.Add(genderLabel);
            topPanel.Controls.Add(firstNameEdit);
            topPanel.Controls.Add(firstNameCaption);
            topPanel.Controls.Add(emailEdit);
            topPanel.Controls.Add(commentsEditor);
            topPanel.Controls.Add(phoneEdit);
            topPanel.Controls.Add(emailLabel);
            topPanel.Controls.Add(phoneLabel);
            topPanel.Controls.Add(addressControl);
            topPanel.Controls.Add(middleNameEdit);
            topPanel.Controls.Add(lastNameEdit);
            topPanel.Controls.Add(codeEdit);
            topPanel.Controls.Add(middleNameLabel);
            topPanel.Controls.Add(lastNameCaption);
            topPanel.Controls.Add(codeCaption);
            topPanel.Size = new Size(1166, 310);
            topPanel.Controls.SetChildIndex(codeCaption, 0);
            topPanel.Controls.SetChildIndex(lastNameCaption, 0);
            topPanel.Controls.SetChildIndex(middleNameLabel, 0);
            topPanel.Controls.SetChildIndex(codeEdit, 0);
            topPanel.Controls.SetChildIndex(lastNameEdit, 0);
            topPanel.Controls.SetChildIndex(middleNameEdit, 0);
            topPanel.Controls.SetChildIndex(addressControl, 0);
            topPanel.Controls.SetChildIndex(phoneLabel, 0);
            topPanel.Controls.SetChildIndex(emailLabel, 0);
            topPanel.Controls.SetChildIndex(phoneEdit, 0);
            topPanel.Controls.SetChildIndex(commentsEditor, 0);
            topPanel.Controls.SetChildIndex(emailEdit, 0);
            topPanel.Controls.SetChildIndex(firstNameCaption, 0);
            topPanel.Controls.SetChildIndex(firstNameEdit, 0);
            topPanel.Controls.SetChildIndex(genderLabel, 0);
            topPanel.Controls.SetChildIndex(licenseIdLabel, 0);
            topPanel.Controls.SetChildIndex(licenseIdEdit, 0);
            topPanel.Controls.SetChildIndex(urlLabel, 0);
            topPanel.Controls.SetChildIndex(urlEdit, 0);
            topPanel.Controls.SetChildIndex(genderComboBox, 0);
            topPanel.Controls.SetChildIndex(faxLabel, 0);
            topPanel.Controls.SetChildIndex(faxEdit, 0);
            topPanel.Controls.SetChildIndex(specialityLabel, 0);
            topPanel.Controls.SetChildIndex(otherIdLabel, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(contactsButton, 0);
            topPanel.Controls.SetChildIndex(specialityEdit, 0);
            topPanel.Controls.SetChildIndex(otherIdEdit, 0);
            gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new Point(0, 314);
            gridPanel.Size = new Size(1166, 363);
            rightPanel.Location = new Point(1087, 0);
            rightPanel.Size = new Size(79, 310);
            statusPanel.Size = new Size(79, 139);
            commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new Size(1166, 359);
            reportGrid.ShowGroupPanel = true;
            reportGrid.ShowFooter = true;
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(1166, 4);
            codeCaption.Appearance.FontSizeDelta = 1;
            codeCaption.Appearance.Options.UseFont = true;
            codeCaption.LabelText = ResourceStrings.GetString2(160893);
            codeCaption.Location = new Point(15, 17);
            codeCaption.Name = ResourceStrings.GetString2(158997);
            codeCaption.BadgeVisible = true;
            codeCaption.Size = new Size(52, 26);
            codeCaption.TabIndex = 25;
            codeCaption.TabStop = false;
            lastNameCaption.Appearance.FontSizeDelta = 1;
            lastNameCaption.Appearance.Options.UseFont = true;
            lastNameCaption.LabelText = ResourceStrings.GetString2(151852);
            lastNameCaption.Location = new Point(14, 44);
            lastNameCaption.Name = ResourceStrings.GetString2(158894);
            lastNameCaption.BadgeVisible = true;
            lastNameCaption.Size = new Size(78, 26);
            lastNameCaption.TabIndex = 26;
            lastNameCaption.TabStop = false;
            middleNameLabel.Appearance.FontSizeDelta = 1;
            middleNameLabel.Appearance.Options.UseFont = true;
            middleNameLabel.Location = new Point(15, 97);
            middleNameLabel.Name = ResourceStrings.GetString2(160096);
            middleNameLabel.Size = new Size(69, 14);
            middleNameLabel.TabIndex = 27;
            middleNameLabel.Text = ResourceStrings.GetString2(286403);
            codeEdit.Format = TextFormat.Text;
            codeEdit.Location = new Point(104, 14);
            codeEdit.Name = ResourceStrings.GetString2(183360);
            codeEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            codeEdit.Size = new Size(383, 20);
            codeEdit.TabIndex = 0;
            lastNameEdit.Format = TextFormat.Text;
            lastNameEdit.Location = new Point(104, 42);
            lastNameEdit.Name = ResourceStrings.GetString2(286435);
            lastNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            lastNameEdit.Size = new Size(383, 20);
            lastNameEdit.TabIndex = 1;
            middleNameEdit.Format = TextFormat.Text;
            middleNameEdit.Location = new Point(104, 96);
            middleNameEdit.Name = ResourceStrings.GetString2(286458);
            middleNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            middleNameEdit.Size = new Size(161, 20);
            middleNameEdit.TabIndex = 3;
            addressControl.Address = "";
            addressControl.Caption = ResourceStrings.GetString2(149663);
            addressControl.CityLabel = "";
            addressControl.CountryLabel = "";
            addressControl.IgnoredOnSearch = false;
            addressControl.Location = new Point(521, 11);
            addressControl.Name = ResourceStrings.GetString2(286500);
            addressControl.Size = new Size(397, 134);
            addressControl.StateLabel = "";
            addressControl.TabIndex = 9;
            addressControl.UseDefaultCountry = false;
            addressControl.ZipCodeExtra = "";
            addressControl.ZipCodeLabel = "";
            phoneEdit.Format = TextFormat.Phone;
            phoneEdit.Location = new Point(578, 149);
            phoneEdit.Name = ResourceStrings.GetString2(148694);
            phoneEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            phoneEdit.Properties.Mask.MaskType = MaskType.Regular;
            phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            phoneEdit.Size = new Size(123, 20);
            phoneEdit.TabIndex = 10;
            emailLabel.Appearance.FontSizeDelta = 1;
            emailLabel.Appearance.Options.UseFont = true;
            emailLabel.Location = new Point(527, 178);
            emailLabel.Name = ResourceStrings.GetString2(281400);
            emailLabel.Size = new Size(27, 14);
            emailLabel.TabIndex = 35;
            emailLabel.Text = ResourceStrings.GetString2(148639);
            phoneLabel.Appearance.FontSizeDelta = 1;
            phoneLabel.Appearance.Options.UseFont = true;
            phoneLabel.Location = new Point(527, 151);
            phoneLabel.Name = ResourceStrings.GetString2(161377);
            phoneLabel.Size = new Size(35, 14);
            phoneLabel.TabIndex = 34;
            phoneLabel.Text = ResourceStrings.GetString2(106992);
            commentsEditor.ButtonText = ResourceStrings.GetString2(17804);
            commentsEditor.Enabled = false;
            commentsEditor.Location = new Point(958, 42);
            commentsEditor.Name = ResourceStrings.GetString2(252065);
            commentsEditor.Size = new Size(118, 23);
            commentsEditor.TabIndex = 14;
            emailEdit.InputCasing = CharacterCasing.Lower;
            emailEdit.DisabledForeColor = Color.Empty;
            emailEdit.EditMask = "";
            emailEdit.MaskKind = MaskType.None;
            emailEdit.Location = new Point(578, 176);
            emailEdit.Name = ResourceStrings.GetString2(148724);
            emailEdit.ShowPlaceHolderChars = true;
            emailEdit.Size = new Size(340, 20);
            emailEdit.TabIndex = 12;
            firstNameEdit.Format = TextFormat.Text;
            firstNameEdit.Location = new Point(104, 69);
            firstNameEdit.Name = ResourceStrings.GetString2(286561);
            firstNameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            firstNameEdit.Size = new Size(383, 20);
            firstNameEdit.TabIndex = 2;
            firstNameCaption.Appearance.FontSizeDelta = 1;
            firstNameCaption.Appearance.Options.UseFont = true;
            firstNameCaption.LabelText = ResourceStrings.GetString2(151808);
            firstNameCaption.Location = new Point(14, 71);
            firstNameCaption.Name = ResourceStrings.GetString2(180448);
            firstNameCaption.BadgeVisible = true;
            firstNameCaption.Size = new Size(78, 26);
            firstNameCaption.TabIndex = 45;
            firstNameCaption.TabStop = false;
            genderLabel.Appearance.FontSizeDelta = 1;
            genderLabel.Appearance.Options.UseFont = true;
            genderLabel.Location = new Point(283, 99);
            genderLabel.Name = ResourceStrings.GetString2(193332);
            genderLabel.Size = new Size(40, 14);
            genderLabel.TabIndex = 49;
            genderLabel.Text = ResourceStrings.GetString2(107056);
            licenseIdEdit.Format = TextFormat.Text;
            licenseIdEdit.Location = new Point(104, 149);
            licenseIdEdit.Name = ResourceStrings.GetString2(292910);
            licenseIdEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            licenseIdEdit.Size = new Size(161, 20);
            licenseIdEdit.TabIndex = 6;
            licenseIdLabel.Appearance.FontSizeDelta = 1;
            licenseIdLabel.Appearance.Options.UseFont = true;
            licenseIdLabel.Location = new Point(15, 152);
            licenseIdLabel.Name = ResourceStrings.GetString2(193251);
            licenseIdLabel.Size = new Size(55, 14);
            licenseIdLabel.TabIndex = 51;
            licenseIdLabel.Text = ResourceStrings.GetString2(292935);
            urlEdit.Format = TextFormat.Text;
            urlEdit.Location = new Point(104, 176);
            urlEdit.Name = ResourceStrings.GetString2(191957);
            urlEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            urlEdit.Size = new Size(383, 20);
            urlEdit.TabIndex = 8;
            urlLabel.Appearance.FontSizeDelta = 1;
            urlLabel.Appearance.Options.UseFont = true;
            urlLabel.Location = new Point(15, 179);
            urlLabel.Name = ResourceStrings.GetString2(188171);
            urlLabel.Size = new Size(21, 14);
            urlLabel.TabIndex = 53;
            urlLabel.Text = ResourceStrings.GetString2(203077);
            genderComboBox.Location = new Point(360, 96);
            genderComboBox.Name = ResourceStrings.GetString2(286586);
            genderComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            genderComboBox.Size = new Size(127, 20);
            genderComboBox.TabIndex = 4;
            faxEdit.Format = TextFormat.Phone;
            faxEdit.Location = new Point(771, 149);
            faxEdit.Name = ResourceStrings.GetString2(148711);
            faxEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            faxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            faxEdit.Properties.Mask.MaskType = MaskType.Regular;
            faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            faxEdit.Size = new Size(147, 20);
            faxEdit.TabIndex = 11;
            faxLabel.Appearance.FontSizeDelta = 1;
            faxLabel.Appearance.Options.UseFont = true;
            faxLabel.Location = new Point(707, 151);
            faxLabel.Name = ResourceStrings.GetString2(188198);
            faxLabel.Size = new Size(18, 14);
            faxLabel.TabIndex = 56;
            faxLabel.Text = ResourceStrings.GetString2(148619);
            specialityLabel.Appearance.FontSizeDelta = 1;
            specialityLabel.Appearance.Options.UseFont = true;
            specialityLabel.Location = new Point(15, 124);
            specialityLabel.Name = ResourceStrings.GetString2(187967);
            specialityLabel.Size = new Size(50, 14);
            specialityLabel.TabIndex = 62;
            specialityLabel.Text = ResourceStrings.GetString2(292956);
            otherIdLabel.Appearance.FontSizeDelta = 1;
            otherIdLabel.Appearance.Options.UseFont = true;
            otherIdLabel.Location = new Point(283, 153);
            otherIdLabel.Name = ResourceStrings.GetString2(187994);
            otherIdLabel.Size = new Size(47, 14);
            otherIdLabel.TabIndex = 64;
            otherIdLabel.Text = ResourceStrings.GetString2(292977);
            contactsButton.ButtonText = ResourceStrings.GetString2(17821);
            contactsButton.Enabled = false;
            contactsButton.Location = new Point(958, 11);
            contactsButton.Name = ResourceStrings.GetString2(287000);
            contactsButton.SelectedAmount = 0;
            contactsButton.Size = new Size(118, 28);
            contactsButton.TabIndex = 13;
            contactsButton.TotalAmount = 0;
            contactsButton._buttonClickedEvent += EditContacts;
            specialityEdit.Format = TextFormat.Text;
            specialityEdit.Location = new Point(104, 123);
            specialityEdit.Name = ResourceStrings.GetString2(292994);
            specialityEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            specialityEdit.Size = new Size(383, 20);
            specialityEdit.TabIndex = 5;
            otherIdEdit.Format = TextFormat.Text;
            otherIdEdit.Location = new Point(360, 149);
            otherIdEdit.Name = ResourceStrings.GetString2(293021);
            otherIdEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            otherIdEdit.Size = new Size(127, 20);
            otherIdEdit.TabIndex = 7;
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1166, 677);
            MaximumSize = new Size(1200, 3000);
            MinimumSize = new Size(1200, 739);
            Name = ResourceStrings.GetString2(293042);
            Text = ResourceStrings.GetString2(17675);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)codeEdit.Properties).EndInit();
            ((ISupportInitialize)lastNameEdit.Properties).EndInit();
            ((ISupportInitialize)middleNameEdit.Properties).EndInit();
            ((ISupportInitialize)phoneEdit.Properties).EndInit();
            ((ISupportInitialize)firstNameEdit.Properties).EndInit();
            ((ISupportInitialize)licenseIdEdit.Properties).EndInit();
            ((ISupportInitialize)urlEdit.Properties).EndInit();
            ((ISupportInitialize)genderComboBox.Properties).EndInit();
            ((ISupportInitialize)faxEdit.Properties).EndInit();
            ((ISupportInitialize)specialityEdit.Properties).EndInit();
            ((ISupportInitialize)otherIdEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
