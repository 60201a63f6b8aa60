using DevExpress.Utils;
using DevExpress.XtraEditors;
using LIS.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
    partial class RenderingProviderForm
    {
        private System.ComponentModel.IContainer components;
        private GroupControl groupControl;
        private CheckEdit checkEditUserBillingProvider;
        private SearchLookUpControl labReferenceSourceRenderer;
        private SearchLookUpControl referenceSourceEdit;
        private RadioGroup radioGroup;
        private SimpleButton btnCancel;
        private SimpleButton saveButton;
        private SimpleButton btnClear;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(RenderingProviderForm));

            groupControl = new GroupControl();
            checkEditUserBillingProvider = new CheckEdit();
            labReferenceSourceRenderer = new SearchLookUpControl();
            referenceSourceEdit = new SearchLookUpControl();
            radioGroup = new RadioGroup();
            btnCancel = new SimpleButton();
            saveButton = new SimpleButton();
            btnClear = new SimpleButton();

            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl).BeginInit();
            groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)checkEditUserBillingProvider.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)radioGroup.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(423, 4);
            // 
            // groupControl
            // 
            groupControl.Controls.Add(checkEditUserBillingProvider);
            groupControl.Controls.Add(labReferenceSourceRenderer);
            groupControl.Controls.Add(referenceSourceEdit);
            groupControl.Controls.Add(radioGroup);
            groupControl.Location = new System.Drawing.Point(0, 12);
            groupControl.Name = "groupControl1";
            groupControl.Size = new System.Drawing.Size(421, 111);
            groupControl.TabIndex = 100;
            groupControl.Text = "Rendering provider for report to be send to";
            // 
            // checkEditUserBillingProvider
            // 
            checkEditUserBillingProvider.Location = new System.Drawing.Point(256, 86);
            checkEditUserBillingProvider.Name = "checkEditUserBillingProvider";
            checkEditUserBillingProvider.Properties.Caption = "Generate user billing provider info";
            checkEditUserBillingProvider.Size = new System.Drawing.Size(140, 20);
            checkEditUserBillingProvider.TabIndex = 85;
            checkEditUserBillingProvider.CheckedChanged += new System.EventHandler(checkEditUserBillingProvider_CheckedChanged);
            // 
            // labReferenceSourceRenderer
            // 
            labReferenceSourceRenderer.DesignTimeElementType = null;
            labReferenceSourceRenderer.SelectedId = null;
            labReferenceSourceRenderer.IgnoredOnSearch = false;
            labReferenceSourceRenderer.Location = new System.Drawing.Point(17, 54);
            labReferenceSourceRenderer.MaximumSize = new System.Drawing.Size(1000, 24);
            labReferenceSourceRenderer.MinimumSize = new System.Drawing.Size(100, 24);
            labReferenceSourceRenderer.Name = "labReferenceSourceRenderer";
            labReferenceSourceRenderer.Size = new System.Drawing.Size(375, 24);
            labReferenceSourceRenderer.TabIndex = 84;
            labReferenceSourceRenderer.ToolTipText = "Select lab for the report to be send to";
            labReferenceSourceRenderer.Visible = false;
            // 
            // referenceSourceEdit
            // 
            referenceSourceEdit.DesignTimeElementType = null;
            referenceSourceEdit.SelectedId = null;
            referenceSourceEdit.IgnoredOnSearch = false;
            referenceSourceEdit.Location = new System.Drawing.Point(17, 55);
            referenceSourceEdit.MaximumSize = new System.Drawing.Size(1000, 24);
            referenceSourceEdit.MinimumSize = new System.Drawing.Size(100, 24);
            referenceSourceEdit.Name = "referenceSourceEdit";
            referenceSourceEdit.Size = new System.Drawing.Size(375, 24);
            referenceSourceEdit.TabIndex = 83;
            referenceSourceEdit.ToolTipText = "Select provider for the report to be send to";
            // 
            // radioGroup
            // 
            radioGroup.EditValue = true;
            radioGroup.Location = new System.Drawing.Point(17, 23);
            radioGroup.Name = "radioGroup";
            radioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Physician"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Reference Lab")});
            radioGroup.Size = new System.Drawing.Size(213, 26);
            radioGroup.TabIndex = 81;
            radioGroup.SelectedIndexChanged += new System.EventHandler(radioGroup_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.ImageOptions.Image")));
            btnCancel.Location = new System.Drawing.Point(261, 126);
            btnCancel.Margin = new System.Windows.Forms.Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(78, 23);
            btnCancel.TabIndex = 119;
            btnCancel.Text = "Cancel";
            // 
            // btnSave
            // 
            saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            saveButton.ImageOptions.Image = Resources.save_oclimg16;
            saveButton.Location = new System.Drawing.Point(174, 126);
            saveButton.Name = "btnSave";
            saveButton.Size = new System.Drawing.Size(80, 23);
            saveButton.TabIndex = 118;
            saveButton.Text = "OK";
            // 
            // btnClear
            // 
            btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnClear.ImageOptions.Image = Resources.remove;
            btnClear.Location = new System.Drawing.Point(343, 126);
            btnClear.Margin = new System.Windows.Forms.Padding(2);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(78, 23);
            btnClear.TabIndex = 120;
            btnClear.Text = "Clear";
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // frmUserBillingProviderRenderingProvider
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(423, 160);
            Controls.Add(btnClear);
            Controls.Add(btnCancel);
            Controls.Add(saveButton);
            Controls.Add(groupControl);
            IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            IconOptions.ShowIcon = false;
            Name = "frmUserBillingProviderRenderingProvider";
            SizeCustomGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Text = "Rendering provider for report to be send to";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(groupControl, 0);
            Controls.SetChildIndex(saveButton, 0);
            Controls.SetChildIndex(btnCancel, 0);
            Controls.SetChildIndex(btnClear, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl).EndInit();
            groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)checkEditUserBillingProvider.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)radioGroup.Properties).EndInit();
            ResumeLayout(false);

        }
    }
}
