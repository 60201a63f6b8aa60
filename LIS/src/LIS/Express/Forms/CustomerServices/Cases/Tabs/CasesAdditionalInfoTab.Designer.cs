namespace LIS.Express.Forms.CustomerServices.Cases.Tabs
{
    partial class CasesAdditionalInfoTab
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblClient = new App.Billing.LabeledStatusBox();
            this.lblIssue = new App.Billing.LabeledStatusBox();
            this.lblAssignedTo = new App.Billing.LabeledStatusBox();
            this.lblCategory = new App.Billing.LabeledStatusBox();
            this.lblSubCategory = new App.Billing.LabeledStatusBox();
            this.txtCategory = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtSubCategory = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtAssignedTo = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtClient = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.txtIssue = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.lblRequestedBy = new App.Billing.LabeledStatusBox();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.lblPhone = new App.Billing.LabeledStatusBox();
            this.lblFax = new App.Billing.LabeledStatusBox();
            this.lblEmail = new App.Billing.LabeledStatusBox();
            this.txtRequestedBy = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.PhoneEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.FaxEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.ZipCodeEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.grdcrRequestContacts = new App.Billing.LookupPanel();
            this.grdcrSharedEmployees = new App.Billing.LookupPanel();
            this.cbeAdditionalPhones = new App.Billing.PhoneListEditor();
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssignedTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRequestedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipCodeEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClient
            // 
            this.lblClient.LabelText = App.Billing.ResourceStrings.GetString2(147337);
            this.lblClient.Location = new System.Drawing.Point(422, 66);
            this.lblClient.Name = App.Billing.ResourceStrings.GetString2(147350);
            this.lblClient.BadgeVisible = false;
            this.lblClient.ShowLabelToolTips = true;
            this.lblClient.Size = new System.Drawing.Size(45, 26);
            this.lblClient.TabIndex = 0;
            this.lblClient.TabStop = false;
            this.lblClient.LabelToolTip = "";
            this.lblClient.LabelUseMnemonic = false;
            // 
            // lblIssue
            // 
            this.lblIssue.LabelText = App.Billing.ResourceStrings.GetString2(147301);
            this.lblIssue.Location = new System.Drawing.Point(4, 10);
            this.lblIssue.Name = App.Billing.ResourceStrings.GetString2(147316);
            this.lblIssue.BadgeVisible = false;
            this.lblIssue.ShowLabelToolTips = true;
            this.lblIssue.Size = new System.Drawing.Size(60, 26);
            this.lblIssue.TabIndex = 1;
            this.lblIssue.TabStop = false;
            this.lblIssue.LabelToolTip = "";
            this.lblIssue.LabelUseMnemonic = false;
            // 
            // lblAssignedTo
            // 
            this.lblAssignedTo.LabelText = App.Billing.ResourceStrings.GetString2(146891);
            this.lblAssignedTo.Location = new System.Drawing.Point(4, 67);
            this.lblAssignedTo.Name = App.Billing.ResourceStrings.GetString2(146914);
            this.lblAssignedTo.BadgeVisible = false;
            this.lblAssignedTo.ShowLabelToolTips = true;
            this.lblAssignedTo.Size = new System.Drawing.Size(85, 26);
            this.lblAssignedTo.TabIndex = 2;
            this.lblAssignedTo.TabStop = false;
            this.lblAssignedTo.LabelToolTip = "";
            this.lblAssignedTo.LabelUseMnemonic = false;
            // 
            // lblCategory
            // 
            this.lblCategory.LabelText = App.Billing.ResourceStrings.GetString2(147018);
            this.lblCategory.Location = new System.Drawing.Point(4, 37);
            this.lblCategory.Name = App.Billing.ResourceStrings.GetString2(147035);
            this.lblCategory.BadgeVisible = false;
            this.lblCategory.ShowLabelToolTips = true;
            this.lblCategory.Size = new System.Drawing.Size(85, 26);
            this.lblCategory.TabIndex = 3;
            this.lblCategory.TabStop = false;
            this.lblCategory.LabelToolTip = "";
            this.lblCategory.LabelUseMnemonic = false;
            // 
            // lblSubCategory
            // 
            this.lblSubCategory.LabelText = App.Billing.ResourceStrings.GetString2(147079);
            this.lblSubCategory.Location = new System.Drawing.Point(422, 34);
            this.lblSubCategory.Name = App.Billing.ResourceStrings.GetString2(147102);
            this.lblSubCategory.BadgeVisible = false;
            this.lblSubCategory.ShowLabelToolTips = true;
            this.lblSubCategory.Size = new System.Drawing.Size(85, 26);
            this.lblSubCategory.TabIndex = 4;
            this.lblSubCategory.TabStop = false;
            this.lblSubCategory.LabelToolTip = "";
            this.lblSubCategory.LabelUseMnemonic = false;
            // 
            // txtCategory
            // 
            this.txtCategory.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtCategory.Location = new System.Drawing.Point(107, 35);
            this.txtCategory.Name = App.Billing.ResourceStrings.GetString2(148458);
            this.txtCategory.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCategory.Properties.ReadOnly = true;
            this.txtCategory.SaveLiteral = true;
            this.txtCategory.Size = new System.Drawing.Size(260, 20);
            this.txtCategory.TabIndex = 5;
            this.txtCategory.TabStop = false;
            // 
            // txtSubCategory
            // 
            this.txtSubCategory.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtSubCategory.Location = new System.Drawing.Point(513, 37);
            this.txtSubCategory.Name = App.Billing.ResourceStrings.GetString2(148481);
            this.txtSubCategory.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSubCategory.Properties.ReadOnly = true;
            this.txtSubCategory.SaveLiteral = true;
            this.txtSubCategory.Size = new System.Drawing.Size(264, 20);
            this.txtSubCategory.TabIndex = 6;
            this.txtSubCategory.TabStop = false;
            // 
            // txtAssignedTo
            // 
            this.txtAssignedTo.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtAssignedTo.Location = new System.Drawing.Point(107, 64);
            this.txtAssignedTo.Name = App.Billing.ResourceStrings.GetString2(148510);
            this.txtAssignedTo.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtAssignedTo.Properties.ReadOnly = true;
            this.txtAssignedTo.SaveLiteral = true;
            this.txtAssignedTo.Size = new System.Drawing.Size(260, 20);
            this.txtAssignedTo.TabIndex = 7;
            this.txtAssignedTo.TabStop = false;
            // 
            // txtClient
            // 
            this.txtClient.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtClient.Location = new System.Drawing.Point(513, 63);
            this.txtClient.Name = App.Billing.ResourceStrings.GetString2(148537);
            this.txtClient.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtClient.Properties.ReadOnly = true;
            this.txtClient.SaveLiteral = true;
            this.txtClient.Size = new System.Drawing.Size(264, 20);
            this.txtClient.TabIndex = 8;
            this.txtClient.TabStop = false;
            // 
            // txtIssue
            // 
            this.txtIssue.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtIssue.Location = new System.Drawing.Point(107, 7);
            this.txtIssue.Name = App.Billing.ResourceStrings.GetString2(147058);
            this.txtIssue.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIssue.Properties.ReadOnly = true;
            this.txtIssue.SaveLiteral = true;
            this.txtIssue.Size = new System.Drawing.Size(670, 20);
            this.txtIssue.TabIndex = 9;
            this.txtIssue.TabStop = false;
            // 
            // lblRequestedBy
            // 
            this.lblRequestedBy.LabelText = App.Billing.ResourceStrings.GetString2(148556);
            this.lblRequestedBy.Location = new System.Drawing.Point(4, 110);
            this.lblRequestedBy.Name = App.Billing.ResourceStrings.GetString2(148583);
            this.lblRequestedBy.BadgeVisible = false;
            this.lblRequestedBy.ShowLabelToolTips = true;
            this.lblRequestedBy.Size = new System.Drawing.Size(97, 26);
            this.lblRequestedBy.TabIndex = 10;
            this.lblRequestedBy.TabStop = false;
            this.lblRequestedBy.LabelToolTip = "";
            this.lblRequestedBy.LabelUseMnemonic = false;
            // 
            // separatorControl1
            // 
            this.separatorControl1.Location = new System.Drawing.Point(4, 82);
            this.separatorControl1.Name = App.Billing.ResourceStrings.GetString2(133524);
            this.separatorControl1.Size = new System.Drawing.Size(773, 23);
            this.separatorControl1.TabIndex = 11;
            // 
            // lblPhone
            // 
            this.lblPhone.LabelText = App.Billing.ResourceStrings.GetString2(106992);
            this.lblPhone.Location = new System.Drawing.Point(4, 142);
            this.lblPhone.Name = App.Billing.ResourceStrings.GetString2(148602);
            this.lblPhone.BadgeVisible = false;
            this.lblPhone.ShowLabelToolTips = true;
            this.lblPhone.Size = new System.Drawing.Size(85, 26);
            this.lblPhone.TabIndex = 12;
            this.lblPhone.TabStop = false;
            this.lblPhone.LabelToolTip = "";
            this.lblPhone.LabelUseMnemonic = false;
            // 
            // lblFax
            // 
            this.lblFax.LabelText = App.Billing.ResourceStrings.GetString2(148619);
            this.lblFax.Location = new System.Drawing.Point(297, 142);
            this.lblFax.Name = App.Billing.ResourceStrings.GetString2(148626);
            this.lblFax.BadgeVisible = false;
            this.lblFax.ShowLabelToolTips = true;
            this.lblFax.Size = new System.Drawing.Size(39, 26);
            this.lblFax.TabIndex = 13;
            this.lblFax.TabStop = false;
            this.lblFax.LabelToolTip = "";
            this.lblFax.LabelUseMnemonic = false;
            // 
            // lblEmail
            // 
            this.lblEmail.LabelText = App.Billing.ResourceStrings.GetString2(148639);
            this.lblEmail.Location = new System.Drawing.Point(527, 142);
            this.lblEmail.Name = App.Billing.ResourceStrings.GetString2(148650);
            this.lblEmail.BadgeVisible = false;
            this.lblEmail.ShowLabelToolTips = true;
            this.lblEmail.Size = new System.Drawing.Size(52, 26);
            this.lblEmail.TabIndex = 14;
            this.lblEmail.TabStop = false;
            this.lblEmail.LabelToolTip = "";
            this.lblEmail.LabelUseMnemonic = false;
            // 
            // txtRequestedBy
            // 
            this.txtRequestedBy.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtRequestedBy.Location = new System.Drawing.Point(107, 107);
            this.txtRequestedBy.Name = App.Billing.ResourceStrings.GetString2(148667);
            this.txtRequestedBy.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtRequestedBy.SaveLiteral = true;
            this.txtRequestedBy.Size = new System.Drawing.Size(670, 20);
            this.txtRequestedBy.TabIndex = 0;
            // 
            // PhoneEdit
            // 
            this.PhoneEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.PhoneEdit.Location = new System.Drawing.Point(107, 139);
            this.PhoneEdit.Name = App.Billing.ResourceStrings.GetString2(148694);
            this.PhoneEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PhoneEdit.SaveLiteral = true;
            this.PhoneEdit.Size = new System.Drawing.Size(147, 20);
            this.PhoneEdit.TabIndex = 1;
            // 
            // FaxEdit
            // 
            this.FaxEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.FaxEdit.Location = new System.Drawing.Point(342, 139);
            this.FaxEdit.Name = App.Billing.ResourceStrings.GetString2(148711);
            this.FaxEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.FaxEdit.SaveLiteral = true;
            this.FaxEdit.Size = new System.Drawing.Size(147, 20);
            this.FaxEdit.TabIndex = 2;
            // 
            // ZipCodeEdit
            // 
            this.ZipCodeEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ZipCodeEdit.Location = new System.Drawing.Point(585, 139);
            this.ZipCodeEdit.Name = App.Billing.ResourceStrings.GetString2(148724);
            this.ZipCodeEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ZipCodeEdit.SaveLiteral = true;
            this.ZipCodeEdit.Size = new System.Drawing.Size(192, 20);
            this.ZipCodeEdit.TabIndex = 3;
            // 
            // grdcrRequestContacts
            // 
            this.grdcrRequestContacts.CaptionText = App.Billing.ResourceStrings.GetString2(17821);
            this.grdcrRequestContacts.SelectAll = false;
            this.grdcrRequestContacts.IgnoredOnSearch = true;
            this.grdcrRequestContacts.Location = new System.Drawing.Point(4, 175);
            this.grdcrRequestContacts.Margin = new System.Windows.Forms.Padding(0);
            this.grdcrRequestContacts.Name = App.Billing.ResourceStrings.GetString2(148741);
            this.grdcrRequestContacts.ShowCheckPanel = true;
            this.grdcrRequestContacts.ShowSelectColumn = true;
            this.grdcrRequestContacts.ShowRequiredMark = true;
            this.grdcrRequestContacts.Size = new System.Drawing.Size(250, 208);
            this.grdcrRequestContacts.TabIndex = 4;
            this.grdcrRequestContacts.ExcludeInactive = false;
            this.grdcrRequestContacts.UseSelectable = false;
            // 
            // grdcrSharedEmployees
            // 
            this.grdcrSharedEmployees.CaptionText = App.Billing.ResourceStrings.GetString2(148766);
            this.grdcrSharedEmployees.SelectAll = false;
            this.grdcrSharedEmployees.IgnoredOnSearch = true;
            this.grdcrSharedEmployees.Location = new System.Drawing.Point(527, 175);
            this.grdcrSharedEmployees.Margin = new System.Windows.Forms.Padding(0);
            this.grdcrSharedEmployees.Name = App.Billing.ResourceStrings.GetString2(148797);
            this.grdcrSharedEmployees.ShowCheckPanel = true;
            this.grdcrSharedEmployees.ShowSelectColumn = true;
            this.grdcrSharedEmployees.ShowRequiredMark = true;
            this.grdcrSharedEmployees.Size = new System.Drawing.Size(250, 208);
            this.grdcrSharedEmployees.TabIndex = 6;
            this.grdcrSharedEmployees.ExcludeInactive = false;
            this.grdcrSharedEmployees.UseSelectable = false;
            // 
            // cbeAdditionalPhones
            // 
            this.cbeAdditionalPhones.CaptionText = App.Billing.ResourceStrings.GetString2(148824);
            this.cbeAdditionalPhones.Caption = App.Billing.ResourceStrings.GetString2(148824);
            this.cbeAdditionalPhones.Location = new System.Drawing.Point(266, 175);
            this.cbeAdditionalPhones.Name = App.Billing.ResourceStrings.GetString2(148849);
            this.cbeAdditionalPhones.Size = new System.Drawing.Size(250, 208);
            this.cbeAdditionalPhones.TabIndex = 5;
            // 
            // CasesAdditionalInfoTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbeAdditionalPhones);
            this.Controls.Add(this.lblAssignedTo);
            this.Controls.Add(this.lblClient);
            this.Controls.Add(this.txtAssignedTo);
            this.Controls.Add(this.txtClient);
            this.Controls.Add(this.grdcrSharedEmployees);
            this.Controls.Add(this.grdcrRequestContacts);
            this.Controls.Add(this.ZipCodeEdit);
            this.Controls.Add(this.FaxEdit);
            this.Controls.Add(this.PhoneEdit);
            this.Controls.Add(this.txtRequestedBy);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblFax);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.lblRequestedBy);
            this.Controls.Add(this.txtIssue);
            this.Controls.Add(this.txtSubCategory);
            this.Controls.Add(this.txtCategory);
            this.Controls.Add(this.lblSubCategory);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.lblIssue);
            this.Name = App.Billing.ResourceStrings.GetString2(148872);
            this.Size = new System.Drawing.Size(788, 390);
            ((System.ComponentModel.ISupportInitialize)(this.txtCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSubCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssignedTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRequestedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PhoneEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FaxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipCodeEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private App.Billing.LabeledStatusBox lblClient;
        private App.Billing.LabeledStatusBox lblIssue;
        private App.Billing.LabeledStatusBox lblAssignedTo;
        private App.Billing.LabeledStatusBox lblCategory;
        private App.Billing.LabeledStatusBox lblSubCategory;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtCategory;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtSubCategory;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtAssignedTo;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtClient;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtIssue;
        private App.Billing.LabeledStatusBox lblRequestedBy;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private App.Billing.LabeledStatusBox lblPhone;
        private App.Billing.LabeledStatusBox lblFax;
        private App.Billing.LabeledStatusBox lblEmail;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtRequestedBy;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit PhoneEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit FaxEdit;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit ZipCodeEdit;
        private App.Billing.LookupPanel grdcrRequestContacts;
        private App.Billing.LookupPanel grdcrSharedEmployees;
        private App.Billing.PhoneListEditor cbeAdditionalPhones;
    }
}
