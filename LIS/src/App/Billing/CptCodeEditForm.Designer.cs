using DevExpress.XtraEditors;
using LIS.Properties;

namespace App.Billing
{
    partial class CptCodeEditForm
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
            if (disposing &&(components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CptCodeEditForm));
            this.advancedTextEditManuallyName = new MaskedTextEditor();
            this.advancedTextEditManuallyShortName = new MaskedTextEditor();
            this.labelControlPrice = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new LabeledStatusBox();
            this.lblCode = new LabeledStatusBox();
            this.tagAlternateNames = new TagEditorControl();
            this.lblShortName = new LabeledStatusBox();
            this.advancedTextEditPrice = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.advancedTextEditManuallyCode = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.btnComments = new CommentButton();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlTos = new DevExpress.XtraEditors.LabelControl();
            this.advancedTextEditPos = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.advancedTextEditTos = new LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit();
            this.btnTestAssociations = new DevExpress.XtraEditors.SimpleButton();
            this.btnPriceRules = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirmatoryCptCodes = new DevExpress.XtraEditors.SimpleButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditManuallyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditTos.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnConfirmatoryCptCodes);
            this.topPanel.Controls.Add(this.btnPriceRules);
            this.topPanel.Controls.Add(this.btnTestAssociations);
            this.topPanel.Controls.Add(this.advancedTextEditTos);
            this.topPanel.Controls.Add(this.advancedTextEditPos);
            this.topPanel.Controls.Add(this.labelControlTos);
            this.topPanel.Controls.Add(this.labelControl12);
            this.topPanel.Controls.Add(this.btnComments);
            this.topPanel.Controls.Add(this.advancedTextEditManuallyCode);
            this.topPanel.Controls.Add(this.advancedTextEditPrice);
            this.topPanel.Controls.Add(this.lblShortName);
            this.topPanel.Controls.Add(this.tagAlternateNames);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Controls.Add(this.labelControlPrice);
            this.topPanel.Controls.Add(this.advancedTextEditManuallyShortName);
            this.topPanel.Controls.Add(this.advancedTextEditManuallyName);
            this.topPanel.Size = new System.Drawing.Size(766, 278);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditManuallyName, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditManuallyShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControlPrice, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.tagAlternateNames, 0);
            this.topPanel.Controls.SetChildIndex(this.lblShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditPrice, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditManuallyCode, 0);
            this.topPanel.Controls.SetChildIndex(this.btnComments, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl12, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControlTos, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditPos, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.advancedTextEditTos, 0);
            this.topPanel.Controls.SetChildIndex(this.btnTestAssociations, 0);
            this.topPanel.Controls.SetChildIndex(this.btnPriceRules, 0);
            this.topPanel.Controls.SetChildIndex(this.btnConfirmatoryCptCodes, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 282);
            this.gridPanel.Size = new System.Drawing.Size(766, 387);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(677, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 278);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 107);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(766, 383);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(766, 4);
            // 
            // advancedTextEditManuallyName
            // 
            this.advancedTextEditManuallyName.DisabledForeColor = System.Drawing.Color.Empty;
            this.advancedTextEditManuallyName.EditMask = "";
            this.advancedTextEditManuallyName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.advancedTextEditManuallyName.Location = new System.Drawing.Point(101, 41);
            this.advancedTextEditManuallyName.Name = "advancedTextEditManuallyName";
            this.advancedTextEditManuallyName.ShowPlaceHolderChars = true;
            this.advancedTextEditManuallyName.Size = new System.Drawing.Size(405, 20);
            this.advancedTextEditManuallyName.TabIndex = 1;
            // 
            // advancedTextEditManuallyShortName
            // 
            this.advancedTextEditManuallyShortName.DisabledForeColor = System.Drawing.Color.Empty;
            this.advancedTextEditManuallyShortName.EditMask = "";
            this.advancedTextEditManuallyShortName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.advancedTextEditManuallyShortName.Location = new System.Drawing.Point(101, 70);
            this.advancedTextEditManuallyShortName.Name = "advancedTextEditManuallyShortName";
            this.advancedTextEditManuallyShortName.ShowPlaceHolderChars = true;
            this.advancedTextEditManuallyShortName.Size = new System.Drawing.Size(405, 20);
            this.advancedTextEditManuallyShortName.TabIndex = 2;
            // 
            // labelControlPrice
            // 
            this.labelControlPrice.Appearance.FontSizeDelta = 1;
            this.labelControlPrice.Appearance.Options.UseFont = true;
            this.labelControlPrice.Location = new System.Drawing.Point(11, 100);
            this.labelControlPrice.Name = "labelControlPrice";
            this.labelControlPrice.Size = new System.Drawing.Size(28, 15);
            this.labelControlPrice.TabIndex = 71;
            this.labelControlPrice.Text = "";
            // 
            // lblName
            // 
            this.lblName.LabelText = "";
            this.lblName.Location = new System.Drawing.Point(11, 43);
            this.lblName.Name = "lblName";
            this.lblName.BadgeVisible = true;
            this.lblName.ShowLabelToolTips = true;
            this.lblName.Size = new System.Drawing.Size(51, 21);
            this.lblName.TabIndex = 73;
            this.lblName.TabStop = false;
            this.lblName.LabelToolTip = "";
            this.lblName.LabelUseMnemonic = false;
            // 
            // lblCode
            // 
            this.lblCode.LabelText = "Code:";
            this.lblCode.Location = new System.Drawing.Point(11, 15);
            this.lblCode.Name = "lblCode";
            this.lblCode.BadgeVisible = true;
            this.lblCode.ShowLabelToolTips = true;
            this.lblCode.Size = new System.Drawing.Size(51, 21);
            this.lblCode.TabIndex = 72;
            this.lblCode.TabStop = false;
            this.lblCode.LabelToolTip = "";
            this.lblCode.LabelUseMnemonic = false;
            // 
            // tagAlternateNames
            // 
            this.tagAlternateNames.CaptionText = "";
            this.tagAlternateNames.Caption = "";
            this.tagAlternateNames.IgnoredOnSearch = false;
            this.tagAlternateNames.Location = new System.Drawing.Point(101, 150);
            this.tagAlternateNames.Name = "tagAlternateNames";
            this.tagAlternateNames.Size = new System.Drawing.Size(405, 110);
            this.tagAlternateNames.TabIndex = 6;
            // 
            // lblShortName
            // 
            this.lblShortName.LabelText = "";
            this.lblShortName.Location = new System.Drawing.Point(11, 71);
            this.lblShortName.Name = "lblShortName";
            this.lblShortName.BadgeVisible = true;
            this.lblShortName.ShowLabelToolTips = true;
            this.lblShortName.Size = new System.Drawing.Size(84, 21);
            this.lblShortName.TabIndex = 74;
            this.lblShortName.TabStop = false;
            this.lblShortName.LabelToolTip = "";
            this.lblShortName.LabelUseMnemonic = false;
            // 
            // advancedTextEditPrice
            // 
            this.advancedTextEditPrice.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.advancedTextEditPrice.Location = new System.Drawing.Point(101, 98);
            this.advancedTextEditPrice.Name = "advancedTextEditPrice";
            this.advancedTextEditPrice.Properties.Appearance.Options.UseTextOptions = true;
            this.advancedTextEditPrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.advancedTextEditPrice.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditPrice.Properties.DisplayFormat.FormatString = "";
            this.advancedTextEditPrice.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.advancedTextEditPrice.Properties.EditFormat.FormatString = "";
            this.advancedTextEditPrice.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.advancedTextEditPrice.Properties.Mask.EditMask = "";
            this.advancedTextEditPrice.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.advancedTextEditPrice.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.advancedTextEditPrice.SaveLiteral = true;
            this.advancedTextEditPrice.Size = new System.Drawing.Size(405, 20);
            this.advancedTextEditPrice.TabIndex = 3;
            // 
            // advancedTextEditManuallyCode
            // 
            this.advancedTextEditManuallyCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.advancedTextEditManuallyCode.Location = new System.Drawing.Point(101, 12);
            this.advancedTextEditManuallyCode.Name = "advancedTextEditManuallyCode";
            this.advancedTextEditManuallyCode.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditManuallyCode.SaveLiteral = true;
            this.advancedTextEditManuallyCode.Size = new System.Drawing.Size(405, 20);
            this.advancedTextEditManuallyCode.TabIndex = 0;
            // 
            // btnComments
            // 
            this.btnComments.ButtonText = "";
            this.btnComments.Enabled = false;
            this.btnComments.Location = new System.Drawing.Point(541, 11);
            this.btnComments.Name = "btnComments";
            this.btnComments.Size = new System.Drawing.Size(121, 23);
            this.btnComments.TabIndex = 7;
            this.btnComments.UseAsyncLoad = false;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.FontSizeDelta = 1;
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(11, 129);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(25, 15);
            this.labelControl12.TabIndex = 75;
            this.labelControl12.Text = "POS:";
            // 
            // labelControlTos
            // 
            this.labelControlTos.Appearance.FontSizeDelta = 1;
            this.labelControlTos.Appearance.Options.UseFont = true;
            this.labelControlTos.Location = new System.Drawing.Point(297, 129);
            this.labelControlTos.Name = "labelControlTos";
            this.labelControlTos.Size = new System.Drawing.Size(24, 15);
            this.labelControlTos.TabIndex = 77;
            this.labelControlTos.Text = "";
            // 
            // advancedTextEditPos
            // 
            this.advancedTextEditPos.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            this.advancedTextEditPos.Location = new System.Drawing.Point(101, 126);
            this.advancedTextEditPos.Name = "advancedTextEditPos";
            this.advancedTextEditPos.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditPos.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.advancedTextEditPos.Properties.Mask.EditMask = "999";
            this.advancedTextEditPos.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.advancedTextEditPos.Properties.MaxLength = 2;
            this.advancedTextEditPos.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.advancedTextEditPos.SaveLiteral = true;
            this.advancedTextEditPos.Size = new System.Drawing.Size(145, 20);
            this.advancedTextEditPos.TabIndex = 4;
            // 
            // advancedTextEditTos
            // 
            this.advancedTextEditTos.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Number;
            this.advancedTextEditTos.Location = new System.Drawing.Point(362, 125);
            this.advancedTextEditTos.Name = "advancedTextEditTos";
            this.advancedTextEditTos.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.advancedTextEditTos.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.advancedTextEditTos.Properties.Mask.EditMask = "999";
            this.advancedTextEditTos.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.advancedTextEditTos.Properties.MaxLength = 2;
            this.advancedTextEditTos.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.advancedTextEditTos.SaveLiteral = true;
            this.advancedTextEditTos.Size = new System.Drawing.Size(144, 20);
            this.advancedTextEditTos.TabIndex = 5;
            // 
            // btnTestAssociations
            // 
            this.btnTestAssociations.ImageOptions.Image = global::LIS.Properties.Resources.Tree;
            this.btnTestAssociations.Location = new System.Drawing.Point(541, 40);
            this.btnTestAssociations.Name = "btnTestAssociations";
            this.btnTestAssociations.Size = new System.Drawing.Size(107, 23);
            this.btnTestAssociations.TabIndex = 78;
            this.btnTestAssociations.Text = "Associations";
            this.btnTestAssociations.Click += new System.EventHandler(this.BtnTestAssociationsClick);
            // 
            // btnPriceRules
            // 
            this.btnPriceRules.ImageOptions.Image = global::LIS.Properties.Resources.BillinRules;
            this.btnPriceRules.Location = new System.Drawing.Point(541, 71);
            this.btnPriceRules.Name = "btnPriceRules";
            this.btnPriceRules.Size = new System.Drawing.Size(107, 23);
            this.btnPriceRules.TabIndex = 79;
            this.btnPriceRules.Text = "Price Rules";
            this.btnPriceRules.Click += new System.EventHandler(this.BtnPriceRulesClick);
            // 
            // btnConfirmatoryCptCodes
            // 
            this.btnConfirmatoryCptCodes.ImageOptions.Image = global::LIS.Properties.Resources.CPT_codes_16;
            this.btnConfirmatoryCptCodes.Location = new System.Drawing.Point(541, 101);
            this.btnConfirmatoryCptCodes.Name = "btnConfirmatoryCptCodes";
            this.btnConfirmatoryCptCodes.Size = new System.Drawing.Size(107, 23);
            this.btnConfirmatoryCptCodes.TabIndex = 80;
            this.btnConfirmatoryCptCodes.Text = "Localizations";
            this.btnConfirmatoryCptCodes.ToolTip = "There is being used the WebService for Real Time Feedback, please enable it in the Installed Services screen";
            this.btnConfirmatoryCptCodes.Click += new System.EventHandler(this.BtnConfirmatoryCptCodesOnClick);
            // 
            // CptCodeEditForm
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
            this.ClientSize = new System.Drawing.Size(766, 669);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(800, 3000);
            this.MinimumSize = new System.Drawing.Size(800, 731);
            this.Name = "frmCptCodeAdd";
            this.Text = "Manually Add New CPT";
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditManuallyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advancedTextEditTos.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MaskedTextEditor advancedTextEditManuallyName;
        private MaskedTextEditor advancedTextEditManuallyShortName;
        private LabelControl labelControlPrice;
        private LabeledStatusBox lblName;
        private LabeledStatusBox lblCode;
        private TagEditorControl tagAlternateNames;
        private LabeledStatusBox lblShortName;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditPrice;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditManuallyCode;
        private CommentButton btnComments;
        private LabelControl labelControlTos;
        private LabelControl labelControl12;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditPos;
        private LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit advancedTextEditTos;
        private SimpleButton btnTestAssociations;
        private SimpleButton btnPriceRules;
        private SimpleButton btnConfirmatoryCptCodes;
    }
}
