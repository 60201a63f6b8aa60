/*
 * Shows the saved LicenseSetting and lets the user edit and save it. The constructor builds the
 * controls, fills the two enum combo boxes and loads any stored setting into the controls through
 * PopulateForm. On Save, ReadSetting builds a new LicenseSetting from the controls and
 * SettingsStore.SaveSetting stores it; the form closes on success and stays open with an error
 * message on failure. Each module check box maps to one LicenseModule flag bit, the type and
 * support plan combos hold EnumItem wrappers of enum values, and the interface support combo holds
 * two resource strings that map to true and false.
 */
namespace App.Billing {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using global::LIS.Express.Controls.AdvancedTextEdit;
    using global::LIS.Express.Controls.AdvancedTextEdit.Enum;
    using global::LIS.Enums;
    using global::LIS.Services.Setting;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.LIS.System.Core.Enums.Licenses;
    using DevExpress.XtraSplashScreen;

    /// <summary>
    /// Form to view and edit the license setting.
    /// </summary>
    [Area(typeof(InstrumentMenuItem))]
    internal class LicenseEditForm : ScannerForm
    {
        /// <summary>
        /// Stores the constant of the Yse
        /// </summary>
        private const string YesValue = "YES";

        /// <summary>
        /// Stores the constant of the No
        /// </summary>
        private const string NoValue = "NO";

        #region Methods

        /// <summary>
        /// Constructor of the form.
        /// </summary>
        public LicenseEditForm()
        {
            // Must run first: it creates every control that InitializeControls and PopulateForm
            // touch, so swapping the two calls would hit null fields.
            InitializeComponent();
            InitializeControls();
        }

        /// <summary>
        /// Gets an instance of license using gui values.
        /// </summary>
        /// <returns>Returns an instance of license.</returns>
        public LicenseSetting ReadSetting()
        {
            // Starts from no modules and ORs in one flag per checked box; for example, with only
            // toxicology and billing checked the result is ToxicologyResult | Billing.
            var thisModules = LicenseModule.None;
            thisModules = toxicologyCheckEdit.Checked ? (thisModules | LicenseModule.ToxicologyResult) : thisModules;
            thisModules = microbiologyCheckEdit.Checked ? (thisModules | LicenseModule.MicrobiologyResult) : thisModules;
            thisModules = pathologyCheckEdit.Checked ? (thisModules | LicenseModule.PathologyResult) : thisModules;
            thisModules = billingCheckEdit.Checked ? (thisModules | LicenseModule.Billing) : thisModules;

            // Always returns a new instance; StartDate and EndDate are not set from the date
            // editors here.
            var license = new LicenseSetting
            {
                Name = nameTextEdit.Text.Trim(),
                Code = NameEdit.Text.Trim(),
                Phone = PhoneEdit.EditValue?.ToString().Trim(),
                Fax = FaxEdit.EditValue?.ToString().Trim(),
                Email = ZipCodeEdit.EditValue?.ToString().Trim(),
                Address = addressMemoEdit.Text.Trim(),
                Type = (LicenseType?)((EnumItem)typeComboBox.EditValue)?.Value ??
                    LicenseType.Trial,
                SupportPlan = (LicenseSupportPlan?)((EnumItem)supportPlanComboBox.EditValue)?.Value ??
                        default(LicenseSupportPlan),
                InterfaceSupport = interfaceSupportComboBox.EditValue != null &&
                    (string)interfaceSupportComboBox.EditValue == ResourceStrings.GetString2(192428),
                Modules = thisModules,
                MassReviewRelease = massReviewReleaseCheckEdit.Checked
            };

            return license;
        }

