/*
 * Edits adjustment group code records through a form with a code box and a name box above a grid
 * that lists each record's code, name and formatted status. The constructor lays out the controls
 * and then hands the form's helper methods to a generic entity editor as callbacks, so the editor
 * decides when they run. The code box also serves as the search control.
 */
using System;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    [AreaAttribute(typeof(LocaleEntry17))]
    internal class AdjustmentGroupCodeForm : EntityEditForm
    {
        private System.ComponentModel.IContainer components;
        private LabeledStatusBox lab_name;
        private LabeledStatusBox lab_code;
        private MaskedTextEditor txt_name;
        private MaskedTextEditor txt_code;

        public AdjustmentGroupCodeForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because ConfigureEditor binds the text boxes
            // that InitializeComponent creates.
            InitializeEditor();
        }

        private void InitializeEditor()
        {
            this.LoadEntities<AdjustmentGroupCodeDTO, AdjustmentGroupCodeDetails, CodeNameItem>(ConfigureEditor, null, false, true);
        }

        private void FillControls(AdjustmentGroupCodeDetails details)
        {
            this.txt_code.Text = details.Code;
            this.txt_name.Text = details.Name;
        }

        private void ReadControls(AdjustmentGroupCodeDetails details, bool isNew)
        {
            // Trimming stores " A1 " as "A1", so surrounding spaces never reach the record.
            details.Code = this.txt_code.Text.Trim();
            details.Name = this.txt_name.Text.Trim();
        }

        private void ValidateControls(ValidationState state)
        {
            // A field holding only spaces counts as empty, so "   " is flagged, and a null Text is
            // treated the same way.
            if (string.IsNullOrEmpty(this.txt_code.Text?.Trim()))
            {
                SetFieldError(txt_code, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            // Both checks run even when the first one fails, so both fields can be marked in a
            // single pass.
            if (string.IsNullOrEmpty(this.txt_name.Text?.Trim()))
            {
                SetFieldError(txt_name, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        private void ResetForm(object sender, EventArgs e)
        {
            this.txt_code.ClearText();
            this.txt_name.ClearText();
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, but base.Dispose runs
            // either way.
            if (disposing)
                (this.components as System.IDisposable)?.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager localizablePt = new System.ComponentModel.ComponentResourceManager(typeof(AdjustmentGroupCodeForm));
            this.lab_code = new LabeledStatusBox();
            this.lab_name = new LabeledStatusBox();
            this.txt_name = new MaskedTextEditor();
            this.txt_code = new MaskedTextEditor();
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
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.txt_code);
            this.topPanel.Controls.Add(this.txt_name);
            this.topPanel.Controls.Add(this.lab_name);
            this.topPanel.Controls.Add(this.lab_code);
            this.topPanel.Size = new System.Drawing.Size(667, 275);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.lab_code, 0);
            this.topPanel.Controls.SetChildIndex(this.lab_name, 0);
            this.topPanel.Controls.SetChildIndex(this.txt_name, 0);
            this.topPanel.Controls.SetChildIndex(this.txt_code, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(667, 239);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(578, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 275);
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 104);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(667, 235);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(667, 4);
            // 
            // lab_code
            // 
            this.lab_code.LabelText = ResourceStrings.GetString2(187014);
            this.lab_code.Location = new System.Drawing.Point(12, 60);
            this.lab_code.Name = ResourceStrings.GetString2(183044);
            this.lab_code.BadgeVisible = true;
            this.lab_code.ShowLabelToolTips = true;
            this.lab_code.Size = new System.Drawing.Size(52, 20);
            this.lab_code.TabIndex = 25;
            this.lab_code.TabStop = false;
            this.lab_code.LabelToolTip = "";
            this.lab_code.LabelUseMnemonic = false;
            // 
            // lab_name
            // 
            this.lab_name.LabelText = ResourceStrings.GetString2(186982);
            this.lab_name.Location = new System.Drawing.Point(12, 20);
            this.lab_name.Name = ResourceStrings.GetString2(186995);
            this.lab_name.BadgeVisible = true;
            this.lab_name.ShowLabelToolTips = true;
            this.lab_name.Size = new System.Drawing.Size(52, 20);
            this.lab_name.TabIndex = 26;
            this.lab_name.TabStop = false;
            this.lab_name.LabelToolTip = "";
            this.lab_name.LabelUseMnemonic = false;
            // 
            // txt_name
            // 
            this.txt_name.DisabledForeColor = System.Drawing.Color.Empty;
            this.txt_name.EditMask = "";
            this.txt_name.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txt_name.Location = new System.Drawing.Point(92, 60);
            this.txt_name.Name = ResourceStrings.GetString2(163924);
            this.txt_name.ShowPlaceHolderChars = true;
            this.txt_name.Size = new System.Drawing.Size(420, 20);
            this.txt_name.TabIndex = 1;
            // 
            // txt_code
            // 
            this.txt_code.DisabledForeColor = System.Drawing.Color.Empty;
            this.txt_code.EditMask = "";
            this.txt_code.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txt_code.Location = new System.Drawing.Point(92, 20);
            this.txt_code.Name = ResourceStrings.GetString2(183360);
            this.txt_code.ShowPlaceHolderChars = true;
            this.txt_code.Size = new System.Drawing.Size(420, 20);
            this.txt_code.TabIndex = 0;
            // 
            // AdjustmentGroupCodeForm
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
            this.ClientSize = new System.Drawing.Size(667, 518);
            this.IconOptions.Icon = ((System.Drawing.Icon)(localizablePt.GetObject(ResourceStrings.GetString2(317651))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(701, 3000);
            this.MinimumSize = new System.Drawing.Size(701, 580);
            this.Name = ResourceStrings.GetString2(317732);
            this.Text = ResourceStrings.GetString2(317779);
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
            this.ResumeLayout(false);

        }

        private void ConfigureEditor(EntityEditor2<AdjustmentGroupCodeDTO, AdjustmentGroupCodeDetails, CodeNameItem> editor)
        {
            // Code and Name are bound to their text boxes, and the grid allows several rows to be
            // selected.
            editor
                .AddSearchControls(new Control[] { this.txt_code })
                .AddSaved(FillControls)
                .AddValueChanged(ReadControls)
                .AddValidating(ResetForm, true)
                .AddLoaded(ValidateControls)
                .BindControl<string, MaskedTextEditor>(x => x.Code, this.txt_code, t => t.Text, null)
                .BindControl<string, MaskedTextEditor>(x => x.Name, this.txt_name, t => t.Text, null)
                .AddGridLoaded(grid => grid
                    .WithMultiSelect(true)
                    .AddColumn<string>(x => x.Code, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(x => x.Name, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false));
        }
    }
}
