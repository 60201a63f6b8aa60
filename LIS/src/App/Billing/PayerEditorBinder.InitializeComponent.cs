/*
 * Creates the editor's controls, places them on the top panel, and wires the action button's click
 * to EditRequiredInfo.
 */
namespace App.Billing
{
    internal partial class PayerEditorBinder
    {
        /// <summary>
        /// Layout is suspended and initialization batched so that the properties can be set before
        /// one final layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.clearingHouseCodeLabel = new LabeledStatusBox();
            this.payerCodeLabel = new LabeledStatusBox();
            this.providerIdLabel = new LabeledStatusBox();
            this.faxLabel = new LabeledStatusBox();
            this.alternateNameList = new TagEditorControl();
            this.billTypeSelection = new EntityLookupControl();
            this.clearingHouseCodeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.nameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.shortNameEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.addressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.phoneLabel = new LabeledStatusBox();
            this.addressLabel = new LabeledStatusBox();
            this.phoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.faxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.providerPlanEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.providerIdEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.nameLabel = new LabeledStatusBox();
            this.shortNameLabel = new LabeledStatusBox();
            this.acceptAssignmentCheck = new DevExpress.XtraEditors.CheckEdit();
            this.abnCheck = new DevExpress.XtraEditors.CheckEdit();
            this.secondaryAddressControl = new LIS.Express.Controls.AddressControl.ExpressAddressControl();
            this.codeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.buttonBar = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.clearingHouseCodeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortNameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerPlanEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerIdEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptAssignmentCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.abnCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.buttonBar);
            this.topPanel.Controls.Add(this.codeEdit);
            this.topPanel.Controls.Add(this.actionButton);
            this.topPanel.Controls.Add(this.abnCheck);
            this.topPanel.Controls.Add(this.acceptAssignmentCheck);
            this.topPanel.Controls.Add(this.providerPlanEdit);
            this.topPanel.Controls.Add(this.providerIdEdit);
            this.topPanel.Controls.Add(this.nameLabel);
            this.topPanel.Controls.Add(this.shortNameLabel);
            this.topPanel.Controls.Add(this.faxEdit);
            this.topPanel.Controls.Add(this.phoneEdit);
            this.topPanel.Controls.Add(this.addressLabel);
            this.topPanel.Controls.Add(this.phoneLabel);
            this.topPanel.Controls.Add(this.addressControl);
            this.topPanel.Controls.Add(this.shortNameEdit);
            this.topPanel.Controls.Add(this.nameEdit);
            this.topPanel.Controls.Add(this.clearingHouseCodeEdit);
            this.topPanel.Controls.Add(this.billTypeSelection);
            this.topPanel.Controls.Add(this.alternateNameList);
            this.topPanel.Controls.Add(this.faxLabel);
            this.topPanel.Controls.Add(this.providerIdLabel);
            this.topPanel.Controls.Add(this.payerCodeLabel);
            this.topPanel.Controls.Add(this.clearingHouseCodeLabel);
            this.topPanel.Size = new System.Drawing.Size(1102, 361);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.clearingHouseCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.payerCodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.providerIdLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.faxLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.alternateNameList, 0);
            this.topPanel.Controls.SetChildIndex(this.billTypeSelection, 0);
            this.topPanel.Controls.SetChildIndex(this.clearingHouseCodeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.nameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.shortNameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.addressControl, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.addressLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.phoneEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.faxEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.shortNameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.nameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.providerIdEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.providerPlanEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.acceptAssignmentCheck, 0);
            this.topPanel.Controls.SetChildIndex(this.abnCheck, 0);
            this.topPanel.Controls.SetChildIndex(this.actionButton, 0);
            this.topPanel.Controls.SetChildIndex(this.codeEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.buttonBar, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 365);
            this.gridPanel.Size = new System.Drawing.Size(1102, 361);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(1013, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 361);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(89, 190);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(1102, 357);
            this.reportGrid.UseBorder = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1102, 4);
            // 
            // actionButton
            // 
            this.actionButton.Image = null;
            this.actionButton.Location = new System.Drawing.Point(877, 11);
            this.actionButton.Name = "btnScanDrugHandlingLabel";
            this.actionButton.Size = new System.Drawing.Size(112, 23);
            this.actionButton.TabIndex = 14;
            this.actionButton.Text = "Scan";
            this.actionButton.Click += new System.EventHandler(this.EditRequiredInfo);
            // 
            // clearingHouseCodeLabel
            // 
            this.clearingHouseCodeLabel.LabelText = "Group";
            this.clearingHouseCodeLabel.Location = new System.Drawing.Point(8, 15);
            this.clearingHouseCodeLabel.Name = "lblGroup";
            this.clearingHouseCodeLabel.BadgeVisible = true;
            this.clearingHouseCodeLabel.Size = new System.Drawing.Size(53, 18);
            this.clearingHouseCodeLabel.TabIndex = 11;
            this.clearingHouseCodeLabel.TabStop = false;
            // 
            // payerCodeLabel
            // 
            this.payerCodeLabel.LabelText = "Client code";
            this.payerCodeLabel.Location = new System.Drawing.Point(8, 41);
            this.payerCodeLabel.Name = "lblClientCode";
            this.payerCodeLabel.BadgeVisible = true;
            this.payerCodeLabel.Size = new System.Drawing.Size(128, 18);
            this.payerCodeLabel.TabIndex = 12;
            this.payerCodeLabel.TabStop = false;
            // 
            // providerIdLabel
            // 
            this.providerIdLabel.LabelText = "Name";
            this.providerIdLabel.Location = new System.Drawing.Point(8, 68);
            this.providerIdLabel.Name = "lblCaption";
            this.providerIdLabel.BadgeVisible = true;
            this.providerIdLabel.Size = new System.Drawing.Size(53, 18);
            this.providerIdLabel.TabIndex = 13;
            this.providerIdLabel.TabStop = false;
            // 
            // faxLabel
            // 
            this.faxLabel.LabelText = "VAT number";
            this.faxLabel.Location = new System.Drawing.Point(8, 95);
            this.faxLabel.Name = "lblPhone";
            this.faxLabel.BadgeVisible = true;
            this.faxLabel.Size = new System.Drawing.Size(82, 18);
            this.faxLabel.TabIndex = 14;
            this.faxLabel.TabStop = false;
            // 
            // alternateNameList
            // 
            this.alternateNameList.CaptionText = ResourceStrings.GetString2(281923);
            this.alternateNameList.Caption = ResourceStrings.GetString2(281923);
            this.alternateNameList.Location = new System.Drawing.Point(8, 117);
            this.alternateNameList.Name = "lblAdress";
            this.alternateNameList.Size = new System.Drawing.Size(401, 114);
            this.alternateNameList.TabIndex = 4;
            // 
            // billTypeSelection
            // 
            this.billTypeSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.billTypeSelection.Caption = "Billing";
            this.billTypeSelection.DesignTimeElementType = null;
            this.billTypeSelection.Location = new System.Drawing.Point(8, 240);
            this.billTypeSelection.Name = "ctrlAddressWidget";
            this.billTypeSelection.ShowRequiredMark = true;
            this.billTypeSelection.Size = new System.Drawing.Size(401, 114);
            this.billTypeSelection.TabIndex = 5;
            this.billTypeSelection.UseSelectable = false;
            // 
            // clearingHouseCodeEdit
            // 
            this.clearingHouseCodeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.clearingHouseCodeEdit.Location = new System.Drawing.Point(147, 38);
            this.clearingHouseCodeEdit.Name = "ctrlVatNumber";
            this.clearingHouseCodeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.clearingHouseCodeEdit.Size = new System.Drawing.Size(262, 20);
            this.clearingHouseCodeEdit.TabIndex = 1;
            // 
            // nameEdit
            // 
            this.nameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.nameEdit.Location = new System.Drawing.Point(147, 65);
            this.nameEdit.Name = "ctrlContactPerson";
            this.nameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.nameEdit.Size = new System.Drawing.Size(262, 20);
            this.nameEdit.TabIndex = 2;
            // 
            // shortNameEdit
            // 
            this.shortNameEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.shortNameEdit.Location = new System.Drawing.Point(147, 92);
            this.shortNameEdit.Name = "ctrlMobileNumber";
            this.shortNameEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.shortNameEdit.Size = new System.Drawing.Size(262, 20);
            this.shortNameEdit.TabIndex = 3;
            // 
            // addressControl
            // 
            this.addressControl.Address = "";
            this.addressControl.Caption = "Delivery";
            this.addressControl.CityLabel = "";
            this.addressControl.CountryLabel = "";
            this.addressControl.IgnoredOnSearch = false;
            this.addressControl.Location = new System.Drawing.Point(428, 6);
            this.addressControl.Name = "ctrlAddressWidget1";
            this.addressControl.Size = new System.Drawing.Size(420, 135);
            this.addressControl.StateLabel = "";
            this.addressControl.TabIndex = 6;
            this.addressControl.UseDefaultCountry = false;
            this.addressControl.ZipCodeExtra = "";
            this.addressControl.ZipCodeLabel = "";
            // 
            // phoneLabel
            // 
            this.phoneLabel.LabelText = "Use Fix Price";
            this.phoneLabel.Location = new System.Drawing.Point(429, 162);
            this.phoneLabel.Name = "lblUseFixPrice";
            this.phoneLabel.BadgeVisible = false;
            this.phoneLabel.Size = new System.Drawing.Size(53, 18);
            this.phoneLabel.TabIndex = 22;
            this.phoneLabel.TabStop = false;
            // 
            // addressLabel
            // 
            this.addressLabel.LabelText = "Change Price";
            this.addressLabel.Location = new System.Drawing.Point(429, 188);
            this.addressLabel.Name = "lblChangePrice";
            this.addressLabel.BadgeVisible = false;
            this.addressLabel.Size = new System.Drawing.Size(34, 18);
            this.addressLabel.TabIndex = 23;
            this.addressLabel.TabStop = false;
            // 
            // phoneEdit
            // 
            this.phoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.phoneEdit.Location = new System.Drawing.Point(488, 160);
            this.phoneEdit.Name = "ctrlUseFixPrice";
            this.phoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.phoneEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.phoneEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.phoneEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.phoneEdit.Size = new System.Drawing.Size(121, 20);
            this.phoneEdit.TabIndex = 7;
            // 
            // faxEdit
            // 
            this.faxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Phone;
            this.faxEdit.Location = new System.Drawing.Point(488, 186);
            this.faxEdit.Name = "ctrlChangePrice";
            this.faxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.faxEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(282171);
            this.faxEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Regular;
            this.faxEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.faxEdit.Size = new System.Drawing.Size(121, 20);
            this.faxEdit.TabIndex = 8;
            // 
            // providerPlanEdit
            // 
            this.providerPlanEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.providerPlanEdit.Location = new System.Drawing.Point(714, 185);
            this.providerPlanEdit.Name = ResourceStrings.GetString2(282241);
            this.providerPlanEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.providerPlanEdit.Size = new System.Drawing.Size(111, 20);
            this.providerPlanEdit.TabIndex = 10;
            // 
            // providerIdEdit
            // 
            this.providerIdEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.providerIdEdit.Location = new System.Drawing.Point(714, 159);
            this.providerIdEdit.Name = ResourceStrings.GetString2(282274);
            this.providerIdEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.providerIdEdit.Size = new System.Drawing.Size(111, 20);
            this.providerIdEdit.TabIndex = 9;
            // 
            // nameLabel
            // 
            this.nameLabel.LabelText = ResourceStrings.GetString2(282303);
            this.nameLabel.Location = new System.Drawing.Point(634, 187);
            this.nameLabel.Name = ResourceStrings.GetString2(205202);
            this.nameLabel.BadgeVisible = false;
            this.nameLabel.Size = new System.Drawing.Size(85, 18);
            this.nameLabel.TabIndex = 27;
            this.nameLabel.TabStop = false;
            // 
            // shortNameLabel
            // 
            this.shortNameLabel.LabelText = ResourceStrings.GetString2(282330);
            this.shortNameLabel.Location = new System.Drawing.Point(633, 163);
            this.shortNameLabel.Name = ResourceStrings.GetString2(205308);
            this.shortNameLabel.BadgeVisible = false;
            this.shortNameLabel.Size = new System.Drawing.Size(75, 18);
            this.shortNameLabel.TabIndex = 26;
            this.shortNameLabel.TabStop = false;
            // 
            // acceptAssignmentCheck
            // 
            this.acceptAssignmentCheck.Location = new System.Drawing.Point(714, 212);
            this.acceptAssignmentCheck.Name = ResourceStrings.GetString2(282353);
            this.acceptAssignmentCheck.Properties.Caption = ResourceStrings.GetString2(282394);
            this.acceptAssignmentCheck.Size = new System.Drawing.Size(111, 19);
            this.acceptAssignmentCheck.TabIndex = 11;
            // 
            // abnCheck
            // 
            this.abnCheck.Location = new System.Drawing.Point(714, 237);
            this.abnCheck.Name = ResourceStrings.GetString2(282429);
            this.abnCheck.Properties.Caption = ResourceStrings.GetString2(282452);
            this.abnCheck.Size = new System.Drawing.Size(112, 19);
            this.abnCheck.TabIndex = 12;
            // 
            // secondaryAddressControl
            // 
            this.secondaryAddressControl.Address = "";
            this.secondaryAddressControl.Caption = "Delivery";
            this.secondaryAddressControl.CityLabel = "";
            this.secondaryAddressControl.CountryLabel = "";
            this.secondaryAddressControl.IgnoredOnSearch = false;
            this.secondaryAddressControl.Location = new System.Drawing.Point(464, 7);
            this.secondaryAddressControl.Name = ResourceStrings.GetString2(282471);
            this.secondaryAddressControl.Size = new System.Drawing.Size(420, 133);
            this.secondaryAddressControl.StateLabel = "";
            this.secondaryAddressControl.TabIndex = 21;
            this.secondaryAddressControl.UseDefaultCountry = true;
            this.secondaryAddressControl.ZipCodeExtra = "";
            this.secondaryAddressControl.ZipCodeLabel = "";
            // 
            // codeEdit
            // 
            this.codeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.codeEdit.Location = new System.Drawing.Point(147, 11);
            this.codeEdit.Name = "ctrlNotes";
            this.codeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.codeEdit.Size = new System.Drawing.Size(262, 20);
            this.codeEdit.TabIndex = 0;
            // 
            // buttonBar
            // 
            this.buttonBar.ButtonText = ResourceStrings.GetString2(17804);
            this.buttonBar.Enabled = false;
            this.buttonBar.Location = new System.Drawing.Point(877, 40);
            this.buttonBar.Name = ResourceStrings.GetString2(163857);
            this.buttonBar.Size = new System.Drawing.Size(128, 23);
            this.buttonBar.TabIndex = 28;
            // 
            // FormBillType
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
            this.ClientSize = new System.Drawing.Size(1102, 726);
            this.MaximumSize = new System.Drawing.Size(1136, 3000);
            this.MinimumSize = new System.Drawing.Size(1136, 726);
            this.Name = "FormBillType";
            this.Text = "Bill type";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.clearingHouseCodeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shortNameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.faxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerPlanEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.providerIdEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptAssignmentCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.abnCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.codeEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
