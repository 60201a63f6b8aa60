using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.Button;

namespace App.Billing
{
    partial class SensitivityEditForm
    {
        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    this.cptCodeService?.Dispose();
                    this.sensitivityService?.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensitivityEditForm));
            this.textEditName = new MaskedTextEditor();
            this.txtNameSensitivity = new LabeledStatusBox();
            this.txtCodeSensitivity = new LabeledStatusBox();
            this.textEditVceCode = new AdvancedTextEdit();
            this.descriptionCommentButton = new CommentButton();
            this.SelectMicrobiology = new ExpressQuantityButton();
            this.labelEditAutoCompleteCptCode = new SearchLookUpControl();
            this.txtCptCode = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditVceCode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.labelEditAutoCompleteCptCode);
            this.topPanel.Controls.Add(this.txtCptCode);
            this.topPanel.Controls.Add(this.SelectMicrobiology);
            this.topPanel.Controls.Add(this.descriptionCommentButton);
            this.topPanel.Controls.Add(this.textEditVceCode);
            this.topPanel.Controls.Add(this.txtNameSensitivity);
            this.topPanel.Controls.Add(this.txtCodeSensitivity);
            this.topPanel.Controls.Add(this.textEditName);
            this.topPanel.Size = new System.Drawing.Size(752, 264);
            this.topPanel.Controls.SetChildIndex(this.textEditName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCodeSensitivity, 0);
            this.topPanel.Controls.SetChildIndex(this.txtNameSensitivity, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.textEditVceCode, 0);
            this.topPanel.Controls.SetChildIndex(this.descriptionCommentButton, 0);
            this.topPanel.Controls.SetChildIndex(this.SelectMicrobiology, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCptCode, 0);
            this.topPanel.Controls.SetChildIndex(this.labelEditAutoCompleteCptCode, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 268);
            this.gridPanel.Size = new System.Drawing.Size(752, 366);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(663, 0);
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
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new System.Drawing.Point(9, 10);
            this.statusSwitcher.Size = new System.Drawing.Size(76, 71);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            this.commandBar.Location = new System.Drawing.Point(9, 11);
            // 
            // reportGrid
            // 
            this.reportGrid.AllowEditing = true;
            this.reportGrid.Size = new System.Drawing.Size(752, 362);
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(752, 4);
            // 
            // textEditName
            // 
            this.textEditName.DisabledForeColor = System.Drawing.Color.Empty;
            this.textEditName.EditMask = "";
            this.textEditName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.textEditName.Location = new System.Drawing.Point(90, 37);
            this.textEditName.Name = ResourceStrings.GetString2(163924);
            this.textEditName.ShowPlaceHolderChars = true;
            this.textEditName.Size = new System.Drawing.Size(415, 20);
            this.textEditName.TabIndex = 1;
            // 
            // txtNameSensitivity
            // 
            this.txtNameSensitivity.LabelText = ResourceStrings.GetString2(160931);
            this.txtNameSensitivity.Location = new System.Drawing.Point(17, 40);
            this.txtNameSensitivity.Name = ResourceStrings.GetString2(158894);
            this.txtNameSensitivity.BadgeVisible = true;
            this.txtNameSensitivity.ShowLabelToolTips = true;
            this.txtNameSensitivity.Size = new System.Drawing.Size(51, 21);
            this.txtNameSensitivity.TabIndex = 67;
            this.txtNameSensitivity.TabStop = false;
            this.txtNameSensitivity.LabelToolTip = "";
            this.txtNameSensitivity.LabelUseMnemonic = false;
            // 
            // txtCodeSensitivity
            // 
            this.txtCodeSensitivity.LabelText = ResourceStrings.GetString2(160893);
            this.txtCodeSensitivity.Location = new System.Drawing.Point(17, 12);
            this.txtCodeSensitivity.Name = ResourceStrings.GetString2(158997);
            this.txtCodeSensitivity.BadgeVisible = true;
            this.txtCodeSensitivity.ShowLabelToolTips = true;
            this.txtCodeSensitivity.Size = new System.Drawing.Size(51, 21);
            this.txtCodeSensitivity.TabIndex = 66;
            this.txtCodeSensitivity.TabStop = false;
            this.txtCodeSensitivity.LabelToolTip = "";
            this.txtCodeSensitivity.LabelUseMnemonic = false;
            // 
            // textEditVceCode
            // 
            this.textEditVceCode.Format = TextFormat.Text;
            this.textEditVceCode.Location = new System.Drawing.Point(90, 11);
            this.textEditVceCode.Name = ResourceStrings.GetString2(183360);
            this.textEditVceCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textEditVceCode.SaveLiteral = true;
            this.textEditVceCode.Size = new System.Drawing.Size(415, 20);
            this.textEditVceCode.TabIndex = 0;
            // 
            // descriptionCommentButton
            // 
            this.descriptionCommentButton.ButtonText = ResourceStrings.GetString2(105570);
            this.descriptionCommentButton.Enabled = false;
            this.descriptionCommentButton.Location = new System.Drawing.Point(540, 10);
            this.descriptionCommentButton.Name = ResourceStrings.GetString2(163857);
            this.descriptionCommentButton.Size = new System.Drawing.Size(121, 23);
            this.descriptionCommentButton.TabIndex = 3;
            this.descriptionCommentButton.UseAsyncLoad = false;
            // 
            // SelectMicrobiology
            // 
            this.SelectMicrobiology.ButtonText = ResourceStrings.GetString2(17193);
            this.SelectMicrobiology.Location = new System.Drawing.Point(540, 39);
            this.SelectMicrobiology.Name = ResourceStrings.GetString2(322800);
            this.SelectMicrobiology.SelectedAmount = 0;
            this.SelectMicrobiology.Size = new System.Drawing.Size(121, 28);
            this.SelectMicrobiology.TabIndex = 68;
            this.SelectMicrobiology.TotalAmount = 0;
            this.SelectMicrobiology._buttonClickedEvent += SelectMicrobiology_ButtonClicked;
            // 
            // labelEditAutoCompleteCptCode
            // 
            this.labelEditAutoCompleteCptCode.DesignTimeElementType = null;
            this.labelEditAutoCompleteCptCode.SelectedId = null;
            this.labelEditAutoCompleteCptCode.IgnoredOnSearch = false;
            this.labelEditAutoCompleteCptCode.Location = new System.Drawing.Point(90, 63);
            this.labelEditAutoCompleteCptCode.MaximumSize = new System.Drawing.Size(1000, 24);
            this.labelEditAutoCompleteCptCode.MinimumSize = new System.Drawing.Size(100, 24);
            this.labelEditAutoCompleteCptCode.Name = ResourceStrings.GetString2(322839);
            this.labelEditAutoCompleteCptCode.Size = new System.Drawing.Size(416, 24);
            this.labelEditAutoCompleteCptCode.TabIndex = 2;
            this.labelEditAutoCompleteCptCode.ToolTipText = "";
            // 
            // txtCptCode
            // 
            this.txtCptCode.LabelText = ResourceStrings.GetString2(322866);
            this.txtCptCode.Location = new System.Drawing.Point(17, 66);
            this.txtCptCode.Name = ResourceStrings.GetString2(201848);
            this.txtCptCode.BadgeVisible = false;
            this.txtCptCode.ShowLabelToolTips = true;
            this.txtCptCode.Size = new System.Drawing.Size(67, 21);
            this.txtCptCode.TabIndex = 72;
            this.txtCptCode.TabStop = false;
            this.txtCptCode.LabelToolTip = "";
            this.txtCptCode.LabelUseMnemonic = false;
            // 
            // SensitivityEditForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(752, 634);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(322883))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = ResourceStrings.GetString2(322948);
            this.Text = ResourceStrings.GetString2(62490);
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
            ((System.ComponentModel.ISupportInitialize)(this.textEditVceCode.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private MaskedTextEditor textEditName;
        private LabeledStatusBox txtNameSensitivity;
        private LabeledStatusBox txtCodeSensitivity;
        private AdvancedTextEdit textEditVceCode;
        private CommentButton descriptionCommentButton;
        private ExpressQuantityButton SelectMicrobiology;
        private SearchLookUpControl labelEditAutoCompleteCptCode;
        private LabeledStatusBox txtCptCode;
    }
}
