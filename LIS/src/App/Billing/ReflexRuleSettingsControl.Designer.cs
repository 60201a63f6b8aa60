using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace App.Billing
{
    partial class ReflexRuleSettingsControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.numberSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.flagComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.reflexRuleComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ThirdToggle = new LabeledStatusBox();
            this.SecondToggle = new LabeledStatusBox();
            this.FirstToggle = new LabeledStatusBox();
            this.overridePanel = new DevExpress.XtraEditors.PanelControl();
            this.overrideCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reflexRuleComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overridePanel)).BeginInit();
            this.overridePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overrideCheckEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.numberSpinEdit);
            this.mainPanel.Controls.Add(this.flagComboBox);
            this.mainPanel.Controls.Add(this.reflexRuleComboBox);
            this.mainPanel.Controls.Add(this.ThirdToggle);
            this.mainPanel.Controls.Add(this.SecondToggle);
            this.mainPanel.Controls.Add(this.FirstToggle);
            this.mainPanel.Controls.Add(this.overridePanel);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "panelControl1";
            this.mainPanel.Size = new System.Drawing.Size(371, 133);
            this.mainPanel.TabIndex = 0;
            // 
            // spinEditAmount
            // 
            this.numberSpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numberSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numberSpinEdit.Location = new System.Drawing.Point(82, 67);
            this.numberSpinEdit.Name = "spinEditAmount";
            this.numberSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numberSpinEdit.Properties.Mask.EditMask = "[0-9]{1,5}?([\\.,][0-9]{1,5})?";
            this.numberSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.numberSpinEdit.Size = new System.Drawing.Size(286, 20);
            this.numberSpinEdit.TabIndex = 2;
            // 
            // cmbOperator
            // 
            this.flagComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flagComboBox.Location = new System.Drawing.Point(82, 98);
            this.flagComboBox.Name = "cmbOperator";
            this.flagComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.flagComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.flagComboBox.Size = new System.Drawing.Size(286, 20);
            this.flagComboBox.TabIndex = 3;
            // 
            // cmbRule
            // 
            this.reflexRuleComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.reflexRuleComboBox.Location = new System.Drawing.Point(82, 35);
            this.reflexRuleComboBox.Name = "cmbRule";
            this.reflexRuleComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.reflexRuleComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.reflexRuleComboBox.Size = new System.Drawing.Size(286, 20);
            this.reflexRuleComboBox.TabIndex = 1;
            // 
            // cOrlAmount
            // 
            this.ThirdToggle.LabelText = LIS.Properties.Resources.OrLabel;
            this.ThirdToggle.Location = new System.Drawing.Point(0, 101);
            this.ThirdToggle.Name = "cOrlAmount";
            this.ThirdToggle.BadgeVisible = false;
            this.ThirdToggle.LabelUseMnemonic = false;
            this.ThirdToggle.Size = new System.Drawing.Size(75, 26);
            this.ThirdToggle.TabIndex = 3;
            this.ThirdToggle.TabStop = false;
            // 
            // cAndOperator
            // 
            this.SecondToggle.LabelText = LIS.Properties.Resources.AndLabel;
            this.SecondToggle.Location = new System.Drawing.Point(0, 69);
            this.SecondToggle.Name = "cAndOperator";
            this.SecondToggle.BadgeVisible = false;
            this.SecondToggle.LabelUseMnemonic = false;
            this.SecondToggle.Size = new System.Drawing.Size(75, 26);
            this.SecondToggle.TabIndex = 2;
            this.SecondToggle.TabStop = false;
            // 
            // cIfResultIs
            // 
            this.FirstToggle.LabelText = LIS.Properties.Resources.IfResultIsLabel;
            this.FirstToggle.Location = new System.Drawing.Point(0, 37);
            this.FirstToggle.Name = "cIfResultIs";
            this.FirstToggle.BadgeVisible = true;
            this.FirstToggle.LabelUseMnemonic = false;
            this.FirstToggle.Size = new System.Drawing.Size(75, 26);
            this.FirstToggle.TabIndex = 1;
            this.FirstToggle.TabStop = false;
            // 
            // panelControl5
            // 
            this.overridePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.overridePanel.Controls.Add(this.overrideCheckEdit);
            this.overridePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.overridePanel.Location = new System.Drawing.Point(0, 0);
            this.overridePanel.Name = "panelControl5";
            this.overridePanel.Size = new System.Drawing.Size(371, 29);
            this.overridePanel.TabIndex = 0;
            // 
            // cbIsBlocking
            // 
            this.overrideCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.overrideCheckEdit.Name = "cbIsBlocking";
            this.overrideCheckEdit.Properties.Caption = "is blocking?";
            this.overrideCheckEdit.Size = new System.Drawing.Size(75, 19);
            this.overrideCheckEdit.TabIndex = 0;
            this.overrideCheckEdit.CheckedChanged += new System.EventHandler(this.overrideCheckEdit_CheckedChanged);
            // 
            // ucBillingReflexRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "ucBillingReflexRule";
            this.Size = new System.Drawing.Size(371, 133);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flagComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reflexRuleComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overridePanel)).EndInit();
            this.overridePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overrideCheckEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl mainPanel;
        private PanelControl overridePanel;
        private CheckEdit overrideCheckEdit;
        private LabeledStatusBox ThirdToggle;
        private LabeledStatusBox SecondToggle;
        private LabeledStatusBox FirstToggle;
        private ComboBoxEdit reflexRuleComboBox;
        private ComboBoxEdit flagComboBox;
        private SpinEdit numberSpinEdit;
    }
}
