/*
 * Shows the locations of one reference lab in a grid and edits them in the panel above it. The
 * constructor builds the controls and gives the e-mail editor a regular-expression mask. It then
 * creates the location service, stores the lab id and calls Init. Init fetches that lab's
 * locations once and hands LoadGrid a set of callbacks: fill the editors when a row is opened,
 * copy them back into the entity on save, clear them for a new row, and flag missing fields.
 * Dispose releases the service the form created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LIS.Express.Controls.AddressControl;
using LIS.Express.Controls.AdvancedTextEdit;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Reference Lab Location Form class. It inherits <see cref="GridForm"/> 
    /// </summary>
    internal class LocationRefLabForm : GridForm
    {
        #region Private members
        /// <summary>
        /// Location Services
        /// </summary>
        private readonly LocationRefLabService _locationService;

        /// <summary>
        /// Reference Lab Id associated to the locations
        /// </summary>
        private int _referenceLaboratoryId;

        /// <summary>
        /// Not assigned in InitializeComponent, which is why Dispose uses a null-conditional call
        /// on it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the address text and the zip, city, state and country ids. Fill loads them, the
        /// save action reads each property back, and ClearAll empties them.
        /// </summary>
        private ExpressAddressControl AddressPanel;
        /// <summary>
        /// Short name editor. Input is upper-cased, and it is neither required nor recommended.
        /// </summary>
        private AdvancedTextEdit _txtShortName;
        private AdvancedTextEdit _txtName;
        /// <summary>
        /// Holds the location code. It is the one control added to the editor header, it is bound
        /// twice (BindControl and BindValue), and it is required.
        /// </summary>
        private AdvancedTextEdit NameEdit;
        /// <summary>
        /// Caption "Comments" beside the memo.
        /// </summary>
        private LabelControl SeparatorLabel;
        /// <summary>
        /// Caption "Short Name".
        /// </summary>
        private LabelControl FirstCaption;
        /// <summary>
        /// Badged caption "Name" with TabStop off, so tabbing skips it.
        /// </summary>
        private LabeledStatusBox SecondToggle;
        /// <summary>
        /// Badged caption "Code" with TabStop off.
        /// </summary>
        private LabeledStatusBox FirstToggle;
        /// <summary>
        /// Fax editor with the "(999) 000-0000" mask. It is bound and saved through Value.
        /// </summary>
        private AdvancedTextEdit FaxEdit;
        /// <summary>
        /// Caption "Fax", placed on the same row as FaxEdit.
        /// </summary>
        private LabelControl MobileLabel;
        private AdvancedTextEdit PhoneEdit;
        /// <summary>
        /// Caption "Email", placed on the same row as ZipCodeEdit.
        /// </summary>
        private LabelControl PhoneSeparatorLabel;
        private LabelControl PhoneLabel;
        /// <summary>
        /// Holds the e-mail address. Input is lower-cased, and its mask is replaced at run time in
        /// the constructor.
        /// </summary>
        private MaskedTextEditor ZipCodeEdit;
        /// <summary>
        /// Comments memo. Unlike the other text fields it has no BindValue; only the load callback
        /// writes it and only the save action reads it.
        /// </summary>
        private MemoEdit _mmCommnets;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LocationRefLabForm"/> class.
        /// </summary>
        public LocationRefLabForm(int refLabId)
        {
            // Creates every control field. The mask lines below and the callbacks in Init
            // dereference these fields, so nothing may run before this call.
            InitializeComponent();
            // The mask text is taken from the control's own validation message and treated as a
            // regular expression. This overrides the empty mask and None kind set in
            // InitializeComponent, so it must run after it.
            ZipCodeEdit.EditMask = ZipCodeEdit.GetValidationMessage();
            ZipCodeEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            // InitializeComponent set placeholders on; turning them off keeps the
            // regular-expression mask from showing placeholder characters in the empty e-mail box.
            ZipCodeEdit.ShowPlaceHolderChars = false;
            // The service must exist before Init, which reads it for the initial load and for
            // saving.
            _locationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LocationRefLabService>();
            // Must be set before Init, since both the initial query and the save action read it.
            _referenceLaboratoryId = refLabId;
            // The grid is filled only here. Changing _referenceLaboratoryId later would affect
            // which lab is stamped on saved rows, but not which rows are listed.
            Init();
        }

        /// <summary>
        /// Performs necessary application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">Indicates if this method was call from the Dispose method</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the service and container are left alone, and only the base
            // class runs.
            if (disposing)
            {
                // The form creates the service and so disposes it. components is null when the
                // designer added no container-owned parts, hence the null check.
                _locationService.Dispose();
                components?.Dispose();
            }

            // Always reached, so the base form releases its own resources whether or not disposing
            // is set.
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize datasource
        /// </summary>
        private void Init() 
        {
            // Projects only the columns the grid shows. Active becomes a localized Active or
            // Inactive text for the status column.
            Func<IQueryable<LocationRefLab>, IQueryable<LocationRefLabDTO>> projectToDto = entity => entity.Select(x => new LocationRefLabDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                ShortName = x.ShortName,
                Active = x.Active,
                StatusFormatted = x.Active ? LIS.Properties.Resources.Active : LIS.Properties.Resources.Inactive,
            });

            // Runs once at construction, so the grid lists only the locations of the lab id given
            // then. The service call runs on a worker thread while the UI thread blocks on Result
            // until it returns.
            var entities = System.Threading.Tasks.Task.Run(() => _locationService.GetEntitiesByRefLab(_referenceLaboratoryId)).Result;

            // LoadGrid receives an identity query and a fluent editor configuration. OnDtoLoaded
            // runs when a row is opened for edit or copy, AddRowAction runs on save, the event
            // handler clears the editors, OnResultLoaded validates, and OnQueryBuilt binds the
            // prefetched entities. The grid shows four columns: Code, Name, Short Name and the
            // status text, which has an empty caption.
            this.LoadGrid<LocationRefLab, LocationRefLabDTO>(
                entity => entity,
                editor => editor.AddHeaderControls(new Control[] { NameEdit })

                //sets the function to be executed after the fill the edit form to edit or copy  
                .OnDtoLoaded(entity =>
                {
                    // NameEdit holds the code and ZipCodeEdit holds the e-mail, matching the
                    // bindings and the save action below. Keep all three in step when renaming or
                    // moving controls.
                    NameEdit.Text = entity.Code;
                    _txtName.Text = entity.Name;
                    _txtShortName.Text = entity.ShortName;
                    PhoneEdit.Text = entity.Phone;
                    FaxEdit.Text = entity.Fax;
                    ZipCodeEdit.Text = entity.Email;
                    // The memo is set through Text, because it is a MemoEdit rather than an
                    // AdvancedTextEdit.
                    _mmCommnets.Text = entity.Comments;
                    // Fill takes the ids from the smallest area up to the largest: zip code, city,
                    // state, then country. Keep this argument order when changing the call; the
                    // save action reads each id by name instead.
                    AddressPanel.Fill(entity.Address, entity.ZipCodeExtra, entity.ZipCodeId, entity.CityId, entity.StateId,
                        entity.CountryId);
                })

                //sets the function to be execute to fil the entity form entity data base to save it.  
                .AddRowAction((entity, IsAdd) =>
                {
                    // The lab id is stamped on every save, so added or copied rows always belong
                    // to this form's lab, whatever the edited entity held.
                    entity.ReferenceLaboratoryId = this._referenceLaboratoryId;
                    // NameEdit upper-cases typed input, so a code typed as "abc" is saved as
                    // "ABC".
                    entity.Code = NameEdit.Text;
                    entity.Name = _txtName.Text;
                    entity.ShortName = _txtShortName.Text;
                    // The memo text is saved as typed. It has no casing or validation.
                    entity.Comments = _mmCommnets.Text;
                    // Each address part is copied one by one. Any new property on the address
                    // panel needs its own line here, or it will not be saved.
                    entity.Address = AddressPanel.Address;
                    entity.ZipCodeExtra = AddressPanel.ZipCodeExtra;
                    entity.CountryId = AddressPanel.CountryId;
                    entity.StateId = AddressPanel.StateId;
                    entity.CityId = AddressPanel.CityId;
                    entity.ZipCodeId = AddressPanel.ZipCodeId;
                    // Phone and fax are saved from Value while the text fields use Text. The phone
                    // check below also reads Value, so the warning follows what is actually
                    // stored.
                    entity.Phone = PhoneEdit.Value;
                    entity.Fax = FaxEdit.Value;
                    // ZipCodeEdit lower-cases typed input, so the stored e-mail is lower-case.
                    entity.Email = ZipCodeEdit.Text;
                })
                .AddEventHandler((sender, args) =>
                {
                    // Clears every editor field, including the address panel. Any field added to
                    // the editor must be cleared here as well, or its old value carries into the
                    // next add.
                    NameEdit.Clear();
                    _txtName.Clear();
                    _txtShortName.Clear();
                    // The memo is cleared by assigning an empty string rather than calling Clear
                    // as the text editors do.
                    _mmCommnets.Text = string.Empty;
                    AddressPanel.ClearAll();
                    PhoneEdit.Clear();
                    FaxEdit.Clear();
                    // The masked editor is emptied with ClearText.
                    ZipCodeEdit.ClearText();
                }, true)

                //Sets the function to validate the entity fields
                .OnResultLoaded(validationResult =>
                      {
                          //adds an error with an error icon at right and a message using Required Field Message
                          if (string.IsNullOrEmpty(NameEdit.Text))
                          {
                              // A missing code or name sets HasErrors at the Submitted stage,
                              // while a missing phone only sets HasWarnings at the Approved stage.
                              // Code and name are required, and phone is only recommended.
                              SetFieldError(NameEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage,
                                  ErrorIconAlignment.MiddleRight);

                              // The checks do not return early, so one save can flag both code and
                              // name at once. IsNullOrEmpty lets whitespace through: a code of "
                              // " is not flagged.
                              validationResult.HasErrors = true;
                          }

                          //adds an error with an error icon at right and a message using Required Field Message
                          if (string.IsNullOrEmpty(_txtName.Text))
                          {
                              // Same required-field rule as the code: an empty name marks the
                              // field and sets HasErrors.
                              SetFieldError(_txtName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage,
                                  ErrorIconAlignment.MiddleRight);

                              // HasErrors may already be true from the code check; setting it
                              // again is harmless.
                              validationResult.HasErrors = true;
                          }

                          //adds a warning with a warning icon at right and a message using Recommended Field Message
                          if (string.IsNullOrEmpty(PhoneEdit.Value))
                          {
                              // Only the phone is checked. An empty fax or e-mail raises no error
                              // or warning.
                              SetFieldError(PhoneEdit, ReviewStage.Approved,
                                  LIS.Properties.Resources.RecommendedFieldMessage, ErrorIconAlignment.MiddleRight);

                              // Only HasWarnings is set here, so a missing phone alone never sets
                              // HasErrors.
                              validationResult.HasWarnings = true;
                          }
                      })

                //binds the code, name, short name, phone, fax and email controls with the entity properties
                .BindControl(entity => entity.Code, NameEdit, "", false, "", false, true)
                .BindValue(entity => entity.Code, NameEdit, control => control.Text)
                .BindValue(entity => entity.Name, _txtName, control => control.Text)
                .BindValue(entity => entity.ShortName, _txtShortName, control => control.Text)
                .BindValue(entity => entity.Phone, PhoneEdit, control => control.Value)
                .BindValue(entity => entity.Fax, FaxEdit, control => control.Value)
                .BindValue(entity => entity.Email, ZipCodeEdit, control => control.Text)
                .OnQueryBuilt(grid => grid.BindRows(entities, projectToDto,
                    LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack).WithMultiSelect(true)
                    .ConfigureColumn(
                        entity => entity.Code,
                        edit => edit.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(
                        entity => entity.Name,
                        null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(
                        entity => entity.ShortName,
                        edit => edit.WithCaption("Short Name"),
                        null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(
                        entity => entity.StatusFormatted,
                        edit => edit.WithCaption(""),
                        null, null, null, false, Priority2.None, null, false)),
                null,
                false,
                true);
        }

        /// <summary>
        /// Creates and lays out the form controls
        /// </summary>
        private void InitializeComponent()
        {
            this.FirstToggle = new LabeledStatusBox();
            this.SecondToggle = new LabeledStatusBox();
            this.FirstCaption = new LabelControl();
            this.SeparatorLabel = new LabelControl();
            this.NameEdit = new AdvancedTextEdit();
            this._txtName = new AdvancedTextEdit();
            this._txtShortName = new AdvancedTextEdit();
            this.AddressPanel = new ExpressAddressControl();
            this.PhoneEdit = new AdvancedTextEdit();
            this.PhoneSeparatorLabel = new LabelControl();
            this.PhoneLabel = new LabelControl();
            this.FaxEdit = new AdvancedTextEdit();
            this.MobileLabel = new LabelControl();
            this.ZipCodeEdit = new MaskedTextEditor();
            this._mmCommnets = new MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mmCommnets.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._mmCommnets);
            this.topPanel.Controls.Add(this.ZipCodeEdit);
            this.topPanel.Controls.Add(this.FaxEdit);
            this.topPanel.Controls.Add(this.MobileLabel);
            this.topPanel.Controls.Add(this.PhoneEdit);
            this.topPanel.Controls.Add(this.PhoneSeparatorLabel);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.AddressPanel);
            this.topPanel.Controls.Add(this._txtShortName);
            this.topPanel.Controls.Add(this._txtName);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(966, 275);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SecondToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
            this.topPanel.Controls.SetChildIndex(this.SeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this._txtName, 0);
            this.topPanel.Controls.SetChildIndex(this._txtShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.AddressPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneSeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.MobileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.FaxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ZipCodeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._mmCommnets, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(966, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(887, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 104);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(966, 352);
            this.reportGrid.ShowRowIndicator = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(966, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = "Code";
            this.FirstToggle.Location = new System.Drawing.Point(15, 17);
            this.FirstToggle.Name = "FirstToggle";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(52, 26);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.Appearance.FontSizeDelta = 1;
            this.SecondToggle.Appearance.Options.UseFont = true;
            this.SecondToggle.LabelText = "Name";
            this.SecondToggle.Location = new System.Drawing.Point(14, 44);
            this.SecondToggle.Name = "SecondToggle";
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(53, 26);
            this.SecondToggle.TabIndex = 26;
            this.SecondToggle.TabStop = false;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.FontSizeDelta = 1;
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(15, 72);
            this.FirstCaption.Name = "FirstCaption";
            this.FirstCaption.Size = new System.Drawing.Size(65, 14);
            this.FirstCaption.TabIndex = 27;
            this.FirstCaption.Text = "Short Name";
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(15, 100);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new System.Drawing.Size(53, 14);
            this.SeparatorLabel.TabIndex = 28;
            this.SeparatorLabel.Text = "Comments";
            // 
            // NameEdit
            // 
            this.NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(104, 14);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.NameEdit.Size = new System.Drawing.Size(322, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // _txtName
            // 
            this._txtName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtName.Location = new System.Drawing.Point(104, 42);
            this._txtName.Name = "_txtName";
            this._txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtName.Size = new System.Drawing.Size(322, 20);
            this._txtName.TabIndex = 1;
            // 
            // _txtShortName
            // 
            this._txtShortName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._txtShortName.Location = new System.Drawing.Point(104, 70);
            this._txtShortName.Name = "_txtShortName";
            this._txtShortName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._txtShortName.Size = new System.Drawing.Size(322, 20);
            this._txtShortName.TabIndex = 2;
            // 
            // AddressPanel
            // 
            this.AddressPanel.Address = "";
            this.AddressPanel.Caption = "Address";
            this.AddressPanel.CityLabel = "";
            this.AddressPanel.CountryLabel = "";
            this.AddressPanel.IgnoredOnSearch = false;
            this.AddressPanel.Location = new System.Drawing.Point(459, 7);
            this.AddressPanel.Name = "AddressPanel";
            this.AddressPanel.Size = new System.Drawing.Size(397, 113);
            this.AddressPanel.StateLabel = "";
            this.AddressPanel.TabIndex = 4;
            this.AddressPanel.UseDefaultCountry = false;
            this.AddressPanel.ZipCodeExtra = "";
            this.AddressPanel.ZipCodeLabel = "";
            // 
            // PhoneEdit
            // 
            this.PhoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.PhoneEdit.Location = new System.Drawing.Point(709, 125);
            this.PhoneEdit.Name = "PhoneEdit";
            this.PhoneEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.PhoneEdit.Properties.Mask.EditMask = "(999) 000-0000";
            this.PhoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.PhoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PhoneEdit.Size = new System.Drawing.Size(147, 20);
            this.PhoneEdit.TabIndex = 6;
            // 
            // PhoneSeparatorLabel
            // 
            this.PhoneSeparatorLabel.Appearance.FontSizeDelta = 1;
            this.PhoneSeparatorLabel.Appearance.Options.UseFont = true;
            this.PhoneSeparatorLabel.Location = new System.Drawing.Point(465, 154);
            this.PhoneSeparatorLabel.Name = "PhoneSeparatorLabel";
            this.PhoneSeparatorLabel.Size = new System.Drawing.Size(27, 14);
            this.PhoneSeparatorLabel.TabIndex = 35;
            this.PhoneSeparatorLabel.Text = "Email";
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new System.Drawing.Point(647, 127);
            this.PhoneLabel.Name = "PhoneLabel";
            this.PhoneLabel.Size = new System.Drawing.Size(35, 14);
            this.PhoneLabel.TabIndex = 34;
            this.PhoneLabel.Text = "Phone";
            // 
            // FaxEdit
            // 
            this.FaxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.FaxEdit.Location = new System.Drawing.Point(516, 125);
            this.FaxEdit.Name = "FaxEdit";
            this.FaxEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            this.FaxEdit.Properties.Mask.EditMask = "(999) 000-0000";
            this.FaxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.FaxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FaxEdit.Size = new System.Drawing.Size(123, 20);
            this.FaxEdit.TabIndex = 5;
            // 
            // MobileLabel
            // 
            this.MobileLabel.Appearance.FontSizeDelta = 1;
            this.MobileLabel.Appearance.Options.UseFont = true;
            this.MobileLabel.Location = new System.Drawing.Point(465, 127);
            this.MobileLabel.Name = "MobileLabel";
            this.MobileLabel.Size = new System.Drawing.Size(18, 14);
            this.MobileLabel.TabIndex = 37;
            this.MobileLabel.Text = "Fax";
            // 
            // ZipCodeEdit
            // 
            this.ZipCodeEdit.InputCasing = CharacterCasing.Lower;
            this.ZipCodeEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.ZipCodeEdit.EditMask = "";
            this.ZipCodeEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.ZipCodeEdit.Location = new System.Drawing.Point(516, 152);
            this.ZipCodeEdit.Name = "ZipCodeEdit";
            this.ZipCodeEdit.ShowPlaceHolderChars = true;
            this.ZipCodeEdit.Size = new System.Drawing.Size(340, 20);
            this.ZipCodeEdit.TabIndex = 7;
            // 
            // _mmCommnets
            // 
            this._mmCommnets.Location = new System.Drawing.Point(104, 98);
            this._mmCommnets.Name = "_mmCommnets";
            this._mmCommnets.Size = new System.Drawing.Size(322, 76);
            this._mmCommnets.TabIndex = 3;
            // 
            // LocationRefLabForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(966, 635);
            this.MaximumSize = new System.Drawing.Size(1000, 3000);
            this.MinimumSize = new System.Drawing.Size(1000, 697);
            this.Name = "LocationRefLabForm";
            this.Text = "Locations";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._txtShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mmCommnets.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
