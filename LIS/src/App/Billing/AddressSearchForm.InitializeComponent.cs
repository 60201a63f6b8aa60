/*
 * Creates and lays out the form's controls while layout and initialization are suspended, then
 * resumes both.
 */
namespace App.Billing
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using LIS.Express.Controls.AddressControl;

    internal partial class AddressSearchForm : ScannerForm
    {
        /// <summary>
        /// The save button and address group start disabled, and clicking save calls SaveChanges.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AddressSearchForm));
            this.patientGroup = new GroupControl();
            this.admitSelector = new DateTimeSelector();
            this.dischargeSelector = new DateTimeSelector();
            this.admitDate = new LabeledStatusBox();
            this.dischargeDate = new LabeledStatusBox();
            this.captionLabel = new LabelControl();
            this.inpatientCheck = new CheckEdit();
            this.outpatientCheck = new CheckEdit();
            this.emergencyCheck = new CheckEdit();
            this.saveButton = new SimpleButton();
            this.addressGroup = new GroupControl();
            this.birthDate = new LabeledStatusBox();
            this.deathDate = new LabeledStatusBox();
            this.visitStartDate = new LabeledStatusBox();
            this.visitEndDate = new LabeledStatusBox();
            this.roomLookup = new SearchLookUpControl();
            this.addressControl = new ExpressAddressControl();
            this.sameAddressCheck = new CheckEdit();
            this.unitLabel = new LabelControl();
            this.privateRoomCheck = new CheckEdit();
            this.physicianLookup = new SearchLookUpControl();
            this.clientLabel = new LabelControl();
            this.physicianLabel = new LabelControl();
            this.physicianSelector = new SearchLookUpControl();
            this.bedBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.firstNameBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lastNameBox = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.clientLookup = new SearchLookUpControl();
            this.noPhysicianCheck = new CheckEdit();
            ((ISupportInitialize) this.RequiredErrorProvider).BeginInit();
            ((ISupportInitialize) this.RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize) this.HeaderPanel).BeginInit();
            ((ISupportInitialize) this.patientGroup).BeginInit();
            this.patientGroup.SuspendLayout();
            ((ISupportInitialize) this.inpatientCheck.Properties).BeginInit();
            ((ISupportInitialize) this.outpatientCheck.Properties).BeginInit();
            ((ISupportInitialize) this.emergencyCheck.Properties).BeginInit();
            ((ISupportInitialize) this.addressGroup).BeginInit();
            this.addressGroup.SuspendLayout();
            ((ISupportInitialize) this.sameAddressCheck.Properties).BeginInit();
            ((ISupportInitialize) this.privateRoomCheck.Properties).BeginInit();
            ((ISupportInitialize) this.bedBox.Properties).BeginInit();
            ((ISupportInitialize) this.firstNameBox.Properties).BeginInit();
            ((ISupportInitialize) this.lastNameBox.Properties).BeginInit();
            ((ISupportInitialize) this.noPhysicianCheck.Properties).BeginInit();
            this.SuspendLayout();

            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(820, 4);

            this.patientGroup.AppearanceCaption.FontSizeDelta = 1;
            this.patientGroup.AppearanceCaption.Options.UseFont = true;
            this.patientGroup.Controls.Add(this.admitSelector);
            this.patientGroup.Controls.Add(this.dischargeSelector);
            this.patientGroup.Controls.Add(this.admitDate);
            this.patientGroup.Controls.Add(this.dischargeDate);
            this.patientGroup.Location = new Point(0, 12);
            this.patientGroup.Name = ResourceStrings.GetString2(320049);
            this.patientGroup.Size = new Size(351, 92);
            this.patientGroup.TabIndex = 1;
            this.patientGroup.Text = ResourceStrings.GetString2(108671);

            this.admitSelector.AllowEmptyDate = false;
            this.admitSelector.LastHourOfDay = true;
            this.admitSelector.Location = new Point(90, 57);
            this.admitSelector.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.admitSelector.MinDate = new DateTime(0);
            this.admitSelector.Name = ResourceStrings.GetString2(108709);
            this.admitSelector.TimeVisible = true;
            this.admitSelector.Size = new Size(247, 22);
            this.admitSelector.TabIndex = 4;
            this.admitSelector.Tag = ResourceStrings.GetString2(152820);

            this.dischargeSelector.AllowEmptyDate = false;
            this.dischargeSelector.LastHourOfDay = false;
            this.dischargeSelector.Location = new Point(90, 29);
            this.dischargeSelector.MaxDate = new DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dischargeSelector.MinDate = new DateTime(0);
            this.dischargeSelector.Name = ResourceStrings.GetString2(320078);
            this.dischargeSelector.TimeVisible = true;
            this.dischargeSelector.Size = new Size(247, 22);
            this.dischargeSelector.TabIndex = 3;
            this.dischargeSelector.Tag = ResourceStrings.GetString2(152820);

            this.admitDate.LabelText = ResourceStrings.GetString2(152794);
            this.admitDate.Location = new Point(12, 60);
            this.admitDate.Name = ResourceStrings.GetString2(320097);
            this.admitDate.BadgeVisible = true;
            this.admitDate.ShowLabelToolTips = true;
            this.admitDate.Size = new Size(48, 19);
            this.admitDate.TabIndex = 1;
            this.admitDate.TabStop = false;
            this.admitDate.LabelToolTip = "";
            this.admitDate.LabelUseMnemonic = false;

            this.dischargeDate.LabelText = ResourceStrings.GetString2(166551);
            this.dischargeDate.Location = new Point(12, 33);
            this.dischargeDate.Name = ResourceStrings.GetString2(320114);
            this.dischargeDate.BadgeVisible = true;
            this.dischargeDate.ShowLabelToolTips = true;
            this.dischargeDate.Size = new Size(48, 19);
            this.dischargeDate.TabIndex = 0;
            this.dischargeDate.TabStop = false;
            this.dischargeDate.LabelToolTip = "";
            this.dischargeDate.LabelUseMnemonic = false;

            this.captionLabel.Appearance.BorderColor = Color.FromArgb(255, 128, 0);
            this.captionLabel.Appearance.FontSizeDelta = 1;
            this.captionLabel.Appearance.ForeColor = Color.FromArgb(255, 128, 0);
            this.captionLabel.Appearance.Options.UseBorderColor = true;
            this.captionLabel.Appearance.Options.UseFont = true;
            this.captionLabel.Appearance.Options.UseForeColor = true;
            this.captionLabel.BorderStyle = BorderStyles.Simple;
            this.captionLabel.Location = new Point(364, 23);
            this.captionLabel.Name = ResourceStrings.GetString2(160096);
            this.captionLabel.Padding = new Padding(5);
            this.captionLabel.Size = new Size(454, 26);
            this.captionLabel.TabIndex = 2;
            this.captionLabel.Text = ResourceStrings.GetString2(320135);

            this.inpatientCheck.Location = new Point(375, 66);
            this.inpatientCheck.Name = ResourceStrings.GetString2(320297);
            this.inpatientCheck.Properties.Appearance.FontSizeDelta = 1;
            this.inpatientCheck.Properties.Appearance.Options.UseFont = true;
            this.inpatientCheck.Properties.Caption = ResourceStrings.GetString2(17015);
            this.inpatientCheck.Size = new Size(70, 19);
            this.inpatientCheck.TabIndex = 3;

            this.outpatientCheck.Location = new Point(483, 66);
            this.outpatientCheck.Name = ResourceStrings.GetString2(320326);
            this.outpatientCheck.Properties.Appearance.FontSizeDelta = 1;
            this.outpatientCheck.Properties.Appearance.Options.UseFont = true;
            this.outpatientCheck.Properties.Caption = ResourceStrings.GetString2(16754);
            this.outpatientCheck.Size = new Size(95, 19);
            this.outpatientCheck.TabIndex = 4;

            this.emergencyCheck.Location = new Point(614, 66);
            this.emergencyCheck.Name = ResourceStrings.GetString2(320367);
            this.emergencyCheck.Properties.Appearance.FontSizeDelta = 1;
            this.emergencyCheck.Properties.Appearance.Options.UseFont = true;
            this.emergencyCheck.Properties.Caption = ResourceStrings.GetString2(16556);
            this.emergencyCheck.Size = new Size(118, 19);
            this.emergencyCheck.TabIndex = 5;

            this.saveButton.Appearance.FontSizeDelta = 1;
            this.saveButton.Appearance.Options.UseFont = true;
            this.saveButton.Enabled = false;
            this.saveButton.Location = new Point(741, 64);
            this.saveButton.Name = ResourceStrings.GetString2(320412);
            this.saveButton.Size = new Size(76, 23);
            this.saveButton.TabIndex = 6;
            this.saveButton.Text = ResourceStrings.GetString2(320429);
            this.saveButton.Click += (sender, e) => this.SaveChanges();

            this.addressGroup.AppearanceCaption.FontSizeDelta = 1;
            this.addressGroup.AppearanceCaption.Options.UseFont = true;
            this.addressGroup.Controls.Add(this.birthDate);
            this.addressGroup.Controls.Add(this.deathDate);
            this.addressGroup.Controls.Add(this.visitStartDate);
            this.addressGroup.Controls.Add(this.visitEndDate);
            this.addressGroup.Controls.Add(this.roomLookup);
            this.addressGroup.Controls.Add(this.addressControl);
            this.addressGroup.Controls.Add(this.sameAddressCheck);
            this.addressGroup.Controls.Add(this.unitLabel);
            this.addressGroup.Controls.Add(this.privateRoomCheck);
            this.addressGroup.Controls.Add(this.physicianLookup);
            this.addressGroup.Controls.Add(this.clientLabel);
            this.addressGroup.Controls.Add(this.physicianLabel);
            this.addressGroup.Controls.Add(this.physicianSelector);
            this.addressGroup.Controls.Add(this.bedBox);
            this.addressGroup.Controls.Add(this.firstNameBox);
            this.addressGroup.Controls.Add(this.lastNameBox);
            this.addressGroup.Controls.Add(this.clientLookup);
            this.addressGroup.Enabled = false;
            this.addressGroup.Location = new Point(0, 118);
            this.addressGroup.Name = ResourceStrings.GetString2(320440);
            this.addressGroup.Size = new Size(818, 227);
            this.addressGroup.TabIndex = 7;
            this.addressGroup.Text = ResourceStrings.GetString2(235082);

            this.birthDate.LabelText = ResourceStrings.GetString2(107156);
            this.birthDate.Location = new Point(12, 116);
            this.birthDate.Name = ResourceStrings.GetString2(305783);
            this.birthDate.BadgeVisible = false;
            this.birthDate.ShowLabelToolTips = true;
            this.birthDate.Size = new Size(50, 21);
            this.birthDate.TabIndex = 90;
            this.birthDate.TabStop = false;
            this.birthDate.LabelToolTip = "";
            this.birthDate.LabelUseMnemonic = false;

            this.deathDate.LabelText = ResourceStrings.GetString2(147337);
            this.deathDate.Location = new Point(12, 88);
            this.deathDate.Name = ResourceStrings.GetString2(320473);
            this.deathDate.BadgeVisible = false;
            this.deathDate.ShowLabelToolTips = true;
            this.deathDate.Size = new Size(50, 21);
            this.deathDate.TabIndex = 89;
            this.deathDate.TabStop = false;
            this.deathDate.LabelToolTip = "";
            this.deathDate.LabelUseMnemonic = false;

            this.visitStartDate.LabelText = ResourceStrings.GetString2(151852);
            this.visitStartDate.Location = new Point(12, 37);
            this.visitStartDate.Name = ResourceStrings.GetString2(320512);
            this.visitStartDate.BadgeVisible = false;
            this.visitStartDate.ShowLabelToolTips = true;
            this.visitStartDate.Size = new Size(75, 21);
            this.visitStartDate.TabIndex = 87;
            this.visitStartDate.TabStop = false;
            this.visitStartDate.LabelToolTip = "";
            this.visitStartDate.LabelUseMnemonic = false;

            this.visitEndDate.LabelText = ResourceStrings.GetString2(151808);
            this.visitEndDate.Location = new Point(12, 64);
            this.visitEndDate.Name = ResourceStrings.GetString2(320555);
            this.visitEndDate.BadgeVisible = false;
            this.visitEndDate.ShowLabelToolTips = true;
            this.visitEndDate.Size = new Size(75, 21);
            this.visitEndDate.TabIndex = 88;
            this.visitEndDate.TabStop = false;
            this.visitEndDate.LabelToolTip = "";
            this.visitEndDate.LabelUseMnemonic = false;

            this.roomLookup.DesignTimeElementType = null;
            this.roomLookup.SelectedId = null;
            this.roomLookup.Enabled = false;
            this.roomLookup.IgnoredOnSearch = false;
            this.roomLookup.Location = new Point(90, 142);
            this.roomLookup.MaximumSize = new Size(1000, 24);
            this.roomLookup.MinimumSize = new Size(100, 24);
            this.roomLookup.Name = ResourceStrings.GetString2(320600);
            this.roomLookup.Size = new Size(129, 24);
            this.roomLookup.TabIndex = 86;
            this.roomLookup.ToolTipText = "";

            this.addressControl.Address = "";
            this.addressControl.Caption = ResourceStrings.GetString2(149663);
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new Point(364, 63);
            this.addressControl.Name = ResourceStrings.GetString2(286500);
            this.addressControl.ShowStarAddress = false;
            this.addressControl.Size = new Size(430, 128);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 85;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";

            this.sameAddressCheck.Location = new Point(374, 35);
            this.sameAddressCheck.Name = ResourceStrings.GetString2(320621);
            this.sameAddressCheck.Properties.Appearance.FontSizeDelta = 1;
            this.sameAddressCheck.Properties.Appearance.Options.UseFont = true;
            this.sameAddressCheck.Properties.Caption = ResourceStrings.GetString2(320664);
            this.sameAddressCheck.Size = new Size(205, 19);
            this.sameAddressCheck.TabIndex = 84;

            this.unitLabel.Appearance.FontSizeDelta = 1;
            this.unitLabel.Appearance.Options.UseFont = true;
            this.unitLabel.Location = new Point(12, 169);
            this.unitLabel.Name = ResourceStrings.GetString2(320733);
            this.unitLabel.Size = new Size(48, 14);
            this.unitLabel.TabIndex = 83;
            this.unitLabel.Text = ResourceStrings.GetString2(309791);

            this.privateRoomCheck.Location = new Point(194, 199);
            this.privateRoomCheck.Name = ResourceStrings.GetString2(305560);
            this.privateRoomCheck.Properties.Caption = ResourceStrings.GetString2(305607);
            this.privateRoomCheck.Size = new Size(143, 19);
            this.privateRoomCheck.TabIndex = 82;

            this.physicianLookup.DesignTimeElementType = null;
            this.physicianLookup.SelectedId = null;
            this.physicianLookup.IgnoredOnSearch = false;
            this.physicianLookup.Location = new Point(90, 169);
            this.physicianLookup.MaximumSize = new Size(1000, 24);
            this.physicianLookup.MinimumSize = new Size(100, 24);
            this.physicianLookup.Name = ResourceStrings.GetString2(305529);
            this.physicianLookup.Size = new Size(247, 24);
            this.physicianLookup.TabIndex = 81;
            this.physicianLookup.ToolTipText = "";

            this.clientLabel.Appearance.FontSizeDelta = 1;
            this.clientLabel.Appearance.Options.UseFont = true;
            this.clientLabel.Location = new Point(225, 146);
            this.clientLabel.Name = ResourceStrings.GetString2(305299);
            this.clientLabel.Size = new Size(21, 14);
            this.clientLabel.TabIndex = 80;
            this.clientLabel.Text = ResourceStrings.GetString2(151124);

            this.physicianLabel.Appearance.FontSizeDelta = 1;
            this.physicianLabel.Appearance.Options.UseFont = true;
            this.physicianLabel.Location = new Point(12, 142);
            this.physicianLabel.Name = ResourceStrings.GetString2(187994);
            this.physicianLabel.Size = new Size(31, 14);
            this.physicianLabel.TabIndex = 79;
            this.physicianLabel.Text = ResourceStrings.GetString2(151115);

            this.physicianSelector.DesignTimeElementType = null;
            this.physicianSelector.SelectedId = null;
            this.physicianSelector.Enabled = false;
            this.physicianSelector.IgnoredOnSearch = false;
            this.physicianSelector.Location = new Point(90, 115);
            this.physicianSelector.MaximumSize = new Size(1000, 24);
            this.physicianSelector.MinimumSize = new Size(100, 24);
            this.physicianSelector.Name = ResourceStrings.GetString2(305278);
            this.physicianSelector.Size = new Size(247, 24);
            this.physicianSelector.TabIndex = 75;
            this.physicianSelector.ToolTipText = "";

            this.bedBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.bedBox.Location = new Point(286, 143);
            this.bedBox.Name = ResourceStrings.GetString2(305316);
            this.bedBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.bedBox.SaveLiteral = true;
            this.bedBox.Size = new Size(51, 20);
            this.bedBox.TabIndex = 77;

            this.firstNameBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.firstNameBox.Location = new Point(90, 61);
            this.firstNameBox.Name = ResourceStrings.GetString2(286561);
            this.firstNameBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.firstNameBox.SaveLiteral = true;
            this.firstNameBox.Size = new Size(247, 20);
            this.firstNameBox.TabIndex = 70;

            this.lastNameBox.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.lastNameBox.Location = new Point(90, 35);
            this.lastNameBox.Name = ResourceStrings.GetString2(286435);
            this.lastNameBox.Properties.CharacterCasing = CharacterCasing.Upper;
            this.lastNameBox.SaveLiteral = true;
            this.lastNameBox.Size = new Size(247, 20);
            this.lastNameBox.TabIndex = 69;

            this.clientLookup.DesignTimeElementType = null;
            this.clientLookup.SelectedId = null;
            this.clientLookup.IgnoredOnSearch = false;
            this.clientLookup.Location = new Point(90, 87);
            this.clientLookup.MaximumSize = new Size(1000, 24);
            this.clientLookup.MinimumSize = new Size(100, 24);
            this.clientLookup.Name = ResourceStrings.GetString2(146570);
            this.clientLookup.Size = new Size(247, 24);
            this.clientLookup.TabIndex = 71;
            this.clientLookup.ToolTipText = "";

            this.noPhysicianCheck.EditValue = true;
            this.noPhysicianCheck.Location = new Point(668, 108);
            this.noPhysicianCheck.Name = ResourceStrings.GetString2(320778);
            this.noPhysicianCheck.Properties.Appearance.FontSizeDelta = 1;
            this.noPhysicianCheck.Properties.Appearance.Options.UseFont = true;
            this.noPhysicianCheck.Properties.Caption = ResourceStrings.GetString2(320825);
            this.noPhysicianCheck.Size = new Size(149, 19);
            this.noPhysicianCheck.TabIndex = 8;

            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 357);
            this.Controls.Add(this.noPhysicianCheck);
            this.Controls.Add(this.addressGroup);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.emergencyCheck);
            this.Controls.Add(this.outpatientCheck);
            this.Controls.Add(this.inpatientCheck);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.patientGroup);
            this.IconOptions.Icon = (Icon) componentResourceManager.GetObject(ResourceStrings.GetString2(320872));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(854, 3000);
            this.MinimumSize = new Size(854, 419);
            this.Name = ResourceStrings.GetString2(320957);
            this.SizeCustomGripStyle = SizeGripStyle.Hide;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = ResourceStrings.GetString2(321008);

            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.patientGroup, 0);
            this.Controls.SetChildIndex(this.captionLabel, 0);
            this.Controls.SetChildIndex(this.inpatientCheck, 0);
            this.Controls.SetChildIndex(this.outpatientCheck, 0);
            this.Controls.SetChildIndex(this.emergencyCheck, 0);
            this.Controls.SetChildIndex(this.saveButton, 0);
            this.Controls.SetChildIndex(this.addressGroup, 0);
            this.Controls.SetChildIndex(this.noPhysicianCheck, 0);
            ((ISupportInitialize) this.RequiredErrorProvider).EndInit();
            ((ISupportInitialize) this.RecommendedErrorProvider).EndInit();
            ((ISupportInitialize) this.HeaderPanel).EndInit();
            ((ISupportInitialize) this.patientGroup).EndInit();
            this.patientGroup.ResumeLayout(false);
            ((ISupportInitialize) this.inpatientCheck.Properties).EndInit();
            ((ISupportInitialize) this.outpatientCheck.Properties).EndInit();
            ((ISupportInitialize) this.emergencyCheck.Properties).EndInit();
            ((ISupportInitialize) this.addressGroup).EndInit();
            this.addressGroup.ResumeLayout(false);
            this.addressGroup.PerformLayout();
            ((ISupportInitialize) this.sameAddressCheck.Properties).EndInit();
            ((ISupportInitialize) this.privateRoomCheck.Properties).EndInit();
            ((ISupportInitialize) this.bedBox.Properties).EndInit();
            ((ISupportInitialize) this.firstNameBox.Properties).EndInit();
            ((ISupportInitialize) this.lastNameBox.Properties).EndInit();
            ((ISupportInitialize) this.noPhysicianCheck.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
