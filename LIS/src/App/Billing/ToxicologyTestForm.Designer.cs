using DevExpress.XtraEditors;


namespace App.Billing
{
    /// <summary>
    /// Form for editing a test group
    /// </summary>
    partial class ToxicologyTestForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToxicologyTestForm));
            this.xtraLabel3 = new LabeledStatusBox();
            this.xtraLabel2 = new LabeledStatusBox();
            this.tbName = new MaskedTextEditor();
            this.NameEdit = new MaskedTextEditor();
            this.FirstToggle = new LabeledStatusBox();
            this.tbDescription = new DevExpress.XtraEditors.MemoEdit();
            this.TestGrid = new RelationSelector();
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
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.TestGrid);
            this.topPanel.Controls.Add(this.tbDescription);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.tbName);
            this.topPanel.Controls.Add(this.xtraLabel2);
            this.topPanel.Controls.Add(this.xtraLabel3);
            this.topPanel.Size = new System.Drawing.Size(770, 264);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.xtraLabel3, 0);
            this.topPanel.Controls.SetChildIndex(this.xtraLabel2, 0);
            this.topPanel.Controls.SetChildIndex(this.tbName, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.tbDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.TestGrid, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 268);
            this.gridPanel.Size = new System.Drawing.Size(770, 346);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(681, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 264);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 93);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(770, 342);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(770, 4);
            // 
            // xtraLabel3
            // 
            this.xtraLabel3.LabelText = ResourceStrings.GetString2(187014);
            this.xtraLabel3.Location = new System.Drawing.Point(12, 46);
            this.xtraLabel3.Name = "xtraLabel3";
            this.xtraLabel3.BadgeVisible = true;
            this.xtraLabel3.ShowLabelToolTips = true;
            this.xtraLabel3.Size = new System.Drawing.Size(52, 20);
            this.xtraLabel3.TabIndex = 25;
            this.xtraLabel3.TabStop = false;
            this.xtraLabel3.LabelToolTip = "";
            this.xtraLabel3.LabelUseMnemonic = false;
            // 
            // xtraLabel2
            // 
            this.xtraLabel2.LabelText = ResourceStrings.GetString2(186982);
            this.xtraLabel2.Location = new System.Drawing.Point(12, 11);
            this.xtraLabel2.Name = "xtraLabel2";
            this.xtraLabel2.BadgeVisible = true;
            this.xtraLabel2.ShowLabelToolTips = true;
            this.xtraLabel2.Size = new System.Drawing.Size(52, 20);
            this.xtraLabel2.TabIndex = 26;
            this.xtraLabel2.TabStop = false;
            this.xtraLabel2.LabelToolTip = "";
            this.xtraLabel2.LabelUseMnemonic = false;
            // 
            // tbName
            // 
            this.tbName.DisabledForeColor = System.Drawing.Color.Empty;
            this.tbName.EditMask = "";
            this.tbName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.tbName.Location = new System.Drawing.Point(85, 46);
            this.tbName.Name = "tbName";
            this.tbName.ShowPlaceHolderChars = true;
            this.tbName.Size = new System.Drawing.Size(279, 20);
            this.tbName.TabIndex = 1;
            // 
            // NameEdit
            // 
            this.NameEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.NameEdit.EditMask = "";
            this.NameEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.NameEdit.Location = new System.Drawing.Point(85, 11);
            this.NameEdit.Name = "tbCode";
            this.NameEdit.ShowPlaceHolderChars = true;
            this.NameEdit.Size = new System.Drawing.Size(279, 20);
            this.NameEdit.TabIndex = 0;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = ResourceStrings.GetString2(170730);
            this.FirstToggle.Location = new System.Drawing.Point(12, 83);
            this.FirstToggle.Name = "lbDescription";
            this.FirstToggle.BadgeVisible = false;
            this.FirstToggle.ShowLabelToolTips = true;
            this.FirstToggle.Size = new System.Drawing.Size(77, 20);
            this.FirstToggle.TabIndex = 29;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelToolTip = "";
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(85, 83);
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(279, 112);
            this.tbDescription.TabIndex = 30;
            // 
            // TestGrid
            // 
            this.TestGrid.CheckText = ResourceStrings.GetString2(18281);
            this.TestGrid.IsChecked = false;
            this.TestGrid.Enabled = false;
            this.TestGrid.IgnoredOnSearch = true;
            this.TestGrid.Location = new System.Drawing.Point(381, 11);
            this.TestGrid.Margin = new System.Windows.Forms.Padding(0);
            this.TestGrid.Name = "gridControlTest";
            this.TestGrid.SelectionLimit = 5000;
            this.TestGrid.CheckPanelVisible = true;
            this.TestGrid.ShowLoadingForm = true;
            this.TestGrid.WarningVisible = true;
            this.TestGrid.Size = new System.Drawing.Size(277, 184);
            this.TestGrid.TabIndex = 845;
            this.TestGrid.UseSelectable = false;
            // 
            // ToxicologyTestForm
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
            this.ClientSize = new System.Drawing.Size(770, 614);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("resource.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(804, 3000);
            this.MinimumSize = new System.Drawing.Size(804, 676);
            this.Name = "TestGroupAddForm";
            this.Text = "8950BB89E73FB6A59942D0EB568E3209";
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
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabeledStatusBox xtraLabel2;
        private LabeledStatusBox xtraLabel3;
        private MaskedTextEditor tbName;
        private MaskedTextEditor NameEdit;
        private DevExpress.XtraEditors.MemoEdit tbDescription;
        private LabeledStatusBox FirstToggle;
        protected RelationSelector TestGrid;
    }
}
