using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
namespace App.Billing
{
    partial class AlphaResultForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            Grd_Listado = new LabeledStatusBox();
            Txt_Result = new AdvancedTextEdit();
            Lbl_QCLotId = new DevExpress.XtraEditors.LabelControl();
            Lbl_QualityControl = new DevExpress.XtraEditors.LabelControl();
            Btn_EditEntity = new DevExpress.XtraEditors.SimpleButton();
            Btn_SearchQCLot = new SearchLookUpControl();
            DTP_Date = new DateTimeSelector();
            Cmb_Flag = new DevExpress.XtraEditors.ComboBoxEdit();
            Lbl_ReferenceRange = new DevExpress.XtraEditors.LabelControl();
            TXT_ReferenceRange = new DevExpress.XtraEditors.MemoEdit();
            Lbl_Exp = new DevExpress.XtraEditors.LabelControl();
            CHK_IsExpected = new DevExpress.XtraEditors.CheckEdit();
            Lbl_EffectiveDate = new DevExpress.XtraEditors.LabelControl();
            btncomm_result = new CommentButton();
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
            ((System.ComponentModel.ISupportInitialize)Txt_Result.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Cmb_Flag.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)TXT_ReferenceRange.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)CHK_IsExpected.Properties).BeginInit();
            SuspendLayout();
            topPanel.Controls.Add(btncomm_result);
            topPanel.Controls.Add(Lbl_EffectiveDate);
            topPanel.Controls.Add(CHK_IsExpected);
            topPanel.Controls.Add(Lbl_Exp);
            topPanel.Controls.Add(Lbl_ReferenceRange);
            topPanel.Controls.Add(TXT_ReferenceRange);
            topPanel.Controls.Add(Cmb_Flag);
            topPanel.Controls.Add(DTP_Date);
            topPanel.Controls.Add(Lbl_QualityControl);
            topPanel.Controls.Add(Btn_EditEntity);
            topPanel.Controls.Add(Btn_SearchQCLot);
            topPanel.Controls.Add(Lbl_QCLotId);
            topPanel.Controls.Add(Txt_Result);
            topPanel.Controls.Add(Grd_Listado);
            topPanel.Size = new System.Drawing.Size(854, 275);
            topPanel.Controls.SetChildIndex(Grd_Listado, 0);
            topPanel.Controls.SetChildIndex(Txt_Result, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(Lbl_QCLotId, 0);
            topPanel.Controls.SetChildIndex(Btn_SearchQCLot, 0);
            topPanel.Controls.SetChildIndex(Btn_EditEntity, 0);
            topPanel.Controls.SetChildIndex(Lbl_QualityControl, 0);
            topPanel.Controls.SetChildIndex(DTP_Date, 0);
            topPanel.Controls.SetChildIndex(Cmb_Flag, 0);
            topPanel.Controls.SetChildIndex(TXT_ReferenceRange, 0);
            topPanel.Controls.SetChildIndex(Lbl_ReferenceRange, 0);
            topPanel.Controls.SetChildIndex(Lbl_Exp, 0);
            topPanel.Controls.SetChildIndex(CHK_IsExpected, 0);
            topPanel.Controls.SetChildIndex(Lbl_EffectiveDate, 0);
            topPanel.Controls.SetChildIndex(btncomm_result, 0);
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 279);
            gridPanel.Size = new System.Drawing.Size(854, 327);
            rightPanel.Location = new System.Drawing.Point(775, 0);
            rightPanel.Size = new System.Drawing.Size(79, 275);
            statusPanel.Size = new System.Drawing.Size(79, 122);
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(854, 323);
            reportGrid.ShowFooter = true;
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(854, 4);
            // 
            // Grd_Listado
            // 
            Grd_Listado.Appearance.FontSizeDelta = 1;
            Grd_Listado.Appearance.Options.UseFont = true;
            Grd_Listado.LabelText = ResourceStrings.GetString2(6419);
            Grd_Listado.Location = new System.Drawing.Point(15, 12);
            Grd_Listado.Name = "Grd_Listado";
            Grd_Listado.BadgeVisible = true;
            Grd_Listado.Size = new System.Drawing.Size(52, 22);
            Grd_Listado.TabIndex = 25;
            Grd_Listado.TabStop = false;
            // 
            // Txt_Result
            // 
            Txt_Result.Format = TextFormat.Text;
            Txt_Result.Location = new System.Drawing.Point(115, 14);
            Txt_Result.Name = "TXT_QCLotId";
            Txt_Result.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            Txt_Result.SaveLiteral = true;
            Txt_Result.Size = new System.Drawing.Size(169, 20);
            Txt_Result.TabIndex = 0;
            // 
            // Lbl_QCLotId
            // 
            Lbl_QCLotId.Appearance.FontSizeDelta = 1;
            Lbl_QCLotId.Appearance.Options.UseFont = true;
            Lbl_QCLotId.Location = new System.Drawing.Point(311, 46);
            Lbl_QCLotId.Name = "Lbl_QCLotId";
            Lbl_QCLotId.Size = new System.Drawing.Size(78, 14);
            Lbl_QCLotId.TabIndex = 59;
            Lbl_QCLotId.Text = "Control de calidad:";
            // 
            // Lbl_QualityControl
            // 
            Lbl_QualityControl.Appearance.FontSizeDelta = 1;
            Lbl_QualityControl.Appearance.Options.UseFont = true;
            Lbl_QualityControl.Location = new System.Drawing.Point(592, 15);
            Lbl_QualityControl.Name = "Lbl_QualityControl";
            Lbl_QualityControl.Size = new System.Drawing.Size(78, 14);
            Lbl_QualityControl.TabIndex = 79;
            Lbl_QualityControl.Text = "Control de calidad:";
            // 
            // Btn_EditEntity
            // 
            Btn_EditEntity.Location = new System.Drawing.Point(592, 65);
            Btn_EditEntity.Name = "Btn_EditEntity";
            Btn_EditEntity.Size = new System.Drawing.Size(166, 23);
            Btn_EditEntity.TabIndex = 7;
            Btn_EditEntity.Text = "Guardar comentario";
            Btn_EditEntity.Click += btnEditEntity_Click;
            // 
            // Btn_SearchQCLot
            // 
            Btn_SearchQCLot.DesignTimeElementType = null;
            Btn_SearchQCLot.SelectedId = null;
            Btn_SearchQCLot.IgnoredOnSearch = false;
            Btn_SearchQCLot.Location = new System.Drawing.Point(592, 35);
            Btn_SearchQCLot.MaximumSize = new System.Drawing.Size(1000, 24);
            Btn_SearchQCLot.MinimumSize = new System.Drawing.Size(100, 24);
            Btn_SearchQCLot.Name = "Btn_SearchQCLot";
            Btn_SearchQCLot.Size = new System.Drawing.Size(166, 24);
            Btn_SearchQCLot.TabIndex = 6;
            Btn_SearchQCLot.ToolTipText = "";
            // 
            // DTP_Date
            // 
            DTP_Date.AllowEmptyDate = true;
            DTP_Date.Location = new System.Drawing.Point(408, 40);
            DTP_Date.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            DTP_Date.MinDate = new System.DateTime(0L);
            DTP_Date.Name = "DTP_Date";
            DTP_Date.TimeVisible = false;
            DTP_Date.Size = new System.Drawing.Size(144, 22);
            DTP_Date.TabIndex = 3;
            DTP_Date.Tag = "Ninguno";
            // 
            // Cmb_Flag
            // 
            Cmb_Flag.Location = new System.Drawing.Point(115, 42);
            Cmb_Flag.Name = "Cmb_Flag";
            Cmb_Flag.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            Cmb_Flag.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            Cmb_Flag.Size = new System.Drawing.Size(169, 20);
            Cmb_Flag.TabIndex = 1;
            // 
            // Lbl_ReferenceRange
            // 
            Lbl_ReferenceRange.Appearance.FontSizeDelta = 1;
            Lbl_ReferenceRange.Appearance.Options.UseFont = true;
            Lbl_ReferenceRange.Location = new System.Drawing.Point(15, 69);
            Lbl_ReferenceRange.Name = "Lbl_ReferenceRange";
            Lbl_ReferenceRange.Size = new System.Drawing.Size(94, 14);
            Lbl_ReferenceRange.TabIndex = 84;
            Lbl_ReferenceRange.Text = "Rango de referencia:";
            // 
            // TXT_ReferenceRange
            // 
            TXT_ReferenceRange.Location = new System.Drawing.Point(115, 71);
            TXT_ReferenceRange.Name = "TXT_ReferenceRange";
            TXT_ReferenceRange.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            TXT_ReferenceRange.Size = new System.Drawing.Size(437, 72);
            TXT_ReferenceRange.TabIndex = 4;
            // 
            // Lbl_Exp
            // 
            Lbl_Exp.Appearance.FontSizeDelta = 1;
            Lbl_Exp.Appearance.Options.UseFont = true;
            Lbl_Exp.Location = new System.Drawing.Point(15, 40);
            Lbl_Exp.Name = "Lbl_Exp";
            Lbl_Exp.Size = new System.Drawing.Size(21, 14);
            Lbl_Exp.TabIndex = 87;
            Lbl_Exp.Text = "Estado:";
            // 
            // CHK_IsExpected
            // 
            CHK_IsExpected.Location = new System.Drawing.Point(408, 14);
            CHK_IsExpected.Name = "CHK_IsExpected";
            CHK_IsExpected.Properties.Caption = "";
            CHK_IsExpected.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            CHK_IsExpected.Size = new System.Drawing.Size(17, 19);
            CHK_IsExpected.TabIndex = 2;
            // 
            // Lbl_EffectiveDate
            // 
            Lbl_EffectiveDate.Appearance.FontSizeDelta = 1;
            Lbl_EffectiveDate.Appearance.Options.UseFont = true;
            Lbl_EffectiveDate.Location = new System.Drawing.Point(311, 15);
            Lbl_EffectiveDate.Name = "Lbl_EffectiveDate";
            Lbl_EffectiveDate.Size = new System.Drawing.Size(89, 14);
            Lbl_EffectiveDate.TabIndex = 89;
            Lbl_EffectiveDate.Text = "Fecha de resultado:";
            // 
            // btncomm_result
            // 
            btncomm_result.ButtonText = ResourceStrings.GetString2(17804);
            btncomm_result.Enabled = false;
            btncomm_result.Location = new System.Drawing.Point(592, 96);
            btncomm_result.Name = "btncomm_result";
            btncomm_result.Size = new System.Drawing.Size(182, 23);
            btncomm_result.TabIndex = 90;
            // 
            // FrmBaseEditGrid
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
            ClientSize = new System.Drawing.Size(854, 606);
            MaximumSize = new System.Drawing.Size(888, 3000);
            MinimumSize = new System.Drawing.Size(888, 668);
            Name = "FrmBaseEditGrid";
            Text = "Resultado Alfa";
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
            ((System.ComponentModel.ISupportInitialize)Txt_Result.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)Cmb_Flag.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)TXT_ReferenceRange.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)CHK_IsExpected.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private LabeledStatusBox Grd_Listado;
        private AdvancedTextEdit Txt_Result;
        private DevExpress.XtraEditors.LabelControl Lbl_QCLotId;
        private DevExpress.XtraEditors.LabelControl Lbl_QualityControl;
        private DevExpress.XtraEditors.SimpleButton Btn_EditEntity;
        private SearchLookUpControl Btn_SearchQCLot;
        private DateTimeSelector DTP_Date;
        private DevExpress.XtraEditors.LabelControl Lbl_EffectiveDate;
        private DevExpress.XtraEditors.MemoEdit TXT_ReferenceRange;
        private DevExpress.XtraEditors.LabelControl Lbl_ReferenceRange;
        private DevExpress.XtraEditors.CheckEdit CHK_IsExpected;
        private DevExpress.XtraEditors.LabelControl Lbl_Exp;
        private DevExpress.XtraEditors.ComboBoxEdit Cmb_Flag;
        private CommentButton btncomm_result;
    }
}