        /// <summary>
        /// Sets the form's controls value using the given instance.
        /// </summary>
        /// <param name="setting">License instance.</param>
        public void PopulateForm(LicenseSetting setting)
        {
            // Overwrites both identity fields unconditionally, so null or empty values in the
            // setting clear them.
            nameTextEdit.Text = setting.Name;
            NameEdit.Text = setting.Code;

            // Phone, fax and email are written only when non-empty, so an empty value leaves
            // whatever text the control already holds.
            if (!string.IsNullOrEmpty(setting.Phone))
            {
                PhoneEdit.Text = setting.Phone;
            }

            if (!string.IsNullOrEmpty(setting.Fax))
            {
                FaxEdit.Text = setting.Fax;
            }

            if (!string.IsNullOrEmpty(setting.Email))
            {
                ZipCodeEdit.Text = setting.Email;
            }

            addressMemoEdit.Text = setting.Address;
            // Builds the EnumItem with the same ValueToString call used for the combo items in
            // InitializeControls, so the display text matches the list.
            typeComboBox.EditValue = new EnumItem(EnumHelper.ValueToString(setting.Type, true), setting.Type);
            supportPlanComboBox.EditValue =
                new EnumItem(EnumHelper.ValueToString(setting.SupportPlan, true), setting.SupportPlan);
            // Maps the boolean to one of the two strings that InitializeControls adds to the
            // combo; ReadSetting reverses this mapping.
            interfaceSupportComboBox.EditValue = setting.InterfaceSupport ?
                ResourceStrings.GetString2(192428) : ResourceStrings.GetString2(192423);
            // The date editors are disabled in the designer, so these dates are shown but not
            // edited.
            startDateEdit.EditValue = setting.StartDate;
            endDateEdit.EditValue = setting.EndDate;

            // Each check box reflects one LicenseModule flag through IsFeatureEnabled, the inverse
            // of the OR chain in ReadSetting.
            toxicologyCheckEdit.Checked = setting.IsFeatureEnabled(LicenseModule.ToxicologyResult);
            microbiologyCheckEdit.Checked = setting.IsFeatureEnabled(LicenseModule.MicrobiologyResult);
            pathologyCheckEdit.Checked = setting.IsFeatureEnabled(LicenseModule.PathologyResult);
            billingCheckEdit.Checked = setting.IsFeatureEnabled(LicenseModule.Billing);
            massReviewReleaseCheckEdit.Checked = setting.MassReviewRelease;
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            // Wraps every LicenseType value, in Enum.GetValues order (sorted by underlying value),
            // in an EnumItem that pairs its display text with the value.
            var licenseTypes = Enum.GetValues(typeof(LicenseType)).Cast<LicenseType>()
                .Select(licenseType =>
                    new EnumItem(EnumHelper.ValueToString(licenseType, true), licenseType)).ToList();

            // With the text editor disabled the user can only pick a listed item, so EditValue
            // stays an EnumItem that ReadSetting can cast.
            typeComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            typeComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            typeComboBox.Properties.Items.AddRange(licenseTypes);

            var licenseSupportPlan = Enum.GetValues(typeof(LicenseSupportPlan)).Cast<LicenseSupportPlan>()
                .Select(supportPlan => new EnumItem(EnumHelper.ValueToString(supportPlan, true), supportPlan)).ToList();

            supportPlanComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            supportPlanComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            supportPlanComboBox.Properties.Items.AddRange(licenseSupportPlan);

            interfaceSupportComboBox.Properties.CharacterCasing = CharacterCasing.Upper;
            // The first item is the string ReadSetting treats as true; the second maps to false.
            int interfaceSupport = interfaceSupportComboBox.Properties.Items.Add(ResourceStrings.GetString2(192428));
            int interfaceWithoutSupport = interfaceSupportComboBox.Properties.Items.Add(ResourceStrings.GetString2(192423));

            // Defaults that remain when no stored setting exists; PopulateForm replaces them with
            // the stored dates otherwise.
            startDateEdit.DateTime = DateTime.MinValue;
            endDateEdit.DateTime = DateTime.MaxValue;

            // Runs after the combo lists are filled; a null result leaves every control at its
            // default.
            var currentSetting = SettingsStore.LoadSetting<LicenseSetting>();
            if (currentSetting != null) { PopulateForm(currentSetting); }
        }

