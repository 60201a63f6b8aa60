using System.Windows.Forms;
using System.Drawing;
using LIS.Express.Controls;
using LIS.Express.Controls.AdvancedTextEdit.Enum;

namespace App.Billing
{
    partial class PhoneListEditor
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton addButton;
        private DevExpress.XtraEditors.SimpleButton removeButton;
        private DevExpress.XtraEditors.ListBoxControl phoneListBox;
        private DevExpress.Utils.ToolTipController toolTipController;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit phoneTextEdit;
        private DevExpress.XtraEditors.LabelControl captionLabel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.PanelControl editPanel;
        private DevExpress.XtraEditors.PanelControl billToPanel;
        private DevExpress.XtraEditors.SimpleButton resetButton;
        private DevExpress.XtraEditors.PanelControl topPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.addButton = new DevExpress.XtraEditors.SimpleButton();
            this.removeButton = new DevExpress.XtraEditors.SimpleButton();
            this.phoneListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.phoneTextEdit = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.editPanel = new DevExpress.XtraEditors.PanelControl();
            this.billToPanel = new DevExpress.XtraEditors.PanelControl();
            this.resetButton = new DevExpress.XtraEditors.SimpleButton();
            this.topPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.phoneListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPanel)).BeginInit();
            this.editPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).BeginInit();
            this.billToPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.addButton.Appearance.Options.UseBorderColor = true;
            this.addButton.ImageOptions.Image = global::LIS.Properties.Resources.Add404040;
            this.addButton.Location = new System.Drawing.Point(2, 1);
            this.addButton.Name = ResourceStrings.GetString2(364622);
            this.addButton.Size = new System.Drawing.Size(23, 23);
            this.addButton.TabIndex = 0;
            this.addButton.TabStop = false;
            this.addButton.Click += new System.EventHandler(this.OnAddClick);
            // 
            // removeButton
            // 
            this.removeButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.removeButton.Appearance.Options.UseBorderColor = true;
            this.removeButton.Enabled = false;
            this.removeButton.ImageOptions.Image = global::LIS.Properties.Resources.Minus;
            this.removeButton.Location = new System.Drawing.Point(28, 1);
            this.removeButton.Name = ResourceStrings.GetString2(364641);
            this.removeButton.Size = new System.Drawing.Size(23, 23);
            this.removeButton.TabIndex = 2;
            this.removeButton.TabStop = false;
            this.removeButton.Click += new System.EventHandler(this.OnRemoveClick);
            // 
            // phoneListBox
            // 
            this.phoneListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneListBox.Location = new System.Drawing.Point(0, 0);
            this.phoneListBox.Name = ResourceStrings.GetString2(364666);
            this.phoneListBox.Size = new System.Drawing.Size(384, 207);
            this.phoneListBox.TabIndex = 0;
            this.phoneListBox.SelectedValueChanged += new System.EventHandler(this.OnListSelectedValueChanged);
            this.phoneListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
            // 
            // phoneTextEdit
            // 
            this.phoneTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneTextEdit.Format = TextFormat.Text;
            this.phoneTextEdit.Location = new System.Drawing.Point(0, 2);
            this.phoneTextEdit.Name = ResourceStrings.GetString2(364693);
            this.phoneTextEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(364716);
            this.phoneTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.phoneTextEdit.Size = new System.Drawing.Size(305, 20);
            this.phoneTextEdit.TabIndex = 0;
            this.phoneTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyDown);
            // 
            // captionLabel
            // 
            this.captionLabel.Appearance.FontSizeDelta = 1;
            this.captionLabel.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.captionLabel.Appearance.Options.UseFont = true;
            this.captionLabel.Appearance.Options.UseForeColor = true;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionLabel.Location = new System.Drawing.Point(0, 0);
            this.captionLabel.Name = ResourceStrings.GetString2(364753);
            this.captionLabel.Padding = new System.Windows.Forms.Padding(3);
            this.captionLabel.Size = new System.Drawing.Size(101, 20);
            this.captionLabel.TabIndex = 7;
            this.captionLabel.Text = ResourceStrings.GetString2(364772);
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.editPanel);
            this.bottomPanel.Controls.Add(this.billToPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 20);
            this.bottomPanel.Name = ResourceStrings.GetString2(176901);
            this.bottomPanel.Size = new System.Drawing.Size(384, 25);
            this.bottomPanel.TabIndex = 10;
            // 
            // editPanel
            // 
            this.editPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editPanel.Controls.Add(this.phoneTextEdit);
            this.editPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editPanel.Location = new System.Drawing.Point(0, 0);
            this.editPanel.Name = ResourceStrings.GetString2(220420);
            this.editPanel.Padding = new System.Windows.Forms.Padding(0, 2, 2, 2);
            this.editPanel.Size = new System.Drawing.Size(307, 25);
            this.editPanel.TabIndex = 11;
            // 
            // billToPanel
            // 
            this.billToPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.billToPanel.Controls.Add(this.resetButton);
            this.billToPanel.Controls.Add(this.addButton);
            this.billToPanel.Controls.Add(this.removeButton);
            this.billToPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.billToPanel.Location = new System.Drawing.Point(307, 0);
            this.billToPanel.Name = ResourceStrings.GetString2(209034);
            this.billToPanel.Size = new System.Drawing.Size(77, 25);
            this.billToPanel.TabIndex = 11;
            // 
            // resetButton
            // 
            this.resetButton.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.resetButton.Appearance.Options.UseBorderColor = true;
            this.resetButton.ImageOptions.Image = global::LIS.Properties.Resources.reset_oclimg16;
            this.resetButton.Location = new System.Drawing.Point(54, 1);
            this.resetButton.Name = ResourceStrings.GetString2(364805);
            this.resetButton.Size = new System.Drawing.Size(23, 23);
            this.resetButton.TabIndex = 3;
            this.resetButton.TabStop = false;
            this.resetButton.Click += new System.EventHandler(this.OnResetClick);
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.topPanel.Controls.Add(this.phoneListBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new System.Drawing.Point(0, 45);
            this.topPanel.Name = ResourceStrings.GetString2(105724);
            this.topPanel.Size = new System.Drawing.Size(384, 207);
            this.topPanel.TabIndex = 11;
            // 
            // PhoneListEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.captionLabel);
            this.Name = ResourceStrings.GetString2(364828);
            this.Size = new System.Drawing.Size(384, 252);
            ((System.ComponentModel.ISupportInitialize)(this.phoneListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPanel)).EndInit();
            this.editPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.billToPanel)).EndInit();
            this.billToPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
