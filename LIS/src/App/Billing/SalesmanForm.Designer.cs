namespace App.Billing
{
    using DevExpress.XtraEditors;
    using LIS.Express.Controls.AddressControl;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.Button;
    using LIS.Express.Controls.Patient;

    /// <summary>
    /// A form edit salesman.
    /// </summary>
    /// <seealso cref="GridForm"/>
    internal partial class SalesmanForm
    {
        /// <summary> The components container. </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> The address control. </summary>
        private ExpressAddressControl AddressSelector;

        /// <summary> The nick name edit. </summary>
        private AdvancedTextEdit StateEdit;

        /// <summary> The middle name edit. </summary>
        private AdvancedTextEdit CityEdit;

        /// <summary> The last name edit. </summary>
        private AdvancedTextEdit SurnameEdit;

        /// <summary> The code edit. </summary>
        private AdvancedTextEdit NameEdit;

        /// <summary> The nick name label. </summary>
        private LabelControl SeparatorLabel;

        /// <summary> The middle name label. </summary>
        private LabelControl FirstCaption;

        /// <summary> The last name label. </summary>
        private LabeledStatusBox SecondToggle;

        /// <summary> The code label. </summary>
        private LabeledStatusBox FirstToggle;

        /// <summary> The comments button. </summary>
        private CommentButton commentsEditor;

        /// <summary> The mobile edit. </summary>
        private AdvancedTextEdit MobilePhoneEdit;

        /// <summary> The mobile label. </summary>
        private LabelControl MobileLabel;

        /// <summary> The phone edit. </summary>
        private AdvancedTextEdit PhoneEdit;

        /// <summary> The email label. </summary>
        private LabelControl PhoneSeparatorLabel;

        /// <summary> The phone label. </summary>
        private LabelControl PhoneLabel;

        /// <summary> The email edit. </summary>
        private MaskedTextEditor ZipCodeEdit;

        /// <summary> The first name edit. </summary>
        private AdvancedTextEdit EmailEdit;

        /// <summary> The first name label. </summary>
        private LabeledStatusBox ThirdToggle;

        /// <summary> The gender combo. </summary>
        private ComboBoxEdit DocumentEdit;

        /// <summary> The gender label. </summary>
        private LabelControl AgeLabel;

        /// <summary> The fax edit. </summary>
        private AdvancedTextEdit FaxEdit;

        /// <summary> The fax label. </summary>
        private LabelControl FaxLabel;

        /// <summary> The quantity button for clients. </summary>
        private ExpressQuantityButton clientsButton;

        /// <summary> The birth date label. </summary>
        private LabelControl GenderLabel;

        /// <summary> The birth date. </summary>
        private ExpressBirthDateAge BirthDateAgeEdit;

        /// <summary> The quantity button for contacts. </summary>
        private ExpressQuantityButton contactsButton;

        /// <summary> Initializes the component. </summary>
        private void InitializeComponent()
        {
            this.FirstToggle = new LabeledStatusBox();
            this.SecondToggle = new LabeledStatusBox();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.NameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.SurnameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.CityEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.StateEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.AddressSelector = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.PhoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.PhoneSeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.MobilePhoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.commentsEditor = new CommentButton();
            this.ZipCodeEdit = new MaskedTextEditor();
            this.EmailEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.ThirdToggle = new LabeledStatusBox();
            this.AgeLabel = new DevExpress.XtraEditors.LabelControl();
            this.DocumentEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.FaxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.FaxLabel = new DevExpress.XtraEditors.LabelControl();
            this.clientsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
            this.GenderLabel = new DevExpress.XtraEditors.LabelControl();
            this.BirthDateAgeEdit = new LIS.Express.Controls.Patient.ExpressBirthDateAge();
            this.contactsButton = new LIS.Express.Controls.Button.ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.SurnameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CityEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobilePhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.contactsButton);
            this.topPanel.Controls.Add(this.BirthDateAgeEdit);
            this.topPanel.Controls.Add(this.GenderLabel);
            this.topPanel.Controls.Add(this.clientsButton);
            this.topPanel.Controls.Add(this.FaxEdit);
            this.topPanel.Controls.Add(this.FaxLabel);
            this.topPanel.Controls.Add(this.DocumentEdit);
            this.topPanel.Controls.Add(this.AgeLabel);
            this.topPanel.Controls.Add(this.EmailEdit);
            this.topPanel.Controls.Add(this.ThirdToggle);
            this.topPanel.Controls.Add(this.ZipCodeEdit);
            this.topPanel.Controls.Add(this.commentsEditor);
            this.topPanel.Controls.Add(this.MobilePhoneEdit);
            this.topPanel.Controls.Add(this.MobileLabel);
            this.topPanel.Controls.Add(this.PhoneEdit);
            this.topPanel.Controls.Add(this.PhoneSeparatorLabel);
            this.topPanel.Controls.Add(this.PhoneLabel);
            this.topPanel.Controls.Add(this.AddressSelector);
            this.topPanel.Controls.Add(this.StateEdit);
            this.topPanel.Controls.Add(this.CityEdit);
            this.topPanel.Controls.Add(this.SurnameEdit);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.SeparatorLabel);
            this.topPanel.Controls.Add(this.FirstCaption);
            this.topPanel.Controls.Add(this.SecondToggle);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Size = new System.Drawing.Size(1166, 310);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.SecondToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstCaption, 0);
            this.topPanel.Controls.SetChildIndex(this.SeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.SurnameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.CityEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.StateEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.AddressSelector, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneSeparatorLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.PhoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.MobileLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.MobilePhoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.commentsEditor, 0);
            this.topPanel.Controls.SetChildIndex(this.ZipCodeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ThirdToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.EmailEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.AgeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.DocumentEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.FaxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.FaxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.clientsButton, 0);
            this.topPanel.Controls.SetChildIndex(this.GenderLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.BirthDateAgeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.contactsButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 314);
            this.gridPanel.Size = new System.Drawing.Size(1166, 363);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1087, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 310);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 139);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1166, 359);
            this.reportGrid.AllowScrollBars = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1166, 4);
            // 
            // FirstToggle
            // 
            this.FirstToggle.Appearance.FontSizeDelta = 1;
            this.FirstToggle.Appearance.Options.UseFont = true;
            this.FirstToggle.LabelText = LIS.Properties.Resources.Code;
            this.FirstToggle.Location = new System.Drawing.Point(15, 17);
            this.FirstToggle.Name = LIS.Properties.Resources.lblTitularity;
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.Size = new System.Drawing.Size(52, 26);
            this.FirstToggle.TabIndex = 25;
            this.FirstToggle.TabStop = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.Appearance.FontSizeDelta = 1;
            this.SecondToggle.Appearance.Options.UseFont = true;
            this.SecondToggle.LabelText = LIS.Properties.Resources.LastName;
            this.SecondToggle.Location = new System.Drawing.Point(14, 44);
            this.SecondToggle.Name = LIS.Properties.Resources.lblGeneral;
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.Size = new System.Drawing.Size(78, 26);
            this.SecondToggle.TabIndex = 26;
            this.SecondToggle.TabStop = false;
            // 
            // FirstCaption
            // 
            this.FirstCaption.Appearance.FontSizeDelta = 1;
            this.FirstCaption.Appearance.Options.UseFont = true;
            this.FirstCaption.Location = new System.Drawing.Point(15, 97);
            this.FirstCaption.Name = LIS.Properties.Resources.ExpressLabelMiddleName;
            this.FirstCaption.Size = new System.Drawing.Size(69, 14);
            this.FirstCaption.TabIndex = 27;
            this.FirstCaption.Text = LIS.Properties.Resources.MiddleName;
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Appearance.FontSizeDelta = 1;
            this.SeparatorLabel.Appearance.Options.UseFont = true;
            this.SeparatorLabel.Location = new System.Drawing.Point(283, 98);
            this.SeparatorLabel.Name = LIS.Properties.Resources.ExpressLabelCode;
            this.SeparatorLabel.Size = new System.Drawing.Size(23, 14);
            this.SeparatorLabel.TabIndex = 28;
            this.SeparatorLabel.Text = LIS.Properties.Resources.NickName;
            // 
            // NameEdit
            // 
            this.NameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(104, 14);
            this.NameEdit.Name = LIS.Properties.Resources.ExpressMaskCode;
            this.NameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NameEdit.Size = new System.Drawing.Size(383, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // SurnameEdit
            // 
            this.SurnameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.SurnameEdit.Location = new System.Drawing.Point(104, 42);
            this.SurnameEdit.Name = LIS.Properties.Resources.ExpressMaskLastName;
            this.SurnameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SurnameEdit.Size = new System.Drawing.Size(383, 20);
            this.SurnameEdit.TabIndex = 1;
            // 
            // CityEdit
            // 
            this.CityEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.CityEdit.Location = new System.Drawing.Point(104, 96);
            this.CityEdit.Name = LIS.Properties.Resources.ExpressMaskMiddleName;
            this.CityEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CityEdit.Size = new System.Drawing.Size(161, 20);
            this.CityEdit.TabIndex = 3;
            // 
            // StateEdit
            // 
            this.StateEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.StateEdit.Location = new System.Drawing.Point(360, 96);
            this.StateEdit.Name = LIS.Properties.Resources.ExpressMaskNickName;
            this.StateEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.StateEdit.Size = new System.Drawing.Size(127, 20);
            this.StateEdit.TabIndex = 4;
            // 
            // AddressSelector
            // 
            this.AddressSelector.Address = "";
            this.AddressSelector.Caption = LIS.Properties.Resources.Address;
            this.AddressSelector.CityLabel = "";
            this.AddressSelector.CountryLabel = "";
            this.AddressSelector.IgnoredOnSearch = false;
            this.AddressSelector.Location = new System.Drawing.Point(521, 11);
            this.AddressSelector.Name = LIS.Properties.Resources.ExpressAddress;
            this.AddressSelector.Size = new System.Drawing.Size(397, 134);
            this.AddressSelector.StateLabel = "";
            this.AddressSelector.TabIndex = 7;
            this.AddressSelector.UseDefaultCountry = false;
            this.AddressSelector.ZipCodeExtra = "";
            this.AddressSelector.ZipCodeLabel = "";
            // 
            // PhoneEdit
            // 
            this.PhoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.PhoneEdit.Location = new System.Drawing.Point(771, 175);
            this.PhoneEdit.Name = LIS.Properties.Resources.ExpressMaskPhone;
            this.PhoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PhoneEdit.Properties.Mask.EditMask = "(?00) 000-0000";
            this.PhoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.PhoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PhoneEdit.Size = new System.Drawing.Size(147, 20);
            this.PhoneEdit.TabIndex = 11;
            // 
            // PhoneSeparatorLabel
            // 
            this.PhoneSeparatorLabel.Appearance.FontSizeDelta = 1;
            this.PhoneSeparatorLabel.Appearance.Options.UseFont = true;
            this.PhoneSeparatorLabel.Location = new System.Drawing.Point(527, 151);
            this.PhoneSeparatorLabel.Name = LIS.Properties.Resources.ExpressLabelFax;
            this.PhoneSeparatorLabel.Size = new System.Drawing.Size(27, 14);
            this.PhoneSeparatorLabel.TabIndex = 35;
            this.PhoneSeparatorLabel.Text = LIS.Properties.Resources.Email;
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Appearance.FontSizeDelta = 1;
            this.PhoneLabel.Appearance.Options.UseFont = true;
            this.PhoneLabel.Location = new System.Drawing.Point(707, 177);
            this.PhoneLabel.Name = LIS.Properties.Resources.ExpressLabelMobile;
            this.PhoneLabel.Size = new System.Drawing.Size(35, 14);
            this.PhoneLabel.TabIndex = 34;
            this.PhoneLabel.Text = LIS.Properties.Resources.Phone;
            // 
            // MobilePhoneEdit
            // 
            this.MobilePhoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.MobilePhoneEdit.Location = new System.Drawing.Point(771, 149);
            this.MobilePhoneEdit.Name = LIS.Properties.Resources.ExpressMaskMobile;
            this.MobilePhoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.MobilePhoneEdit.Properties.Mask.EditMask = "(?00) 000-0000";
            this.MobilePhoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.MobilePhoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.MobilePhoneEdit.Size = new System.Drawing.Size(147, 20);
            this.MobilePhoneEdit.TabIndex = 9;
            // 
            // MobileLabel
            // 
            this.MobileLabel.Appearance.FontSizeDelta = 1;
            this.MobileLabel.Appearance.Options.UseFont = true;
            this.MobileLabel.Location = new System.Drawing.Point(707, 151);
            this.MobileLabel.Name = LIS.Properties.Resources.ExpressLabelPhone;
            this.MobileLabel.Size = new System.Drawing.Size(34, 14);
            this.MobileLabel.TabIndex = 37;
            this.MobileLabel.Text = LIS.Properties.Resources.Mobile;
            // 
            // commentsEditor
            // 
            this.commentsEditor.ButtonText = LIS.Properties.Resources.AppMain;
            this.commentsEditor.Enabled = false;
            this.commentsEditor.Location = new System.Drawing.Point(953, 69);
            this.commentsEditor.Name = LIS.Properties.Resources.ExpressButtonComments;
            this.commentsEditor.Size = new System.Drawing.Size(118, 23);
            this.commentsEditor.TabIndex = 14;
            // 
            // ZipCodeEdit
            // 
            this.ZipCodeEdit.InputCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.ZipCodeEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.ZipCodeEdit.EditMask = "";
            this.ZipCodeEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.ZipCodeEdit.Location = new System.Drawing.Point(578, 149);
            this.ZipCodeEdit.Name = LIS.Properties.Resources.ExpressMaskEmail;
            this.ZipCodeEdit.ShowPlaceHolderChars = true;
            this.ZipCodeEdit.Size = new System.Drawing.Size(123, 20);
            this.ZipCodeEdit.TabIndex = 8;
            // 
            // EmailEdit
            // 
            this.EmailEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.EmailEdit.Location = new System.Drawing.Point(104, 69);
            this.EmailEdit.Name = LIS.Properties.Resources.ExpressMaskFirstName;
            this.EmailEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.EmailEdit.Size = new System.Drawing.Size(383, 20);
            this.EmailEdit.TabIndex = 2;
            // 
            // ThirdToggle
            // 
            this.ThirdToggle.Appearance.FontSizeDelta = 1;
            this.ThirdToggle.Appearance.Options.UseFont = true;
            this.ThirdToggle.LabelText = LIS.Properties.Resources.FirstName;
            this.ThirdToggle.Location = new System.Drawing.Point(14, 71);
            this.ThirdToggle.Name = LIS.Properties.Resources.ExpressLabelLastName;
            this.ThirdToggle.BadgeVisible = true;
            this.ThirdToggle.Size = new System.Drawing.Size(78, 26);
            this.ThirdToggle.TabIndex = 45;
            this.ThirdToggle.TabStop = false;
            // 
            // AgeLabel
            // 
            this.AgeLabel.Appearance.FontSizeDelta = 1;
            this.AgeLabel.Appearance.Options.UseFont = true;
            this.AgeLabel.Location = new System.Drawing.Point(283, 125);
            this.AgeLabel.Name = LIS.Properties.Resources.ExpressLabelNickName;
            this.AgeLabel.Size = new System.Drawing.Size(40, 14);
            this.AgeLabel.TabIndex = 49;
            this.AgeLabel.Text = ResourceStrings.GetString2(107056);
            // 
            // DocumentEdit
            // 
            this.DocumentEdit.Location = new System.Drawing.Point(360, 122);
            this.DocumentEdit.Name = LIS.Properties.Resources.ExpressComboGender;
            this.DocumentEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.DocumentEdit.Size = new System.Drawing.Size(127, 20);
            this.DocumentEdit.TabIndex = 6;
            // 
            // FaxEdit
            // 
            this.FaxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.FaxEdit.Location = new System.Drawing.Point(578, 175);
            this.FaxEdit.Name = LIS.Properties.Resources.ExpressMaskFax;
            this.FaxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FaxEdit.Properties.Mask.EditMask = "(?00) 000-0000";
            this.FaxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.FaxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FaxEdit.Size = new System.Drawing.Size(123, 20);
            this.FaxEdit.TabIndex = 10;
            // 
            // FaxLabel
            // 
            this.FaxLabel.Appearance.FontSizeDelta = 1;
            this.FaxLabel.Appearance.Options.UseFont = true;
            this.FaxLabel.Location = new System.Drawing.Point(527, 177);
            this.FaxLabel.Name = LIS.Properties.Resources.ExpressLabelEmail;
            this.FaxLabel.Size = new System.Drawing.Size(18, 14);
            this.FaxLabel.TabIndex = 56;
            this.FaxLabel.Text = LIS.Properties.Resources.Fax;
            // 
            // clientsButton
            // 
            this.clientsButton.ButtonText = LIS.Properties.Resources.lblClients;
            this.clientsButton.Enabled = false;
            this.clientsButton.Location = new System.Drawing.Point(953, 38);
            this.clientsButton.Name = LIS.Properties.Resources.ExpressQuantityClients;
            this.clientsButton.SelectedAmount = 0;
            this.clientsButton.Size = new System.Drawing.Size(118, 28);
            this.clientsButton.TabIndex = 13;
            this.clientsButton.TotalAmount = 0;
            this.clientsButton._buttonClickedEvent += this.EditClients;
            // 
            // GenderLabel
            // 
            this.GenderLabel.Appearance.FontSizeDelta = 1;
            this.GenderLabel.Appearance.Options.UseFont = true;
            this.GenderLabel.Location = new System.Drawing.Point(15, 124);
            this.GenderLabel.Name = LIS.Properties.Resources.ExpressLabelName;
            this.GenderLabel.Size = new System.Drawing.Size(55, 14);
            this.GenderLabel.TabIndex = 62;
            this.GenderLabel.Text = LIS.Properties.Resources.Born;
            // 
            // BirthDateAgeEdit
            // 
            this.BirthDateAgeEdit.Location = new System.Drawing.Point(104, 122);
            this.BirthDateAgeEdit.Name = LIS.Properties.Resources.ExpressBirthDate;
            this.BirthDateAgeEdit.ShowAge = true;
            this.BirthDateAgeEdit.Size = new System.Drawing.Size(161, 20);
            this.BirthDateAgeEdit.TabIndex = 5;
            this.BirthDateAgeEdit.Value = null;
            // 
            // contactsButton
            // 
            this.contactsButton.ButtonText = LIS.Properties.Resources.Contact;
            this.contactsButton.Enabled = false;
            this.contactsButton.Location = new System.Drawing.Point(953, 9);
            this.contactsButton.Name = LIS.Properties.Resources.ExpressQuantityContacts;
            this.contactsButton.SelectedAmount = 0;
            this.contactsButton.Size = new System.Drawing.Size(118, 28);
            this.contactsButton.TabIndex = 12;
            this.contactsButton.TotalAmount = 0;
            this.contactsButton._buttonClickedEvent += this.EditContacts;
            // 
            // SalesmanForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1166, 677);
            this.MaximumSize = new System.Drawing.Size(1200, 3000);
            this.MinimumSize = new System.Drawing.Size(1200, 739);
            this.Name = LIS.Properties.Resources.FormEditSalesman;
            this.Text = LIS.Properties.Resources.Salesman;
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
            ((System.ComponentModel.ISupportInitialize)(this.SurnameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CityEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MobilePhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EmailEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DocumentEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
