namespace App.Billing;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using System;
using System.Drawing;
using System.Windows.Forms;

partial class WebPortalSettingsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    private GroupControl groupControl1;
    private LookupPanel lstResults;
    private GroupControl groupControl3;
    private CheckEdit chkMissingInfo;
    private PanelControl panelControl1;
    private SimpleButton btnCancel;
    private SimpleButton btnSave;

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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebPortalSettingsForm));
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            chkShowDashboard = new DevExpress.XtraEditors.CheckEdit();
            lstResults = new LookupPanel();
            btnExportLogo = new DevExpress.XtraEditors.SimpleButton();
            btnLoadLogo = new DevExpress.XtraEditors.SimpleButton();
            lblSelectedResults = new DevExpress.XtraEditors.LabelControl();
            txtLogoName = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            groupControl3 = new DevExpress.XtraEditors.GroupControl();
            chkMissingInfo = new DevExpress.XtraEditors.CheckEdit();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnSave = new DevExpress.XtraEditors.SimpleButton();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            chkBillingInfo = new DevExpress.XtraEditors.CheckEdit();
            chkShowMedications = new DevExpress.XtraEditors.CheckEdit();
            chkRequiredAoes = new DevExpress.XtraEditors.CheckEdit();
            chkShowDxCodes = new DevExpress.XtraEditors.CheckEdit();
            chkShowSignature = new DevExpress.XtraEditors.CheckEdit();
            chkCreateOrders = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkShowDashboard.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLogoName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl3).BeginInit();
            groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkMissingInfo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)chkBillingInfo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkShowMedications.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkRequiredAoes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkShowDxCodes.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkShowSignature.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkCreateOrders.Properties).BeginInit();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Location = new Point(0, 329);
            HeaderPanel.Size = new Size(350, 4);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(chkCreateOrders);
            groupControl1.Controls.Add(chkShowDashboard);
            groupControl1.Controls.Add(lstResults);
            groupControl1.Controls.Add(btnExportLogo);
            groupControl1.Controls.Add(btnLoadLogo);
            groupControl1.Controls.Add(lblSelectedResults);
            groupControl1.Controls.Add(txtLogoName);
            groupControl1.Dock = DockStyle.Top;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(350, 329);
            groupControl1.TabIndex = 1;
            groupControl1.Text = " Logo ";
            // 
            // chkShowDashboard
            // 
            chkShowDashboard.Location = new Point(9, 297);
            chkShowDashboard.Name = "chkShowDashboard";
            chkShowDashboard.Properties.Appearance.FontSizeDelta = 1;
            chkShowDashboard.Properties.Appearance.Options.UseFont = true;
            chkShowDashboard.Properties.Caption = "Show dashboard as main screen";
            chkShowDashboard.Size = new Size(134, 19);
            chkShowDashboard.TabIndex = 75;
            // 
            // lstResults
            // 
            lstResults.CaptionText = "Results";
            lstResults.SelectAll = true;
            lstResults.IgnoredOnSearch = true;
            lstResults.Location = new Point(9, 65);
            lstResults.Margin = new Padding(0);
            lstResults.Name = "lstResults";
            lstResults.ShowCheckPanel = true;
            lstResults.ShowSelectColumn = true;
            lstResults.ShowRequiredMark = true;
            lstResults.Size = new Size(327, 220);
            lstResults.TabIndex = 74;
            lstResults.ExcludeInactive = false;
            lstResults.UseSelectable = false;
            // 
            // btnExportLogo
            // 
            btnExportLogo.ImageOptions.Image = global::LIS.Properties.Resources.Export;
            btnExportLogo.Location = new Point(312, 29);
            btnExportLogo.Name = "btnExportLogo";
            btnExportLogo.Size = new Size(24, 23);
            btnExportLogo.TabIndex = 72;
            btnExportLogo.Click += btnExportLogo_Click;
            // 
            // btnLoadLogo
            // 
            btnLoadLogo.Location = new Point(228, 29);
            btnLoadLogo.Name = "btnLoadLogo";
            btnLoadLogo.Size = new Size(80, 23);
            btnLoadLogo.TabIndex = 71;
            btnLoadLogo.Text = "LOAD";
            btnLoadLogo.Click += btnLoadLogo_Click;
            // 
            // lblSelectedResults
            // 
            lblSelectedResults.Appearance.FontSizeDelta = 1;
            lblSelectedResults.Appearance.Options.UseFont = true;
            lblSelectedResults.Location = new Point(13, 33);
            lblSelectedResults.Name = "lblSelectedResults";
            lblSelectedResults.Size = new Size(28, 15);
            lblSelectedResults.TabIndex = 73;
            lblSelectedResults.Text = "Name:";
            // 
            // txtLogoName
            // 
            txtLogoName.Enabled = false;
            txtLogoName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            txtLogoName.Location = new Point(43, 31);
            txtLogoName.Name = "txtLogoName";
            txtLogoName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtLogoName.SaveLiteral = true;
            txtLogoName.Size = new Size(181, 20);
            txtLogoName.TabIndex = 70;
            // 
            // groupControl3
            // 
            groupControl3.Controls.Add(chkMissingInfo);
            groupControl3.Dock = DockStyle.Fill;
            groupControl3.Location = new Point(0, 333);
            groupControl3.Name = "groupControl3";
            groupControl3.Size = new Size(350, 77);
            groupControl3.TabIndex = 2;
            groupControl3.Text = " AOEs ";
            // 
            // chkMissingInfo
            // 
            chkMissingInfo.Location = new Point(10, 35);
            chkMissingInfo.Name = "chkMissingInfo";
            chkMissingInfo.Properties.Appearance.FontSizeDelta = 1;
            chkMissingInfo.Properties.Appearance.Options.UseFont = true;
            chkMissingInfo.Properties.Caption = "Show missing info";
            chkMissingInfo.Size = new Size(134, 19);
            chkMissingInfo.TabIndex = 2;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(btnCancel);
            panelControl1.Controls.Add(btnSave);
            panelControl1.Dock = DockStyle.Bottom;
            panelControl1.Location = new Point(0, 524);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(350, 35);
            panelControl1.TabIndex = 5;
            // 
            // btnCancel
            // 
            btnCancel.ImageOptions.Image = global::LIS.Properties.Resources.cancel_oclimg16;
            btnCancel.Location = new Point(272, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "CLOSE";
            btnCancel.Click += btnCancel_Click;
            // 
            // btnSave
            // 
            btnSave.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            btnSave.Location = new Point(185, 9);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 0;
            btnSave.Text = "SAVE";
            btnSave.Click += btnSave_Click;
            // 
            // groupControl2
            // 
            groupControl2.Controls.Add(chkBillingInfo);
            groupControl2.Controls.Add(chkShowMedications);
            groupControl2.Controls.Add(chkRequiredAoes);
            groupControl2.Controls.Add(chkShowDxCodes);
            groupControl2.Controls.Add(chkShowSignature);
            groupControl2.Dock = DockStyle.Bottom;
            groupControl2.Location = new Point(0, 410);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new Size(350, 114);
            groupControl2.TabIndex = 4;
            groupControl2.Text = " Orders ";
            // 
            // chkBillingInfo
            // 
            chkBillingInfo.Location = new Point(9, 86);
            chkBillingInfo.Name = "chkBillingInfo";
            chkBillingInfo.Properties.Appearance.FontSizeDelta = 1;
            chkBillingInfo.Properties.Appearance.Options.UseFont = true;
            chkBillingInfo.Properties.Caption = "Show billing info";
            chkBillingInfo.Size = new Size(123, 19);
            chkBillingInfo.TabIndex = 6;
            // 
            // chkShowMedications
            // 
            chkShowMedications.Location = new Point(185, 60);
            chkShowMedications.Name = "chkShowMedications";
            chkShowMedications.Properties.Appearance.FontSizeDelta = 1;
            chkShowMedications.Properties.Appearance.Options.UseFont = true;
            chkShowMedications.Properties.Caption = "Show medications";
            chkShowMedications.Size = new Size(122, 19);
            chkShowMedications.TabIndex = 5;
            // 
            // chkRequiredAoes
            // 
            chkRequiredAoes.Location = new Point(185, 34);
            chkRequiredAoes.Name = "chkRequiredAoes";
            chkRequiredAoes.Properties.Appearance.FontSizeDelta = 1;
            chkRequiredAoes.Properties.Appearance.Options.UseFont = true;
            chkRequiredAoes.Properties.Caption = "Required AOEs";
            chkRequiredAoes.Size = new Size(122, 19);
            chkRequiredAoes.TabIndex = 4;
            // 
            // chkShowDxCodes
            // 
            chkShowDxCodes.Location = new Point(9, 60);
            chkShowDxCodes.Name = "chkShowDxCodes";
            chkShowDxCodes.Properties.Appearance.FontSizeDelta = 1;
            chkShowDxCodes.Properties.Appearance.Options.UseFont = true;
            chkShowDxCodes.Properties.Caption = "Show DX codes";
            chkShowDxCodes.Size = new Size(123, 19);
            chkShowDxCodes.TabIndex = 3;
            // 
            // chkShowSignature
            // 
            chkShowSignature.Location = new Point(10, 34);
            chkShowSignature.Name = "chkShowSignature";
            chkShowSignature.Properties.Appearance.FontSizeDelta = 1;
            chkShowSignature.Properties.Appearance.Options.UseFont = true;
            chkShowSignature.Properties.Caption = "Show signature";
            chkShowSignature.Size = new Size(122, 19);
            chkShowSignature.TabIndex = 2;
            // 
            // chkCreateOrders
            // 
            chkCreateOrders.Location = new Point(185, 297);
            chkCreateOrders.Name = "chkCreateOrders";
            chkCreateOrders.Properties.Appearance.FontSizeDelta = 1;
            chkCreateOrders.Properties.Appearance.Options.UseFont = true;
            chkCreateOrders.Properties.Caption = "Allow to create orders";
            chkCreateOrders.Size = new Size(134, 19);
            chkCreateOrders.TabIndex = 76;
            // 
            // WebPortalSettingsForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(350, 559);
            Controls.Add(groupControl3);
            Controls.Add(groupControl2);
            Controls.Add(panelControl1);
            Controls.Add(groupControl1);
            IconOptions.Icon = (Icon)resources.GetObject("SettingsWebPortalForm.IconOptions.Icon");
            IconOptions.ShowIcon = false;
            MinimumSize = new Size(350, 447);
            Name = "WebPortalSettingsForm";
            Text = "WEB-PORTAL SETTINGS";
            Controls.SetChildIndex(groupControl1, 0);
            Controls.SetChildIndex(panelControl1, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(groupControl2, 0);
            Controls.SetChildIndex(groupControl3, 0);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)chkShowDashboard.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLogoName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
            groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkMissingInfo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
            groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)chkBillingInfo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkShowMedications.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkRequiredAoes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkShowDxCodes.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkShowSignature.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkCreateOrders.Properties).EndInit();
            ResumeLayout(false);

    }

    #endregion

    private GroupControl groupControl2;
    private AdvancedTextEdit txtLogoName;
    private LabelControl lblSelectedResults;
    private SimpleButton btnExportLogo;
    private SimpleButton btnLoadLogo;
    private CheckEdit chkCreateOrders;
    private CheckEdit chkShowDashboard;
    private CheckEdit chkBillingInfo;
    private CheckEdit chkShowMedications;
    private CheckEdit chkRequiredAoes;
    private CheckEdit chkShowDxCodes;
    private CheckEdit chkShowSignature;
}
