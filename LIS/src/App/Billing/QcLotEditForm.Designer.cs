using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.Button;
using LIS.Properties;
using System.Windows.Forms;

namespace App.Billing
{
    partial class QcLotEditForm
    {
        private System.ComponentModel.IContainer components = null;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit txtLotNumber;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit NameEdit;
        private DevExpress.XtraEditors.LabelControl SeparatorLabel;
        private LabeledStatusBox FirstToggle;
        private LIS.Express.Controls.Button.ExpressQuantityButton btnQCControl;
        private DevExpress.XtraEditors.RadioGroup rgpQCLotType;
        private CommentButton CommentsPanel2;
        private LabeledStatusBox imgLblLotNumber;
        private LIS.Express.Controls.Button.ExpressQuantityButton btnQC;
        private DateTimeSelector dtpExpirationDate;
        private DateTimeSelector dtpEffectiveDate;
        private LabeledStatusBox SecondToggle;
        private DevExpress.XtraEditors.LabelControl FirstCaption;
        private DevExpress.XtraEditors.LabelControl MobileLabel;

        private void InitializeComponent()
        {
            FirstToggle = new LabeledStatusBox();
            SeparatorLabel = new LabelControl();
            NameEdit = new AdvancedTextEdit();
            txtLotNumber = new AdvancedTextEdit();
            txtName = new AdvancedTextEdit();
            btnQCControl = new ExpressQuantityButton();
            rgpQCLotType = new RadioGroup();
            CommentsPanel2 = new CommentButton();
            imgLblLotNumber = new LabeledStatusBox();
            btnQC = new ExpressQuantityButton();
            dtpEffectiveDate = new DateTimeSelector();
            dtpExpirationDate = new DateTimeSelector();
            FirstCaption = new LabelControl();
            SecondToggle = new LabeledStatusBox();
            MobileLabel = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtLotNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rgpQCLotType.Properties).BeginInit();
            base.SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(MobileLabel);
            topPanel.Controls.Add(SecondToggle);
            topPanel.Controls.Add(FirstCaption);
            topPanel.Controls.Add(dtpExpirationDate);
            topPanel.Controls.Add(dtpEffectiveDate);
            topPanel.Controls.Add(btnQC);
            topPanel.Controls.Add(imgLblLotNumber);
            topPanel.Controls.Add(CommentsPanel2);
            topPanel.Controls.Add(rgpQCLotType);
            topPanel.Controls.Add(btnQCControl);
            topPanel.Controls.Add(txtName);
            topPanel.Controls.Add(txtLotNumber);
            topPanel.Controls.Add(NameEdit);
            topPanel.Controls.Add(SeparatorLabel);
            topPanel.Controls.Add(FirstToggle);
            topPanel.Size = new System.Drawing.Size(875, 275);
            topPanel.Controls.SetChildIndex(FirstToggle, 0);
            topPanel.Controls.SetChildIndex(SeparatorLabel, 0);
            topPanel.Controls.SetChildIndex(NameEdit, 0);
            topPanel.Controls.SetChildIndex(txtLotNumber, 0);
            topPanel.Controls.SetChildIndex(txtName, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(btnQCControl, 0);
            topPanel.Controls.SetChildIndex(rgpQCLotType, 0);
            topPanel.Controls.SetChildIndex(CommentsPanel2, 0);
            topPanel.Controls.SetChildIndex(imgLblLotNumber, 0);
            topPanel.Controls.SetChildIndex(btnQC, 0);
            topPanel.Controls.SetChildIndex(dtpEffectiveDate, 0);
            topPanel.Controls.SetChildIndex(dtpExpirationDate, 0);
            topPanel.Controls.SetChildIndex(FirstCaption, 0);
            topPanel.Controls.SetChildIndex(SecondToggle, 0);
            topPanel.Controls.SetChildIndex(MobileLabel, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 279);
            gridPanel.Size = new System.Drawing.Size(875, 327);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(796, 0);
            rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 122);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AllowEditing = true;
            reportGrid.Size = new System.Drawing.Size(875, 323);
            reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(875, 4);
            // 
            // FirstToggle
            // 
            FirstToggle.Appearance.FontSizeDelta = 1;
            FirstToggle.Appearance.Options.UseFont = true;
            FirstToggle.LabelText = Resources.Code;
            FirstToggle.Location = new System.Drawing.Point(25, 20);
            FirstToggle.Name = nameof(FirstToggle);
            FirstToggle.BadgeVisible = true;
            FirstToggle.Size = new System.Drawing.Size(52, 22);
            FirstToggle.TabIndex = 25;
            FirstToggle.TabStop = false;
            // 
            // SeparatorLabel
            // 
            SeparatorLabel.Appearance.FontSizeDelta = 1;
            SeparatorLabel.Appearance.Options.UseFont = true;
            SeparatorLabel.Location = new System.Drawing.Point(25, 73);
            SeparatorLabel.Name = nameof(SeparatorLabel);
            SeparatorLabel.Size = new System.Drawing.Size(31, 14);
            SeparatorLabel.TabIndex = 28;
            SeparatorLabel.Text = Resources.Name;
            // 
            // NameEdit
            // 
            NameEdit.Format = TextFormat.Text;
            NameEdit.Location = new System.Drawing.Point(140, 17);
            NameEdit.Name = nameof(NameEdit);
            NameEdit.Properties.CharacterCasing = CharacterCasing.Upper;
            NameEdit.SaveLiteral = true;
            NameEdit.Size = new System.Drawing.Size(483, 20);
            NameEdit.TabIndex = 0;
            // 
            // txtLotNumber
            // 
            txtLotNumber.Format = TextFormat.Text;
            txtLotNumber.Location = new System.Drawing.Point(140, 44);
            txtLotNumber.Name = nameof(txtLotNumber);
            txtLotNumber.Properties.CharacterCasing = CharacterCasing.Upper;
            txtLotNumber.SaveLiteral = true;
            txtLotNumber.Size = new System.Drawing.Size(483, 20);
            txtLotNumber.TabIndex = 1;
            // 
            // txtName
            // 
            txtName.Format = TextFormat.Text;
            txtName.Location = new System.Drawing.Point(140, 70);
            txtName.Name = nameof(txtName);
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtName.SaveLiteral = true;
            txtName.Size = new System.Drawing.Size(483, 20);
            txtName.TabIndex = 2;
            // 
            // btnQCControl
            // 
            btnQCControl.ButtonText = "QC Controls";
            btnQCControl.Enabled = false;
            btnQCControl.Location = new System.Drawing.Point(649, 14);
            btnQCControl.Name = nameof(btnQCControl);
            btnQCControl.SelectedAmount = 0;
            btnQCControl.Size = new System.Drawing.Size(139, 28);
            btnQCControl.TabIndex = 6;
            btnQCControl.TotalAmount = 0;
            btnQCControl._buttonClickedEvent += BtnQCControl_Click;
            // 
            // rgpQCLotType
            // 
            rgpQCLotType.EditValue = (short)0;
            rgpQCLotType.Location = new System.Drawing.Point(140, 97);
            rgpQCLotType.Name = nameof(rgpQCLotType);
            rgpQCLotType.Properties.BorderStyle = BorderStyles.NoBorder;
            rgpQCLotType.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new ((short)0, "QC Area"),
                new ((short)1, "Level")
            });
            rgpQCLotType.Size = new System.Drawing.Size(149, 52);
            rgpQCLotType.TabIndex = 3;
            // 
            // CommentsPanel2
            // 
            CommentsPanel2.ButtonText = Resources.Comments;
            CommentsPanel2.Enabled = false;
            CommentsPanel2.Location = new System.Drawing.Point(649, 75);
            CommentsPanel2.Name = nameof(CommentsPanel2);
            CommentsPanel2.Size = new System.Drawing.Size(139, 23);
            CommentsPanel2.TabIndex = 8;
            // 
            // imgLblLotNumber
            // 
            imgLblLotNumber.Appearance.FontSizeDelta = 1;
            imgLblLotNumber.Appearance.Options.UseFont = true;
            imgLblLotNumber.LabelText = Resources.Chart;
            imgLblLotNumber.Location = new System.Drawing.Point(25, 47);
            imgLblLotNumber.Name = nameof(imgLblLotNumber);
            imgLblLotNumber.BadgeVisible = true;
            imgLblLotNumber.Size = new System.Drawing.Size(83, 22);
            imgLblLotNumber.TabIndex = 54;
            imgLblLotNumber.TabStop = false;
            // 
            // btnQC
            // 
            btnQC.ButtonText = Resources.Ranges;
            btnQC.Enabled = false;
            btnQC.Location = new System.Drawing.Point(649, 43);
            btnQC.Name = nameof(btnQC);
            btnQC.SelectedAmount = 0;
            btnQC.Size = new System.Drawing.Size(139, 28);
            btnQC.TabIndex = 7;
            btnQC.TotalAmount = 0;
            btnQC._buttonClickedEvent += Btn_Click;
            // 
            // dtpEffectiveDate
            // 
            dtpEffectiveDate.AllowEmptyDate = true;
            dtpEffectiveDate.Location = new System.Drawing.Point(410, 96);
            dtpEffectiveDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            dtpEffectiveDate.MinDate = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            dtpEffectiveDate.Name = nameof(dtpEffectiveDate);
            dtpEffectiveDate.TimeVisible = false;
            dtpEffectiveDate.Size = new System.Drawing.Size(216, 22);
            dtpEffectiveDate.TabIndex = 4;
            dtpEffectiveDate.Tag = "Floating";
            // 
            // dtpExpirationDate
            // 
            dtpExpirationDate.AllowEmptyDate = true;
            dtpExpirationDate.Location = new System.Drawing.Point(410, 127);
            dtpExpirationDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            dtpExpirationDate.MinDate = new System.DateTime(1, 1, 1, 0, 0, 0, 0);
            dtpExpirationDate.Name = nameof(dtpExpirationDate);
            dtpExpirationDate.TimeVisible = false;
            dtpExpirationDate.Size = new System.Drawing.Size(216, 22);
            dtpExpirationDate.TabIndex = 5;
            dtpExpirationDate.Tag = "Floating";
            // 
            // FirstCaption
            // 
            FirstCaption.Appearance.FontSizeDelta = 1;
            FirstCaption.Appearance.Options.UseFont = true;
            FirstCaption.Location = new System.Drawing.Point(312, 100);
            FirstCaption.Name = nameof(FirstCaption);
            FirstCaption.Size = new System.Drawing.Size(78, 14);
            FirstCaption.TabIndex = 59;
            FirstCaption.Text = "";
            // 
            // SecondToggle
            // 
            SecondToggle.Appearance.FontSizeDelta = 1;
            SecondToggle.Appearance.Options.UseFont = true;
            SecondToggle.LabelText = "";
            SecondToggle.Location = new System.Drawing.Point(300, 127);
            SecondToggle.Name = nameof(SecondToggle);
            SecondToggle.BadgeVisible = true;
            SecondToggle.Size = new System.Drawing.Size(104, 22);
            SecondToggle.TabIndex = 60;
            SecondToggle.TabStop = false;
            // 
            // MobileLabel
            // 
            MobileLabel.Appearance.FontSizeDelta = 1;
            MobileLabel.Appearance.Options.UseFont = true;
            MobileLabel.Location = new System.Drawing.Point(28, 99);
            MobileLabel.Name = nameof(MobileLabel);
            MobileLabel.Size = new System.Drawing.Size(28, 14);
            MobileLabel.TabIndex = 61;
            MobileLabel.Text = "Type";
            // 
            // QcLotEditForm
            // 
            Appearance.BackColor = System.Drawing.Color.White;
            Appearance.ForeColor = System.Drawing.Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(875, 606);
            MaximumSize = new System.Drawing.Size(909, 3000);
            MinimumSize = new System.Drawing.Size(909, 668);
            Name = "XtraForm1";
            Text = "Edit QC Lot";
            FormClosed += FrmEditQCLot_FormClosed;
            ((System.ComponentModel.ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)RequiredErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)HeaderPanel).EndInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtLotNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rgpQCLotType.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
