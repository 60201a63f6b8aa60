using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace App.Billing
{
    partial class RackEditForm
    {

        private IContainer components = null;
        private MaskedTextEditor NameEdit;
        private LabeledStatusBox FirstToggle;
        private LabeledStatusBox _label2;
        private MaskedTextEditor _maskTextBoxName;
        private CommentEditor _textBoxDescription;
        private LabeledStatusBox _label4;
        private GroupControl groupControl1;
        private LabeledStatusBox ThirdToggle;
        private LabeledStatusBox SecondToggle;
        private SpinEdit _spinControlRowSlots;
        private SpinEdit _spinControlColSlots;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RackEditForm));
            this._textBoxDescription = new CommentEditor();
            this.FirstToggle = new LabeledStatusBox();
            this.NameEdit = new MaskedTextEditor();
            this._label2 = new LabeledStatusBox();
            this._maskTextBoxName = new MaskedTextEditor();
            this._label4 = new LabeledStatusBox();
            this.groupControl1 = new GroupControl();
            this.ThirdToggle = new LabeledStatusBox();
            this.SecondToggle = new LabeledStatusBox();
            this._spinControlColSlots = new SpinEdit();
            this._spinControlRowSlots = new SpinEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._spinControlColSlots.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinControlRowSlots.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.groupControl1);
            this.topPanel.Controls.Add(this._textBoxDescription);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this._label2);
            this.topPanel.Controls.Add(this._maskTextBoxName);
            this.topPanel.Controls.Add(this._label4);
            this.topPanel.Size = new System.Drawing.Size(766, 285);
            this.topPanel.Controls.SetChildIndex(this._label4, 0);
            this.topPanel.Controls.SetChildIndex(this._maskTextBoxName, 0);
            this.topPanel.Controls.SetChildIndex(this._label2, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._textBoxDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.groupControl1, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 289);
            this.gridPanel.Size = new System.Drawing.Size(766, 419);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(687, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 285);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 132);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.BackgruondIsTransparent = true;
            this.grid.Size = new System.Drawing.Size(766, 415);
            this.grid.UseBackgroundImage = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(766, 4);
            // 
            // _textBoxDescription
            // 
            this._textBoxDescription.ToolbarsVisible = false;
            this._textBoxDescription.HtmlContent = "";
            this._textBoxDescription.Location = new System.Drawing.Point(89, 125);
            this._textBoxDescription.Name = "_textBoxDescription";
            this._textBoxDescription.QuickCustomizationAllowed = false;
            this._textBoxDescription.Size = new System.Drawing.Size(555, 138);
            this._textBoxDescription.TabIndex = 38;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = "";
            this.FirstToggle.Location = new System.Drawing.Point(9, 125);
            this.FirstToggle.Name = "_label1";
            this.FirstToggle.BadgeVisible = false;
            this.FirstToggle.ShowLabelToolTips = true;
            this.FirstToggle.Size = new System.Drawing.Size(76, 20);
            this.FirstToggle.TabIndex = 37;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelToolTip = "";
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // NameEdit
            // 
            this.NameEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.NameEdit.EditMask = "";
            this.NameEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.NameEdit.Location = new System.Drawing.Point(89, 23);
            this.NameEdit.Name = "_maskTextBoxCode";
            this.NameEdit.ShowPlaceHolderChars = true;
            this.NameEdit.Size = new System.Drawing.Size(212, 20);
            this.NameEdit.TabIndex = 33;
            // 
            // _label2
            // 
            this._label2.LabelText = "";
            this._label2.Location = new System.Drawing.Point(9, 63);
            this._label2.Name = "_label2";
            this._label2.BadgeVisible = true;
            this._label2.ShowLabelToolTips = true;
            this._label2.Size = new System.Drawing.Size(74, 20);
            this._label2.TabIndex = 35;
            this._label2.TabStop = false;
            this._label2.LabelToolTip = "";
            this._label2.LabelUseMnemonic = false;
            // 
            // _maskTextBoxName
            // 
            this._maskTextBoxName.DisabledForeColor = System.Drawing.Color.Empty;
            this._maskTextBoxName.EditMask = "";
            this._maskTextBoxName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this._maskTextBoxName.Location = new System.Drawing.Point(89, 63);
            this._maskTextBoxName.Name = "_maskTextBoxName";
            this._maskTextBoxName.ShowPlaceHolderChars = true;
            this._maskTextBoxName.Size = new System.Drawing.Size(212, 20);
            this._maskTextBoxName.TabIndex = 34;
            // 
            // _label4
            // 
            this._label4.LabelText = "";
            this._label4.Location = new System.Drawing.Point(9, 23);
            this._label4.Name = "_label4";
            this._label4.BadgeVisible = true;
            this._label4.ShowLabelToolTips = true;
            this._label4.Size = new System.Drawing.Size(74, 20);
            this._label4.TabIndex = 36;
            this._label4.TabStop = false;
            this._label4.LabelToolTip = "";
            this._label4.LabelUseMnemonic = false;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.ThirdToggle);
            this.groupControl1.Controls.Add(this.SecondToggle);
            this.groupControl1.Controls.Add(this._spinControlColSlots);
            this.groupControl1.Controls.Add(this._spinControlRowSlots);
            this.groupControl1.Location = new System.Drawing.Point(321, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(323, 102);
            this.groupControl1.TabIndex = 43;
            this.groupControl1.Text = "Wymiary";
            // 
            // ThirdToggle
            // 
            this.ThirdToggle.LabelText = "";
            this.ThirdToggle.Location = new System.Drawing.Point(28, 66);
            this.ThirdToggle.Name = "customLabel1";
            this.ThirdToggle.BadgeVisible = true;
            this.ThirdToggle.ShowLabelToolTips = true;
            this.ThirdToggle.Size = new System.Drawing.Size(64, 20);
            this.ThirdToggle.TabIndex = 46;
            this.ThirdToggle.TabStop = false;
            this.ThirdToggle.LabelToolTip = "";
            this.ThirdToggle.LabelUseMnemonic = false;
            // 
            // SecondToggle
            // 
            this.SecondToggle.LabelText = "";
            this.SecondToggle.Location = new System.Drawing.Point(27, 26);
            this.SecondToggle.Name = "customLabel2";
            this.SecondToggle.BadgeVisible = true;
            this.SecondToggle.ShowLabelToolTips = true;
            this.SecondToggle.Size = new System.Drawing.Size(64, 20);
            this.SecondToggle.TabIndex = 45;
            this.SecondToggle.TabStop = false;
            this.SecondToggle.LabelToolTip = "";
            this.SecondToggle.LabelUseMnemonic = false;
            // 
            // _spinControlColSlots
            // 
            this._spinControlColSlots.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinControlColSlots.Location = new System.Drawing.Point(99, 65);
            this._spinControlColSlots.Name = "_spinControlColSlots";
            this._spinControlColSlots.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._spinControlColSlots.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinControlColSlots.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinControlColSlots.Size = new System.Drawing.Size(192, 20);
            this._spinControlColSlots.TabIndex = 44;
            // 
            // _spinControlRowSlots
            // 
            this._spinControlRowSlots.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinControlRowSlots.Location = new System.Drawing.Point(99, 25);
            this._spinControlRowSlots.Name = "_spinControlRowSlots";
            this._spinControlRowSlots.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._spinControlRowSlots.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._spinControlRowSlots.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._spinControlRowSlots.Size = new System.Drawing.Size(192, 20);
            this._spinControlRowSlots.TabIndex = 43;
            // 
            // RackEditForm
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
            this.ClientSize = new System.Drawing.Size(766, 708);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(800, 3000);
            this.MinimumSize = new System.Drawing.Size(800, 770);
            this.Name = "RackDialog";
            this.Text = "Regał ";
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
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._spinControlColSlots.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._spinControlRowSlots.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
