using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.Utils;
namespace App.Billing
{
    partial class DocumentPickerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            gridEntity = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            panelControl1 = new DevExpress.XtraEditors.PanelControl();
            simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions1 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions buttonImageOptions2 = new DevExpress.XtraEditors.ButtonsPanelControl.ButtonImageOptions();
            flyoutPanelPath = new DevExpress.Utils.FlyoutPanelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            fileNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            flyoutPanel1 = new DevExpress.Utils.FlyoutPanel();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanelPath)).BeginInit();
            flyoutPanelPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(fileNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel1)).BeginInit();
            flyoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(1301, 4);
            // 
            // flyoutPanelPath
            // 
            defaultToolTipController1.SetAllowHtmlText(flyoutPanelPath, DevExpress.Utils.DefaultBoolean.Default);
            flyoutPanelPath.Controls.Add(labelControl1);
            flyoutPanelPath.Controls.Add(fileNameTextEdit);
            flyoutPanelPath.Dock = System.Windows.Forms.DockStyle.Fill;
            flyoutPanelPath.FlyoutPanel = flyoutPanel1;
            flyoutPanelPath.Location = new System.Drawing.Point(0, 0);
            flyoutPanelPath.Name = "flyoutPanelPath";
            flyoutPanelPath.Size = new System.Drawing.Size(273, 49);
            flyoutPanelPath.TabIndex = 26;
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(5, 15);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(27, 13);
            labelControl1.TabIndex = 1;
            labelControl1.Text = "Path:";
            // 
            // fileNameTextEdit
            // 
            fileNameTextEdit.Location = new System.Drawing.Point(38, 12);
            fileNameTextEdit.Name = "fileNameTextEdit";
            fileNameTextEdit.Size = new System.Drawing.Size(225, 20);
            fileNameTextEdit.TabIndex = 0;
            // 
            // flyoutPanel1
            // 
            flyoutPanel1.Controls.Add(flyoutPanelPath);
            flyoutPanel1.Location = new System.Drawing.Point(360, 86);
            flyoutPanel1.Name = "flyoutPanel1";
            flyoutPanel1.Options.AnchorType = DevExpress.Utils.Win.PopupToolWindowAnchor.Left;
            flyoutPanel1.Options.CloseOnOuterClick = true;
            flyoutPanel1.OptionsBeakPanel.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Slide;
            flyoutPanel1.OptionsButtonPanel.ButtonPanelLocation = DevExpress.Utils.FlyoutPanelButtonPanelLocation.Bottom;
            flyoutPanel1.OptionsButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.Utils.PeekFormButton("Add", true, buttonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, "Add", -1, false),
            new DevExpress.Utils.PeekFormButton("Cancel", true, buttonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Cancel", -1, true, null, true, false, true, "Cancel", -1, false)});
            flyoutPanel1.OptionsButtonPanel.ShowButtonPanel = true;
            flyoutPanel1.OwnerControl = gridEntity;
            flyoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 30);
            flyoutPanel1.Size = new System.Drawing.Size(273, 79);
            flyoutPanel1.TabIndex = 27;
            flyoutPanel1.ButtonClick += flyoutPanel1_ButtonClick;
            // 
            // gridEntity
            // 
            defaultToolTipController1.SetAllowHtmlText(gridEntity, DevExpress.Utils.DefaultBoolean.Default);
            gridEntity.CurrentReportType = MIVITIX.Core.Shared.Enums.ReportTypeEnum.REGULAR;
            gridEntity.Dock = System.Windows.Forms.DockStyle.Fill;
            gridEntity.Editable = false;
            gridEntity.Location = new System.Drawing.Point(0, 4);
            gridEntity.Name = "gridEntity";
            gridEntity.ReadOnly = true;
            gridEntity.ShowBottomBorder = true;
            gridEntity.ShowRadioButtonFilters = false;
            gridEntity.Size = new System.Drawing.Size(1301, 387);
            gridEntity.TabIndex = 1;
            gridEntity.UseScannerIndicator = true;
            // 
            // panelControl1
            // 
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(simpleButtonOK);
            panelControl1.Controls.Add(simpleButtonCancel);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelControl1.Location = new System.Drawing.Point(0, 391);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new System.Drawing.Size(1301, 40);
            panelControl1.TabIndex = 2;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            simpleButtonOK.Location = new System.Drawing.Point(1133, 6);
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.Size = new System.Drawing.Size(80, 23);
            simpleButtonOK.TabIndex = 1;
            simpleButtonOK.Text = "Save";
            simpleButtonOK.Click += BarButtonOK_ItemClick;
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Location = new System.Drawing.Point(1218, 6);
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.Size = new System.Drawing.Size(80, 23);
            simpleButtonCancel.TabIndex = 0;
            simpleButtonCancel.Text = "Cancel";
            simpleButtonCancel.Click += BarButtonCancel_ItemClick;
            // 
            // DocumentPickerForm
            // 
            defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1301, 431);
            Controls.Add(gridEntity);
            Controls.Add(panelControl1);
            MaximumSize = new System.Drawing.Size(1335, 3000);
            MinimumSize = new System.Drawing.Size(1335, 493);
            Name = "DocumentPickerForm";
            Text = "Document Picker Form";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(panelControl1, 0);
            Controls.SetChildIndex(gridEntity, 0);
            ((System.ComponentModel.ISupportInitialize)(RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanelPath)).EndInit();
            flyoutPanelPath.ResumeLayout(false);
            flyoutPanelPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(fileNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(flyoutPanel1)).EndInit();
            flyoutPanel1.ResumeLayout(false);
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity gridEntity;
        private PanelControl panelControl1;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private FlyoutPanel flyoutPanel1;
        private FlyoutPanelControl flyoutPanelPath;
        private LabelControl labelControl1;
        private TextEdit fileNameTextEdit;
        private DefaultToolTipController defaultToolTipController1;
    }
}
