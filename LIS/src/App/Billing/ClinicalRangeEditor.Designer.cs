namespace App.Billing
{
    internal partial class ClinicalRangeEditor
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
                alphaService?.Dispose();
                alphaMicroService?.Dispose();
                specificCutOffService?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelLayout = new DevExpress.XtraEditors.PanelControl();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            this.panelSettings = new DevExpress.XtraEditors.PanelControl();
            this.panelTestHeading = new DevExpress.XtraEditors.PanelControl();
            this.FirstToggle = new App.Billing.LabeledStatusBox();
            this.panelSpecific = new DevExpress.XtraEditors.PanelControl();
            this.defaultCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.response1 = new App.Billing.MultiSelectLookUp();
            this.panelResult = new DevExpress.XtraEditors.PanelControl();
            this.resultComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ThirdToggle = new App.Billing.LabeledStatusBox();
            ((System.ComponentModel.ISupportInitialize)(this.panelLayout)).BeginInit();
            this.panelLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).BeginInit();
            this.panelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTestHeading)).BeginInit();
            this.panelTestHeading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSpecific)).BeginInit();
            this.panelSpecific.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelResult)).BeginInit();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLayout
            // 
            this.panelLayout.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLayout.Controls.Add(this.topPanel);
            this.panelLayout.Controls.Add(this.panelResult);
            this.panelLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLayout.Location = new System.Drawing.Point(0, 0);
            this.panelLayout.Name = "panelLayout";
            this.panelLayout.Size = new System.Drawing.Size(379, 180);
            this.panelLayout.TabIndex = 0;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.panelSettings);
            this.topPanel.Controls.Add(this.response1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "panelMain";
            this.topPanel.Size = new System.Drawing.Size(379, 148);
            this.topPanel.TabIndex = 2;
            // 
            // panelSettings
            // 
            this.panelSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSettings.Controls.Add(this.panelTestHeading);
            this.panelSettings.Controls.Add(this.panelSpecific);
            this.panelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettings.Location = new System.Drawing.Point(0, 0);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(379, 20);
            this.panelSettings.TabIndex = 0;
            // 
            // panelTestHeading
            // 
            this.panelTestHeading.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTestHeading.Controls.Add(this.FirstToggle);
            this.panelTestHeading.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelTestHeading.Location = new System.Drawing.Point(0, 0);
            this.panelTestHeading.Name = "panelTestHeading";
            this.panelTestHeading.Size = new System.Drawing.Size(104, 20);
            this.panelTestHeading.TabIndex = 1;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "Interpretive";
            this.FirstToggle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FirstToggle.Location = new System.Drawing.Point(0, 0);
            this.FirstToggle.Name = "testHeadingBar1";
            this.FirstToggle.Padding = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.FirstToggle.BadgeVisible = false;
            this.FirstToggle.Size = new System.Drawing.Size(104, 20);
            this.FirstToggle.TabIndex = 0;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // panelSpecific
            // 
            this.panelSpecific.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSpecific.Controls.Add(this.defaultCheckEdit);
            this.panelSpecific.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelSpecific.Location = new System.Drawing.Point(275, 0);
            this.panelSpecific.Name = "panelSpecific";
            this.panelSpecific.Size = new System.Drawing.Size(104, 20);
            this.panelSpecific.TabIndex = 0;
            // 
            // defaultCheckEdit
            // 
            this.defaultCheckEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.defaultCheckEdit.Location = new System.Drawing.Point(29, 0);
            this.defaultCheckEdit.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.defaultCheckEdit.Name = "defaultCheckEdit";
            this.defaultCheckEdit.Properties.Caption = "Default";
            this.defaultCheckEdit.Size = new System.Drawing.Size(75, 20);
            this.defaultCheckEdit.TabIndex = 0;
            this.defaultCheckEdit.CheckedChanged += new System.EventHandler(this.DefaultCheckEdit_CheckedChanged);
            // 
            // response1
            // 
            this.response1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.response1.Caption = "Interpretive";
            this.response1.DesignTimeElementType = null;
            this.response1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.response1.Location = new System.Drawing.Point(0, 0);
            this.response1.Name = "response1";
            this.response1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.response1.RequiredVisible = true;
            this.response1.Size = new System.Drawing.Size(379, 148);
            this.response1.TabIndex = 1;
            // 
            // panelResult
            // 
            this.panelResult.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelResult.Controls.Add(this.resultComboBox);
            this.panelResult.Controls.Add(this.ThirdToggle);
            this.panelResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelResult.Location = new System.Drawing.Point(0, 148);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(379, 32);
            this.panelResult.TabIndex = 2;
            // 
            // resultComboBox
            // 
            this.resultComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.resultComboBox.Location = new System.Drawing.Point(46, 6);
            this.resultComboBox.Name = "resultComboBox";
            this.resultComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.resultComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.resultComboBox.Size = new System.Drawing.Size(333, 20);
            this.resultComboBox.TabIndex = 4;
            // 
            // ThirdToggle
            // 
            this.ThirdToggle.LabelText = "Result";
            this.ThirdToggle.Location = new System.Drawing.Point(0, 6);
            this.ThirdToggle.Name = "ThirdToggle";
            this.ThirdToggle.BadgeVisible = false;
            this.ThirdToggle.Size = new System.Drawing.Size(40, 20);
            this.ThirdToggle.TabIndex = 5;
            this.ThirdToggle.TabStop = false;
            this.ThirdToggle.LabelUseMnemonic = false;
            // 
            // InterpretiveResponseSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelLayout);
            this.Name = "InterpretiveResponseSelector";
            this.Size = new System.Drawing.Size(379, 180);
            ((System.ComponentModel.ISupportInitialize)(this.panelLayout)).EndInit();
            this.panelLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSettings)).EndInit();
            this.panelSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTestHeading)).EndInit();
            this.panelTestHeading.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSpecific)).EndInit();
            this.panelSpecific.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.defaultCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelResult)).EndInit();
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultComboBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelLayout;
        private DevExpress.XtraEditors.PanelControl topPanel;
        private DevExpress.XtraEditors.PanelControl panelSettings;
        private DevExpress.XtraEditors.PanelControl panelTestHeading;
        private MultiSelectLookUp response1;
        private DevExpress.XtraEditors.PanelControl panelSpecific;
        private DevExpress.XtraEditors.CheckEdit defaultCheckEdit;
        private LabeledStatusBox FirstToggle;
        private DevExpress.XtraEditors.PanelControl panelResult;
        private DevExpress.XtraEditors.ComboBoxEdit resultComboBox;
        private LabeledStatusBox ThirdToggle;
    }
}