        /// <summary>
        /// Closes current form.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs instance.</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves current license setting.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">EventArgs instance.</param>
        private void OnSaveButtonClick(object sender, EventArgs e)
        {
            // Shows a splash over the form and locks it while the setting is read and saved.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                ResourceStrings.GetString2(14725),
                null,
                false,
                false,
                ParentFormState.Locked);

            var license = ReadSetting();

            // A failed save closes the splash, reports the error and returns without closing, so
            // the user keeps their edits and can retry.
            if (license == null || !SettingsStore.SaveSetting(license))
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(
                        global::LIS.Properties.Resources.AddEntityFailed,
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        string.Empty,
                        this);
                return;
            }

            // The splash is closed before Close on success as well, matching the failure path.
            SplashHelper.CloseSplash(true);
            Close();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only when called from Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseEditForm));
            this.generalPanel = new DevExpress.XtraEditors.PanelControl();
            this.generalGroup = new DevExpress.XtraEditors.GroupControl();
            this.addressMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.ZipCodeEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.FaxEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.PhoneEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.NameEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.nameTextEdit = new global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.BirthDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.GenderLabel = new DevExpress.XtraEditors.LabelControl();
            this.PhoneLabel = new DevExpress.XtraEditors.LabelControl();
            this.MobileLabel = new DevExpress.XtraEditors.LabelControl();
            this.SeparatorLabel = new DevExpress.XtraEditors.LabelControl();
            this.FirstCaption = new DevExpress.XtraEditors.LabelControl();
            this.detailPanel = new DevExpress.XtraEditors.PanelControl();
            this.modulesPanel = new DevExpress.XtraEditors.PanelControl();
            this.modulesGroup = new DevExpress.XtraEditors.GroupControl();
            this.toxicologyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.microbiologyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.pathologyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.billingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.licensePanel = new DevExpress.XtraEditors.PanelControl();
            this.licenseGroup = new DevExpress.XtraEditors.GroupControl();
            this.endDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.endDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.startDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.FaxLabel = new DevExpress.XtraEditors.LabelControl();
            this.Address2Label = new DevExpress.XtraEditors.LabelControl();
            this.interfaceSupportComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.AddressLabel = new DevExpress.XtraEditors.LabelControl();
            this.supportPlanComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.AgeLabel = new DevExpress.XtraEditors.LabelControl();
            this.typeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.massReviewReleaseCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalPanel)).BeginInit();
            this.generalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generalGroup)).BeginInit();
            this.generalGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailPanel)).BeginInit();
            this.detailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulesPanel)).BeginInit();
            this.modulesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulesGroup)).BeginInit();
            this.modulesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensePanel)).BeginInit();
            this.licensePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.licenseGroup)).BeginInit();
            this.licenseGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interfaceSupportComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.supportPlanComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.massReviewReleaseCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(498, 4);
            // 
            // generalPanel
            // 
            this.generalPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.generalPanel.Controls.Add(this.generalGroup);
            this.generalPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalPanel.Location = new System.Drawing.Point(0, 4);
            this.generalPanel.Name = ResourceStrings.GetString2(192435);
            this.generalPanel.Size = new System.Drawing.Size(498, 232);
            this.generalPanel.TabIndex = 0;
            // 
            // generalGroup
            // 
            this.generalGroup.Controls.Add(this.addressMemoEdit);
            this.generalGroup.Controls.Add(this.ZipCodeEdit);
            this.generalGroup.Controls.Add(this.FaxEdit);
            this.generalGroup.Controls.Add(this.PhoneEdit);
            this.generalGroup.Controls.Add(this.NameEdit);
            this.generalGroup.Controls.Add(this.nameTextEdit);
            this.generalGroup.Controls.Add(this.BirthDateLabel);
            this.generalGroup.Controls.Add(this.GenderLabel);
            this.generalGroup.Controls.Add(this.PhoneLabel);
            this.generalGroup.Controls.Add(this.MobileLabel);
            this.generalGroup.Controls.Add(this.SeparatorLabel);
            this.generalGroup.Controls.Add(this.FirstCaption);
            this.generalGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalGroup.Location = new System.Drawing.Point(0, 0);
            this.generalGroup.Name = ResourceStrings.GetString2(192458);
            this.generalGroup.Size = new System.Drawing.Size(498, 232);
            this.generalGroup.TabIndex = 0;
            this.generalGroup.Text = ResourceStrings.GetString2(192481);
            // 
            // addressMemoEdit
            // 
            this.addressMemoEdit.Location = new System.Drawing.Point(97, 158);
            this.addressMemoEdit.Name = ResourceStrings.GetString2(106355);
            this.addressMemoEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.addressMemoEdit.Size = new System.Drawing.Size(396, 68);
            this.addressMemoEdit.TabIndex = 5;
            // 
            // ZipCodeEdit
            // 
            this.ZipCodeEdit.EditValue = null;
            this.ZipCodeEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Email;
            this.ZipCodeEdit.Location = new System.Drawing.Point(97, 131);
            this.ZipCodeEdit.Name = ResourceStrings.GetString2(148724);
            this.ZipCodeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ZipCodeEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(192518);
            this.ZipCodeEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.ZipCodeEdit.Properties.Mask.SaveLiteral = false;
            this.ZipCodeEdit.SaveLiteral = false;
            this.ZipCodeEdit.Size = new System.Drawing.Size(396, 20);
            this.ZipCodeEdit.TabIndex = 4;
            // 
            // FaxEdit
            // 
            this.FaxEdit.EditValue = null;
            this.FaxEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.FaxDashed;
            this.FaxEdit.Location = new System.Drawing.Point(97, 105);
            this.FaxEdit.Name = ResourceStrings.GetString2(148711);
            this.FaxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FaxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(192694);
            this.FaxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.FaxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.FaxEdit.SaveLiteral = true;
            this.FaxEdit.Size = new System.Drawing.Size(396, 20);
            this.FaxEdit.TabIndex = 3;
            // 
            // PhoneEdit
            // 
            this.PhoneEdit.EditValue = null;
            this.PhoneEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.PhoneDashed;
            this.PhoneEdit.Location = new System.Drawing.Point(97, 79);
            this.PhoneEdit.Name = ResourceStrings.GetString2(148694);
            this.PhoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PhoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(192694);
            this.PhoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.PhoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.PhoneEdit.SaveLiteral = true;
            this.PhoneEdit.Size = new System.Drawing.Size(396, 20);
            this.PhoneEdit.TabIndex = 2;
            // 
            // NameEdit
            // 
            this.NameEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NameEdit.Location = new System.Drawing.Point(97, 53);
            this.NameEdit.Name = ResourceStrings.GetString2(183360);
            this.NameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NameEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(192749);
            this.NameEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.NameEdit.SaveLiteral = true;
            this.NameEdit.Size = new System.Drawing.Size(396, 20);
            this.NameEdit.TabIndex = 1;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.EditValue = null;
            this.nameTextEdit.Format = global::LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameTextEdit.Location = new System.Drawing.Point(97, 27);
            this.nameTextEdit.Name = ResourceStrings.GetString2(163924);
            this.nameTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameTextEdit.SaveLiteral = true;
            this.nameTextEdit.Size = new System.Drawing.Size(396, 20);
            this.nameTextEdit.TabIndex = 0;
            // 
            // BirthDateLabel
            // 
            this.BirthDateLabel.Location = new System.Drawing.Point(5, 160);
            this.BirthDateLabel.Name = ResourceStrings.GetString2(187994);
            this.BirthDateLabel.Size = new System.Drawing.Size(39, 13);
            this.BirthDateLabel.TabIndex = 5;
            this.BirthDateLabel.Text = ResourceStrings.GetString2(160717);
            // 
            // GenderLabel
            // 
            this.GenderLabel.Location = new System.Drawing.Point(5, 134);
            this.GenderLabel.Name = ResourceStrings.GetString2(187967);
            this.GenderLabel.Size = new System.Drawing.Size(24, 13);
            this.GenderLabel.TabIndex = 4;
            this.GenderLabel.Text = ResourceStrings.GetString2(148639);
            // 
            // PhoneLabel
            // 
            this.PhoneLabel.Location = new System.Drawing.Point(5, 108);
            this.PhoneLabel.Name = ResourceStrings.GetString2(161377);
            this.PhoneLabel.Size = new System.Drawing.Size(18, 13);
            this.PhoneLabel.TabIndex = 3;
            this.PhoneLabel.Text = ResourceStrings.GetString2(148619);
            // 
            // MobileLabel
            // 
            this.MobileLabel.Location = new System.Drawing.Point(5, 82);
            this.MobileLabel.Name = ResourceStrings.GetString2(159249);
            this.MobileLabel.Size = new System.Drawing.Size(30, 13);
            this.MobileLabel.TabIndex = 2;
            this.MobileLabel.Text = ResourceStrings.GetString2(106992);
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.Location = new System.Drawing.Point(5, 56);
            this.SeparatorLabel.Name = ResourceStrings.GetString2(160634);
            this.SeparatorLabel.Size = new System.Drawing.Size(25, 13);
            this.SeparatorLabel.TabIndex = 1;
            this.SeparatorLabel.Text = ResourceStrings.GetString2(160893);
            // 
            // FirstCaption
            // 
            this.FirstCaption.Location = new System.Drawing.Point(5, 30);
            this.FirstCaption.Name = ResourceStrings.GetString2(160096);
            this.FirstCaption.Size = new System.Drawing.Size(27, 13);
            this.FirstCaption.TabIndex = 0;
            this.FirstCaption.Text = ResourceStrings.GetString2(160931);
            // 
            // detailPanel
            // 
            this.detailPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.detailPanel.Controls.Add(this.modulesPanel);
            this.detailPanel.Controls.Add(this.licensePanel);
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailPanel.Location = new System.Drawing.Point(0, 236);
            this.detailPanel.Name = ResourceStrings.GetString2(192832);
            this.detailPanel.Size = new System.Drawing.Size(498, 165);
            this.detailPanel.TabIndex = 1;
            // 
            // modulesPanel
            // 
            this.modulesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.modulesPanel.Controls.Add(this.modulesGroup);
            this.modulesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulesPanel.Location = new System.Drawing.Point(250, 0);
            this.modulesPanel.Name = ResourceStrings.GetString2(192851);
            this.modulesPanel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.modulesPanel.Size = new System.Drawing.Size(248, 165);
            this.modulesPanel.TabIndex = 1;
            // 
            // modulesGroup
            // 
            this.modulesGroup.Controls.Add(this.massReviewReleaseCheckEdit);
            this.modulesGroup.Controls.Add(this.toxicologyCheckEdit);
            this.modulesGroup.Controls.Add(this.microbiologyCheckEdit);
            this.modulesGroup.Controls.Add(this.pathologyCheckEdit);
            this.modulesGroup.Controls.Add(this.billingCheckEdit);
            this.modulesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.modulesGroup.Location = new System.Drawing.Point(5, 0);
            this.modulesGroup.Name = ResourceStrings.GetString2(192878);
            this.modulesGroup.Size = new System.Drawing.Size(243, 165);
            this.modulesGroup.TabIndex = 0;
            this.modulesGroup.Text = ResourceStrings.GetString2(192905);
            // 
            // toxicologyCheckEdit
            // 
            this.toxicologyCheckEdit.Location = new System.Drawing.Point(5, 27);
            this.toxicologyCheckEdit.Name = ResourceStrings.GetString2(192999);
            this.toxicologyCheckEdit.Properties.Caption = ResourceStrings.GetString2(16057);
            this.toxicologyCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.toxicologyCheckEdit.TabIndex = 0;
            // 
            // microbiologyCheckEdit
            // 
            this.microbiologyCheckEdit.Location = new System.Drawing.Point(5, 53);
            this.microbiologyCheckEdit.Name = ResourceStrings.GetString2(192968);
            this.microbiologyCheckEdit.Properties.Caption = ResourceStrings.GetString2(17059);
            this.microbiologyCheckEdit.Size = new System.Drawing.Size(90, 19);
            this.microbiologyCheckEdit.TabIndex = 1;
            // 
            // pathologyCheckEdit
            // 
            this.pathologyCheckEdit.Location = new System.Drawing.Point(5, 79);
            this.pathologyCheckEdit.Name = ResourceStrings.GetString2(192943);
            this.pathologyCheckEdit.Properties.Caption = ResourceStrings.GetString2(16960);
            this.pathologyCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.pathologyCheckEdit.TabIndex = 2;
            // 
            // billingCheckEdit
            // 
            this.billingCheckEdit.Location = new System.Drawing.Point(5, 105);
            this.billingCheckEdit.Name = ResourceStrings.GetString2(192922);
            this.billingCheckEdit.Properties.Caption = ResourceStrings.GetString2(15804);
            this.billingCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.billingCheckEdit.TabIndex = 3;
            // 
            // licensePanel
            // 
            this.licensePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.licensePanel.Controls.Add(this.licenseGroup);
            this.licensePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.licensePanel.Location = new System.Drawing.Point(0, 0);
            this.licensePanel.Name = ResourceStrings.GetString2(193026);
            this.licensePanel.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.licensePanel.Size = new System.Drawing.Size(250, 165);
            this.licensePanel.TabIndex = 0;
            // 
            // licenseGroup
            // 
            this.licenseGroup.Controls.Add(this.endDateEdit);
            this.licenseGroup.Controls.Add(this.endDateLabel);
            this.licenseGroup.Controls.Add(this.startDateEdit);
            this.licenseGroup.Controls.Add(this.FaxLabel);
            this.licenseGroup.Controls.Add(this.Address2Label);
            this.licenseGroup.Controls.Add(this.interfaceSupportComboBox);
            this.licenseGroup.Controls.Add(this.AddressLabel);
            this.licenseGroup.Controls.Add(this.supportPlanComboBox);
            this.licenseGroup.Controls.Add(this.AgeLabel);
            this.licenseGroup.Controls.Add(this.typeComboBox);
            this.licenseGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.licenseGroup.Location = new System.Drawing.Point(0, 0);
            this.licenseGroup.Name = ResourceStrings.GetString2(193051);
            this.licenseGroup.Size = new System.Drawing.Size(245, 165);
            this.licenseGroup.TabIndex = 0;
            this.licenseGroup.Text = ResourceStrings.GetString2(132727);
            // 
            // endDateEdit
            // 
            this.endDateEdit.EditValue = null;
            this.endDateEdit.Enabled = false;
            this.endDateEdit.Location = new System.Drawing.Point(97, 132);
            this.endDateEdit.Name = ResourceStrings.GetString2(193076);
            this.endDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.endDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.endDateEdit.Size = new System.Drawing.Size(143, 20);
            this.endDateEdit.TabIndex = 4;
            // 
            // endDateLabel
            // 
            this.endDateLabel.Location = new System.Drawing.Point(5, 135);
            this.endDateLabel.Name = ResourceStrings.GetString2(193091);
            this.endDateLabel.Size = new System.Drawing.Size(44, 13);
            this.endDateLabel.TabIndex = 20;
            this.endDateLabel.Text = ResourceStrings.GetString2(193120);
            // 
            // startDateEdit
            // 
            this.startDateEdit.EditValue = null;
            this.startDateEdit.Enabled = false;
            this.startDateEdit.Location = new System.Drawing.Point(97, 106);
            this.startDateEdit.Name = ResourceStrings.GetString2(193137);
            this.startDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.False;
            this.startDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.startDateEdit.Size = new System.Drawing.Size(143, 20);
            this.startDateEdit.TabIndex = 3;
            // 
            // FaxLabel
            // 
            this.FaxLabel.Location = new System.Drawing.Point(5, 109);
            this.FaxLabel.Name = ResourceStrings.GetString2(188198);
            this.FaxLabel.Size = new System.Drawing.Size(50, 13);
            this.FaxLabel.TabIndex = 17;
            this.FaxLabel.Text = ResourceStrings.GetString2(193156);
            // 
            // Address2Label
            // 
            this.Address2Label.Location = new System.Drawing.Point(5, 82);
            this.Address2Label.Name = ResourceStrings.GetString2(188171);
            this.Address2Label.Size = new System.Drawing.Size(86, 13);
            this.Address2Label.TabIndex = 16;
            this.Address2Label.Text = ResourceStrings.GetString2(193177);
            // 
            // interfaceSupportComboBox
            // 
            this.interfaceSupportComboBox.Location = new System.Drawing.Point(97, 79);
            this.interfaceSupportComboBox.Name = ResourceStrings.GetString2(193212);
            this.interfaceSupportComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.interfaceSupportComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.interfaceSupportComboBox.Size = new System.Drawing.Size(143, 20);
            this.interfaceSupportComboBox.TabIndex = 2;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Location = new System.Drawing.Point(5, 56);
            this.AddressLabel.Name = ResourceStrings.GetString2(193251);
            this.AddressLabel.Size = new System.Drawing.Size(61, 13);
            this.AddressLabel.TabIndex = 14;
            this.AddressLabel.Text = ResourceStrings.GetString2(193278);
            // 
            // supportPlanComboBox
            // 
            this.supportPlanComboBox.Location = new System.Drawing.Point(97, 53);
            this.supportPlanComboBox.Name = ResourceStrings.GetString2(193303);
            this.supportPlanComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.supportPlanComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.supportPlanComboBox.Size = new System.Drawing.Size(143, 20);
            this.supportPlanComboBox.TabIndex = 1;
            // 
            // AgeLabel
            // 
            this.AgeLabel.Location = new System.Drawing.Point(5, 30);
            this.AgeLabel.Name = ResourceStrings.GetString2(193332);
            this.AgeLabel.Size = new System.Drawing.Size(24, 13);
            this.AgeLabel.TabIndex = 12;
            this.AgeLabel.Text = ResourceStrings.GetString2(173193);
            // 
            // typeComboBox
            // 
            this.typeComboBox.Location = new System.Drawing.Point(97, 27);
            this.typeComboBox.Name = ResourceStrings.GetString2(193359);
            this.typeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.typeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.typeComboBox.Size = new System.Drawing.Size(143, 20);
            this.typeComboBox.TabIndex = 0;
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Controls.Add(this.saveButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsPanel.Location = new System.Drawing.Point(0, 401);
            this.buttonsPanel.Name = ResourceStrings.GetString2(148385);
            this.buttonsPanel.Size = new System.Drawing.Size(498, 46);
            this.buttonsPanel.TabIndex = 2;
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            this.cancelButton.Location = new System.Drawing.Point(423, 6);
            this.cancelButton.Name = ResourceStrings.GetString2(106276);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = ResourceStrings.GetString2(106295);
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // saveButton
            // 
            this.saveButton.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.saveButton.Location = new System.Drawing.Point(342, 6);
            this.saveButton.Name = ResourceStrings.GetString2(106261);
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 0;
            this.saveButton.Text = ResourceStrings.GetString2(69289);
            this.saveButton.Click += new System.EventHandler(this.OnSaveButtonClick);
            // 
            // massReviewReleaseCheckEdit
            // 
            this.massReviewReleaseCheckEdit.Location = new System.Drawing.Point(5, 132);
            this.massReviewReleaseCheckEdit.Name = ResourceStrings.GetString2(193374);
            this.massReviewReleaseCheckEdit.Properties.Caption = ResourceStrings.GetString2(193415);
            this.massReviewReleaseCheckEdit.Size = new System.Drawing.Size(145, 19);
            this.massReviewReleaseCheckEdit.TabIndex = 4;
            // 
            // LicenseEditForm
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
            this.ClientSize = new System.Drawing.Size(498, 447);
            this.Controls.Add(this.buttonsPanel);
            this.Controls.Add(this.detailPanel);
            this.Controls.Add(this.generalPanel);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(193462))));
            this.IconOptions.ShowIcon = false;
            this.Name = ResourceStrings.GetString2(193533);
            this.Text = ResourceStrings.GetString2(130842);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.generalPanel, 0);
            this.Controls.SetChildIndex(this.detailPanel, 0);
            this.Controls.SetChildIndex(this.buttonsPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generalPanel)).EndInit();
            this.generalPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.generalGroup)).EndInit();
            this.generalGroup.ResumeLayout(false);
            this.generalGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.addressMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailPanel)).EndInit();
            this.detailPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modulesPanel)).EndInit();
            this.modulesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.modulesGroup)).EndInit();
            this.modulesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toxicologyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.microbiologyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathologyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.billingCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licensePanel)).EndInit();
            this.licensePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.licenseGroup)).EndInit();
            this.licenseGroup.ResumeLayout(false);
            this.licenseGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interfaceSupportComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.supportPlanComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.typeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.massReviewReleaseCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Docked to the top; holds the name, code, contact and address editors.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl generalPanel;
        /// <summary>
        /// Docked below generalPanel; holds licensePanel on the left and modulesPanel filling the
        /// rest.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl detailPanel;
        private DevExpress.XtraEditors.PanelControl buttonsPanel;
        private DevExpress.XtraEditors.GroupControl generalGroup;
        private DevExpress.XtraEditors.GroupControl licenseGroup;
        private DevExpress.XtraEditors.PanelControl modulesPanel;
        private DevExpress.XtraEditors.PanelControl licensePanel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.GroupControl modulesGroup;
        /// <summary>
        /// Source of the setting's Name.
        /// </summary>
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit nameTextEdit;
        private DevExpress.XtraEditors.LabelControl BirthDateLabel;
        private DevExpress.XtraEditors.LabelControl GenderLabel;
        private DevExpress.XtraEditors.LabelControl PhoneLabel;
        private DevExpress.XtraEditors.LabelControl MobileLabel;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.MemoEdit addressMemoEdit;
        /// <summary>
        /// Source and target of the setting's Email value.
        /// </summary>
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit ZipCodeEdit;
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit FaxEdit;
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit PhoneEdit;
        /// <summary>
        /// Source and target of the setting's Code value.
        /// </summary>
        private global::LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit NameEdit;
        /// <summary>
        /// Holds one EnumItem per LicenseType value.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit typeComboBox;
        private DevExpress.XtraEditors.LabelControl Address2Label;
        /// <summary>
        /// Holds the two interface support strings added in InitializeControls.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit interfaceSupportComboBox;
        private DevExpress.XtraEditors.LabelControl AddressLabel;
        /// <summary>
        /// Holds one EnumItem per LicenseSupportPlan value.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit supportPlanComboBox;
        private DevExpress.XtraEditors.LabelControl AgeLabel;
        /// <summary>
        /// This and the next three check boxes each map to one LicenseModule flag.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit billingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit pathologyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit microbiologyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit toxicologyCheckEdit;
        private DevExpress.XtraEditors.LabelControl FaxLabel;
        /// <summary>
        /// Disabled in the designer; filled only by InitializeControls and PopulateForm.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit startDateEdit;
        private DevExpress.XtraEditors.DateEdit endDateEdit;
        private DevExpress.XtraEditors.LabelControl endDateLabel;
        /// <summary>
        /// Sits in the modules group but is stored as its own boolean, not as a LicenseModule flag.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit massReviewReleaseCheckEdit;
    }
}
