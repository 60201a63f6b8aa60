namespace App.Billing {
    partial class TravelFeeForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                    service.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelFeeForm));
            this.BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bdCptCode = new System.Windows.Forms.BindingSource(this.components);
            this.cmbType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtName = new MaskedTextEditor();
            this.ucLabelStatusNull3 = new LabeledStatusBox();
            this.ucLabelStatusDropDown2 = new LabeledStatusBox();
            this.ucLabelStatusDropDown1 = new LabeledStatusBox();
            this.txtCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.ucButtonCommentsSpecial = new CommentButton();
            this.ucDropBillingCpt = new SearchLookUpControl();
            this.ucLabelRequiredLabel1 = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdCptCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.ucDropBillingCpt);
            this.topPanel.Controls.Add(this.ucLabelRequiredLabel1);
            this.topPanel.Controls.Add(this.ucButtonCommentsSpecial);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.ucLabelStatusDropDown1);
            this.topPanel.Controls.Add(this.ucLabelStatusDropDown2);
            this.topPanel.Controls.Add(this.ucLabelStatusNull3);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.cmbType);
            this.topPanel.Size = new System.Drawing.Size(766, 250);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.cmbType, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this.ucLabelStatusNull3, 0);
            this.topPanel.Controls.SetChildIndex(this.ucLabelStatusDropDown2, 0);
            this.topPanel.Controls.SetChildIndex(this.ucLabelStatusDropDown1, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.ucButtonCommentsSpecial, 0);
            this.topPanel.Controls.SetChildIndex(this.ucLabelRequiredLabel1, 0);
            this.topPanel.Controls.SetChildIndex(this.ucDropBillingCpt, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 254);
            this.gridPanel.Size = new System.Drawing.Size(766, 380);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(676, 0);
            this.rightPanel.Size = new System.Drawing.Size(90, 250);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(90, 150);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 150);
            this.statusPanel.Size = new System.Drawing.Size(90, 100);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(10, 7);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new System.Drawing.Point(10, 7);
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(766, 376);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(766, 4);
            // 
            // BindingSource
            // 
            this.BindingSource.DataSource = typeof(PatientDaySchedule);
            // 
            // bdCptCode
            // 
            this.bdCptCode.DataSource = typeof(MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes.BillingCptCode);
            // 
            // cmbType
            // 
            this.cmbType.Location = new System.Drawing.Point(98, 68);
            this.cmbType.Name = "cmbTipo";
            this.cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbType.Size = new System.Drawing.Size(416, 20);
            this.cmbType.TabIndex = 2;
            // 
            // txtName
            // 
            this.txtName.DisabledForeColor = System.Drawing.Color.Empty;
            this.txtName.EditMask = "";
            this.txtName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txtName.Location = new System.Drawing.Point(98, 38);
            this.txtName.Name = "txtName";
            this.txtName.ShowPlaceHolderChars = true;
            this.txtName.Size = new System.Drawing.Size(416, 20);
            this.txtName.TabIndex = 1;
            // 
            // ucLabelStatusNull3
            // 
            this.ucLabelStatusNull3.LabelText = "Code:";
            this.ucLabelStatusNull3.Location = new System.Drawing.Point(12, 10);
            this.ucLabelStatusNull3.Name = "ucLabelStatusNull3";
            this.ucLabelStatusNull3.BadgeVisible = true;
            this.ucLabelStatusNull3.ShowLabelToolTips = true;
            this.ucLabelStatusNull3.Size = new System.Drawing.Size(51, 21);
            this.ucLabelStatusNull3.TabIndex = 65;
            this.ucLabelStatusNull3.TabStop = false;
            this.ucLabelStatusNull3.LabelToolTip = "";
            this.ucLabelStatusNull3.LabelUseMnemonic = false;
            // 
            // ucLabelStatusDropDown2
            // 
            this.ucLabelStatusDropDown2.LabelText = "Name:";
            this.ucLabelStatusDropDown2.Location = new System.Drawing.Point(12, 39);
            this.ucLabelStatusDropDown2.Name = "ucLabelStatusDropDown2";
            this.ucLabelStatusDropDown2.BadgeVisible = true;
            this.ucLabelStatusDropDown2.ShowLabelToolTips = true;
            this.ucLabelStatusDropDown2.Size = new System.Drawing.Size(51, 21);
            this.ucLabelStatusDropDown2.TabIndex = 66;
            this.ucLabelStatusDropDown2.TabStop = false;
            this.ucLabelStatusDropDown2.LabelToolTip = "";
            this.ucLabelStatusDropDown2.LabelUseMnemonic = false;
            // 
            // ucLabelStatusDropDown1
            // 
            this.ucLabelStatusDropDown1.LabelText = "Type:";
            this.ucLabelStatusDropDown1.Location = new System.Drawing.Point(12, 69);
            this.ucLabelStatusDropDown1.Name = "ucLabelStatusDropDown1";
            this.ucLabelStatusDropDown1.BadgeVisible = true;
            this.ucLabelStatusDropDown1.ShowLabelToolTips = true;
            this.ucLabelStatusDropDown1.Size = new System.Drawing.Size(51, 21);
            this.ucLabelStatusDropDown1.TabIndex = 67;
            this.ucLabelStatusDropDown1.TabStop = false;
            this.ucLabelStatusDropDown1.LabelToolTip = "";
            this.ucLabelStatusDropDown1.LabelUseMnemonic = false;
            // 
            // txtCode
            // 
            this.txtCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.txtCode.Location = new System.Drawing.Point(98, 9);
            this.txtCode.Name = "txtCode";
            this.txtCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCode.SaveLiteral = true;
            this.txtCode.Size = new System.Drawing.Size(416, 20);
            this.txtCode.TabIndex = 0;
            // 
            // ucButtonCommentsSpecial
            // 
            this.ucButtonCommentsSpecial.ButtonText = "Comments";
            this.ucButtonCommentsSpecial.Enabled = false;
            this.ucButtonCommentsSpecial.Location = new System.Drawing.Point(551, 8);
            this.ucButtonCommentsSpecial.Name = "ucButtonCommentsSpecial";
            this.ucButtonCommentsSpecial.Size = new System.Drawing.Size(113, 23);
            this.ucButtonCommentsSpecial.TabIndex = 4;
            this.ucButtonCommentsSpecial.UseAsyncLoad = false;
            // 
            // ucDropBillingCpt
            // 
            this.ucDropBillingCpt.DesignTimeElementType = null;
            this.ucDropBillingCpt.SelectedId = null;
            this.ucDropBillingCpt.IgnoredOnSearch = false;
            this.ucDropBillingCpt.Location = new System.Drawing.Point(98, 98);
            this.ucDropBillingCpt.MaximumSize = new System.Drawing.Size(1000, 24);
            this.ucDropBillingCpt.MinimumSize = new System.Drawing.Size(100, 24);
            this.ucDropBillingCpt.Name = "ucDropBillingCpt";
            this.ucDropBillingCpt.Size = new System.Drawing.Size(416, 24);
            this.ucDropBillingCpt.TabIndex = 69;
            this.ucDropBillingCpt.ToolTipText = "";
            // 
            // ucLabelRequiredLabel1
            // 
            this.ucLabelRequiredLabel1.LabelText = "Billing cpt:";
            this.ucLabelRequiredLabel1.Location = new System.Drawing.Point(12, 101);
            this.ucLabelRequiredLabel1.Name = "ucLabelRequiredLabel1";
            this.ucLabelRequiredLabel1.BadgeVisible = false;
            this.ucLabelRequiredLabel1.ShowLabelToolTips = true;
            this.ucLabelRequiredLabel1.Size = new System.Drawing.Size(80, 21);
            this.ucLabelRequiredLabel1.TabIndex = 70;
            this.ucLabelRequiredLabel1.TabStop = false;
            this.ucLabelRequiredLabel1.LabelToolTip = "";
            this.ucLabelRequiredLabel1.LabelUseMnemonic = false;
            // 
            // TravelFeeForm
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
            this.ClientSize = new System.Drawing.Size(766, 634);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(800, 3000);
            this.MinimumSize = new System.Drawing.Size(800, 696);
            this.Name = "ucBillingTravelFeeEdit";
            this.Text = "Travel fee";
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
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdCptCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource BindingSource;
        private System.Windows.Forms.BindingSource bdCptCode;
        private LabeledStatusBox ucLabelStatusDropDown1;
        private LabeledStatusBox ucLabelStatusDropDown2;
        private LabeledStatusBox ucLabelStatusNull3;
        private MaskedTextEditor txtName;
        private DevExpress.XtraEditors.ComboBoxEdit cmbType;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtCode;
        private CommentButton ucButtonCommentsSpecial;
        private SearchLookUpControl ucDropBillingCpt;
        private LabeledStatusBox ucLabelRequiredLabel1;
    }
}
