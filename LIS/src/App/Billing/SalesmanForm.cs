/*
 * Edits salesman records in a grid-backed form. The constructor sets up the email mask and obtains
 * a SalesmanService, then InitDataSource loads every salesman and registers this form's callbacks
 * with the grid editor. When a row is loaded, OnRecord copies entity fields into the designer
 * controls and caches client and contact ids. OnPopulateModel copies the controls back into an
 * entity, OnClear resets them, and OnValidating flags missing fields. Clients, contacts and
 * comments are edited through toolbar controls that write straight to the service for the selected
 * id. Several control names do not match what they hold: EmailEdit carries the first name,
 * ZipCodeEdit the email and DocumentEdit the gender.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.AccessDbRelation;
    using LIS.Express.Controls.ButtonComments;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.Core.BusinessLogic.Services.LabManagement;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Resources = LIS.Properties.Resources;

    /// <summary> A form edit salesman. </summary>
    /// <seealso cref="GridForm"/>
    [Area(typeof(LocaleEntry24))]
    internal partial class SalesmanForm : GridForm
    {
        /// <summary> The salesman service. </summary>
        private readonly SalesmanService _salesmanService;

        /// <summary> List of identifiers for the initial clients. </summary>
        private List<int> selectedIds;

        /// <summary> List of identifiers for the initial contacts. </summary>
        private List<int> selectedContactIds;

        /// <summary> Initializes a new instance of the <see cref="SalesmanForm"/> class. </summary>
        public SalesmanForm()
        {
            this.InitializeComponent();
            // The designer leaves ZipCodeEdit with an empty mask of kind None. Here the mask text
            // comes from the control's own GetValidationMessage and is applied as a
            // regular-expression mask, with placeholder characters hidden. This must run after
            // InitializeComponent, or the designer values would overwrite it.
            this.ZipCodeEdit.EditMask = this.ZipCodeEdit.GetValidationMessage();
            this.ZipCodeEdit.MaskKind = MaskType.RegEx;
            this.ZipCodeEdit.ShowPlaceHolderChars = false;

            // The service is created once per form and disposed in Dispose, so every handler below
            // shares this single instance for loading and saving.
            this._salesmanService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<SalesmanService>();
            // Both fields start out pointing at one shared list. They only become separate lists
            // when OnRecord, EditClients or EditContacts assigns new ones.
            this.selectedIds = this.selectedContactIds = new List<int>();

            this.InitDataSource();
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component"/>
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The service and the component container are released only on an explicit dispose.
            // The null-conditional is needed because InitializeComponent never assigns components.
            if (disposing)
            {
                this._salesmanService.Dispose();
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> Initializes the data source. </summary>
        private void InitDataSource()
        {
            // This projection turns salesman entities into the grid's row DTOs. It is passed to
            // BindRows below rather than applied here.
            Func<IQueryable<MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman>, IQueryable<SalesmanDTO>> salesmanSource = query =>
            {
                // Both status captions are looked up once, before Select runs, so each row only
                // picks one of two already-resolved strings according to Active.
                string activeText = ResourceStrings.GetString2(323052);
                string inactiveText = ResourceStrings.GetString2(323065);

                return query.Select(salesman => new SalesmanDTO
                {
                    Id = salesman.Id,
                    Code = salesman.Code,
                    LastName = salesman.LastName,
                    FirstName = salesman.FirstName,
                    Active = salesman.Active,
                    StatusFormatted = salesman.Active ? activeText : inactiveText
                });
            };

            // All salesman entities are fetched synchronously before the grid is configured,
            // because the OnQueryBuilt callback binds rows to this query.
            IQueryable<MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman> salesmen = Task.Run(() => this._salesmanService.GetAllEntities()).Result;

            // The editor chain wires this form into the grid. OnDtoLoaded gets OnRecord,
            // AddRowAction gets OnPopulateModel, AddEventHandler gets OnClear, and OnResultLoaded
            // gets OnValidating. Each BindValue pairs an entity property with the control that
            // holds it. For example, FirstName is read from EmailEdit.Text and Email from
            // ZipCodeEdit.Text, matching the hand-written copies in OnRecord and OnPopulateModel.
            this.LoadGrid<MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman, SalesmanDTO>(query => query, editor =>
            {
                editor.AddHeaderControls(this.NameEdit)
                      .AddToolbarControls(this.clientsButton, this.contactsButton, this.commentsEditor)
                      .OnDtoLoaded(this.OnRecord)
                      .AddRowAction(this.OnPopulateModel)
                      .AddEventHandler(this.OnClear, true)
                      .OnResultLoaded(this.OnValidating)
                      .BindControl(salesman => salesman.Code, this.NameEdit, "", false, "", false, false)
                      .BindValue(salesman => salesman.Code, this.NameEdit, edit => edit.Text)
                      .BindValue(salesman => salesman.LastName, this.SurnameEdit, edit => edit.Text)
                      .BindValue(salesman => salesman.FirstName, this.EmailEdit, edit => edit.Text)
                      .BindValue(salesman => salesman.MiddleName, this.CityEdit, edit => edit.Text)
                      .BindValue(salesman => salesman.NickName, this.StateEdit, edit => edit.Text)
                      .BindValue(salesman => salesman.BirthDate, this.BirthDateAgeEdit, edit => edit.Value)
                      .BindValue(salesman => salesman.Phone, this.PhoneEdit, edit => edit.Value)
                      .BindValue(salesman => salesman.Mobile, this.MobilePhoneEdit, edit => edit.Value)
                      .BindValue(salesman => salesman.Fax, this.FaxEdit, edit => edit.Value)
                      .BindValue(salesman => salesman.Email, this.ZipCodeEdit, edit => edit.Text)
                      .OnQueryBuilt(grid =>
                      {
                          // Rows come from the salesmen query through the salesmanSource
                          // projection, and multi-select is enabled. Four columns are configured:
                          // Code (auto-sized to displayed cells), LastName, FirstName and the
                          // formatted status.
                          grid.BindRows(salesmen, salesmanSource, GridDataSourceType.FeedBack)
                              .WithMultiSelect(true)
                              .ConfigureColumn(salesman => salesman.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                              .ConfigureColumn(salesman => salesman.LastName, column => column.WithCaption(Resources.LastName), null, null, null, false, Priority2.None, null, false)
                              .ConfigureColumn(salesman => salesman.FirstName, column => column.WithCaption(Resources.FirstName), null, null, null, false, Priority2.None, null, false)
                              .ConfigureColumn(salesman => salesman.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
                      });
            }, null, false, true);

            // The gender list has to be populated before any record is loaded, so that OnRecord
            // can assign a value to DocumentEdit.
            this.InitComboGender();
            // The toolbar adorners are shown only while this form is the active window.
            this.Activated += this.ShowButtons;
            this.Deactivate += this.HideButtons;
            // Before a comment save, LoadComments reloads the stored comments. After the save,
            // SaveComments writes the editor's selection back through the service.
            this.commentsEditor.BeforeSave += this.LoadComments;
            this.commentsEditor.WithTypeComment(TypeComment.Comment);
            this.commentsEditor.AfterSave += this.SaveComments;
        }

        /// <summary> Initializes the combo gender. </summary>
        private void InitComboGender()
        {
            // One item is added for every Gender enum value. Each item pairs the display text from
            // EnumHelper with the enum value, and DocumentEdit starts out on Gender.None.
            this.DocumentEdit.Properties.Items.AddRange(Enum.GetValues(typeof(Gender)).Cast<Gender>().Select(type => new EnumItem(EnumHelper.ValueToString(type, true), type)).ToList());
            this.DocumentEdit.SelectedItem = Gender.None;
        }

        /// <summary> Executes the record.</summary>
        /// <param name="salesman"> The salesman.</param>
        private void OnRecord(MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman salesman)
        {
            // Copies the loaded entity into the controls, using the same field-to-control pairing
            // as the BindValue calls.
            this.NameEdit.Text = salesman.Code;
            this.SurnameEdit.Text = salesman.LastName;
            this.EmailEdit.Text = salesman.FirstName;
            this.CityEdit.Text = salesman.MiddleName;
            this.StateEdit.Text = salesman.NickName;
            this.BirthDateAgeEdit.Value = salesman.BirthDate;
            // DocumentEdit receives the entity's Gender as stored, and OnPopulateModel writes it
            // back as a string.
            this.DocumentEdit.EditValue = salesman.Gender;
            this.PhoneEdit.Text = salesman.Phone;
            this.MobilePhoneEdit.Text = salesman.Mobile;
            this.FaxEdit.Text = salesman.Fax;
            this.ZipCodeEdit.Text = salesman.Email;
            // The address control is filled from the free-text address, the extra zip code part,
            // and the zip, city, state and country ids in one call.
            this.AddressSelector.Fill(salesman.Address, salesman.ZipCodeExtra, salesman.ZipCodeId, salesman.CityId, salesman.StateId, salesman.CountryId);
            // The comment editor takes the entity's comments, and RefreshBadge then updates its
            // indicator to match.
            this.commentsEditor.AddComment(salesman.Comments);
            this.commentsEditor.RefreshBadge();
            // The counts come from the entity's loaded collections. The designer disables both
            // buttons, and this is where they become usable once a record exists.
            this.clientsButton.SelectedAmount = salesman.Clients.Count;
            this.contactsButton.SelectedAmount = salesman.Contacts.Count;
            this.clientsButton.Enabled = true;
            this.contactsButton.Enabled = true;

            // Client ids are taken from ClientId on each link, while contact ids are taken from
            // each contact's own Id.
            this.selectedIds = salesman.Clients.Select(c => c.ClientId).ToList();
            this.selectedContactIds = salesman.Contacts.Select(c => c.Id).ToList();
        }

        /// <summary>
        /// populates the supplied <see cref="MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman"/> with the field values.
        /// </summary>
        /// <param name="salesman"> The salesman.</param>
        /// <param name="record"> True to record.</param>
        private void OnPopulateModel(MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen.Salesman salesman, bool record)
        {
            // This is the reverse of OnRecord: each control's content is written into the entity.
            salesman.Code = this.NameEdit.Text;
            salesman.LastName = this.SurnameEdit.Text;
            salesman.FirstName = this.EmailEdit.Text;
            salesman.MiddleName = this.CityEdit.Text;
            salesman.NickName = this.StateEdit.Text;
            salesman.BirthDate = this.BirthDateAgeEdit.Value;
            // When nothing is selected, EditValue is null and Gender becomes null rather than an
            // empty string.
            salesman.Gender = this.DocumentEdit.EditValue?.ToString();
            salesman.Address = this.AddressSelector.Address;
            salesman.ZipCodeExtra = this.AddressSelector.ZipCodeExtra;
            salesman.CountryId = this.AddressSelector.CountryId;
            salesman.StateId = this.AddressSelector.StateId;
            salesman.CityId = this.AddressSelector.CityId;
            salesman.ZipCodeId = this.AddressSelector.ZipCodeId;
            // Phone, mobile and fax are read through Value, which is also the member OnValidating
            // tests, rather than through Text.
            salesman.Phone = this.PhoneEdit.Value;
            salesman.Mobile = this.MobilePhoneEdit.Value;
            salesman.Fax = this.FaxEdit.Value;
            salesman.Email = this.ZipCodeEdit.Text;
        }

        /// <summary> Executes the clear event.</summary>
        /// <param name="sender"> Source of the event.</param>
        /// <param name="e">      Event information.</param>
        private void OnClear(object sender, EventArgs e)
        {
            // Resets every control that OnRecord fills, so the form is blank for a new record.
            this.NameEdit.Clear();
            this.SurnameEdit.Clear();
            this.EmailEdit.Clear();
            this.CityEdit.Clear();
            this.StateEdit.Clear();
            this.BirthDateAgeEdit.Clear();
            this.DocumentEdit.EditValue = null;
            this.PhoneEdit.Clear();
            this.MobilePhoneEdit.Clear();
            this.FaxEdit.Clear();
            // ZipCodeEdit, which holds the email, is cleared with ClearText, and the address
            // control with ClearAll.
            this.ZipCodeEdit.ClearText();
            this.AddressSelector.ClearAll();
            this.commentsEditor.ClearComments();
            // Clearing the cached id lists and zeroing both counts keeps the buttons consistent
            // with the blank form. The buttons' Enabled state is left unchanged.
            this.selectedIds.Clear();
            this.selectedContactIds.Clear();
            this.clientsButton.SelectedAmount = 0;
            this.contactsButton.SelectedAmount = 0;
        }

        /// <summary> Executes the validating event.</summary>
        /// <param name="e"> Validation information.</param>
        private void OnValidating(ValidationState e)
        {
            // Every check runs independently, so one pass flags all missing fields instead of
            // stopping at the first. Empty mobile or phone only sets a recommended-field warning.
            // For example, an empty code plus an empty phone marks both controls and sets both
            // HasErrors and HasWarnings.
            if (string.IsNullOrEmpty(this.MobilePhoneEdit.Value))
            {
                this.SetFieldError(this.MobilePhoneEdit, ReviewStage.Approved, Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasWarnings = true;
            }

            if (string.IsNullOrEmpty(this.PhoneEdit.Value))
            {
                this.SetFieldError(this.PhoneEdit, ReviewStage.Approved, Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasWarnings = true;
            }

            // EmailEdit holds the first name. Together with SurnameEdit (last name) and NameEdit
            // (code), it is a required field, and an empty value sets HasErrors.
            if (string.IsNullOrEmpty(this.EmailEdit.Text))
            {
                this.SetFieldError(this.EmailEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.SurnameEdit.Text))
            {
                this.SetFieldError(this.SurnameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.NameEdit.Text))
            {
                this.SetFieldError(this.NameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }
        }

        private void EditClients(object sender, EventArgs e)
        {
            // Client links belong to a saved salesman, so without a selected row there is no id to
            // relate them to.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            // The splash only covers building the dialog and is closed before the current links
            // are fetched.
            SplashHelper.ShowSplashForm(this, true, true, Resources.Data, Resources.Loading_Clients, false, false, ParentFormState.Locked);
            RelationDialog form = new RelationDialog();
            SplashHelper.CloseSplash(true);

            // The starting ids are read fresh from the service for the selected salesman, not from
            // the cached selectedIds.
            ClientSalesmanAccessDbRelation initParameters = new ClientSalesmanAccessDbRelation()
            {
                Id = this.SelectedId.Value,
                ListIds = this._salesmanService.GetClients(this.SelectedId.Value).ToList()
            };

            // The browser gets two column sets. The first lists Code and Name with descending
            // order. The second adds Commission as a numeric column with percentage formatting and
            // no sort order.
            IRelationEngine engine = form.ShowBrowserForSource<ClientSalesmanDTO, ClientEditForm>(
                initParameters,
                Resources.lblClients,
                query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(client => client.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(client => client.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(client => client.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(client => client.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(client => client.Commission, null, null, null, null, null, false, Priority2.Normal, null, FormatType.Numeric, MaskType.Numeric, Resources.Format_Porcentage, false), ColumnSortOrder.None),
                false);

            // Changes are persisted only when the dialog returns OK. Any other result discards
            // them and leaves the button count unchanged.
            if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, Resources.Data, Resources.Saving_Clients, false, false, ParentFormState.Locked);
                // All rows left in the relation engine are taken as the full new client list,
                // passed to UpdateClientSalesmen, and then cached with their count.
                List<ClientSalesmanDTO> models = engine.GetAll().Cast<ClientSalesmanDTO>().ToList();

                this._salesmanService.UpdateClientSalesmen(this.SelectedId.Value, models);
                this.selectedIds = models.Select(s => s.Id).ToList();
                this.clientsButton.SelectedAmount = models.Count();
                SplashHelper.CloseSplash(true);
            }
        }

        private void EditContacts(object sender, EventArgs e)
        {
            // Same guard as EditClients: contacts can only be related to a selected salesman.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, Resources.Data, Resources.Loading_Contacts, false, false, ParentFormState.Locked);
            RelationDialog form = new RelationDialog();
            SplashHelper.CloseSplash(true);

            ContactRelation initParameters = new ContactRelation()
            {
                Id = this.SelectedId.Value,
                ListIds = this._salesmanService.GetContacts(this.SelectedId.Value).ToList()
            };

            // Four contact columns are set up twice: once with descending order and once with no
            // sort order. The status column uses the same resource caption as the salesman grid.
            IRelationEngine engine = form.ShowBrowserForSource<ContactDTO, ContactEditForm>(
                initParameters,
                Resources.Contact,
                query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(contact => contact.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(contact => contact.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.Phone, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(contact => contact.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.None),
                false);

            if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, Resources.Data, Resources.Saving_Clients, false, false, ParentFormState.Locked);
                // Contacts are saved by id only. The engine's id array both replaces the stored
                // contacts and becomes the cached list and the button count.
                int[] ids = engine.GetIds();

                this._salesmanService.UpdateContacts(this.SelectedId.Value, ids);
                this.selectedContactIds = ids.ToList();
                this.contactsButton.SelectedAmount = ids.Count();
                SplashHelper.CloseSplash(true);
            }
        }

        private void SaveComments(object sender, EventArgs e)
        {
            // Runs after the comment editor saves. Without a selected salesman, there is no record
            // to attach comments to.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, Resources.Data, Resources.Saving_Comments, false, true, ParentFormState.Locked);
            // The try/finally closes the splash even when SetComments throws, so the form is not
            // left locked.
            try
            {
                this._salesmanService.SetComments(this.SelectedId.Value, this.commentsEditor.GetSelectionKey());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void LoadComments(object sender, EventArgs e)
        {
            // Runs before the comment editor saves. It replaces whatever the editor holds with the
            // comments currently stored for this salesman, then refreshes the badge.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            this.commentsEditor.ClearComments();
            this.commentsEditor.AddComment(this._salesmanService.GetComments(this.SelectedId.Value));
            this.commentsEditor.RefreshBadge();
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            // On activation, the adorners of the clients, contacts and comments controls are
            // shown.
            this.clientsButton.ShowUIManager(true);
            this.contactsButton.ShowUIManager(true);
            this.commentsEditor.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            // On deactivation, the same three adorners are hidden, so another window does not show
            // this form's badges over it.
            this.clientsButton.ShowUIManager(false);
            this.contactsButton.ShowUIManager(false);
            this.commentsEditor.SetAdornerVisible(false);
        }
    }
}
