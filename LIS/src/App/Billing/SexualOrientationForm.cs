/*
 * Builds an edit form for sexual orientation records that pairs a Code and a Name text editor with
 * a grid of existing entries. The constructor lays out the controls first, then hands the entity
 * editor a set of callbacks. Those callbacks copy a saved model into the editors and read the
 * trimmed editor text back into the data object. They also clear both editors on validating and
 * flag blank fields as errors. The grid shows Code, Name and a formatted status, and allows
 * selecting several rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    [Area(typeof(LocaleEntry17))]
    internal class SexualOrientationForm : EntityEditForm
    {
        /// <summary>
        /// Container that Dispose releases when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabeledStatusBox CodeLabel;
        private LabeledStatusBox NameLabel;
        private MaskedTextEditor NameTextEdit;
        private MaskedTextEditor CodeTextEdit;

        /// <summary>
        /// InitializeComponent must run first, because the custom setup captures CodeTextEdit and
        /// NameTextEdit, which are null until that method creates them.
        /// </summary>
        public SexualOrientationForm()
        {
            InitializeComponent();
            InitializeCustomComponent();
        }

        private void InitializeCustomComponent()
        {
            this.LoadEntities<SexualOrientationDTO, SexualOrientationModel, SexualOrientationViewModel>(
                (editor) =>
                {
                    editor
                        .AddSearchControls(new Control[] {
                            CodeTextEdit
                        })
                        // Setter
                        .AddSaved((sexualOrientationModel) =>
                        {
                            // Fills both editors from the saved model so the form shows what was
                            // stored.
                            this.CodeTextEdit.Text = sexualOrientationModel.Code;

                            this.NameTextEdit.Text = sexualOrientationModel.Name;
                        })
                        // Getter
                        .AddValueChanged((data, canBeSet) =>
                        {
                            // Trimming means an entry of "  A1 " is stored as "A1".
                            data.Code = this.CodeTextEdit.Text.Trim();

                            data.Name = this.NameTextEdit.Text.Trim();
                        })
                        .AddValidating((sender, e) =>
                        {
                            this.CodeTextEdit.ClearText();

                            this.NameTextEdit.ClearText();
                        }, true)
                        // Validation Event
                        .AddLoaded((validationState) =>
                        {
                            // Because the text is trimmed first, whitespace-only input such as "
                            // " counts as empty and is flagged. Each field is checked on its own,
                            // so both can be marked in one pass. HasErrors is only ever set to
                            // true here, never cleared.
                            if (string.IsNullOrEmpty(this.CodeTextEdit.Text?.Trim()))
                            {
                                SetFieldError(this.CodeTextEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);

                                validationState.HasErrors = true;
                            }

                            if (string.IsNullOrEmpty(this.NameTextEdit.Text?.Trim()))
                            {
                                SetFieldError(this.NameTextEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);

                                validationState.HasErrors = true;
                            }
                        })
                        .BindControl(cts => cts.Code, this.CodeTextEdit, control => control.Text, null)
                        .BindControl(nts => nts.Name, this.NameTextEdit, control => control.Text, null)
                        .AddGridLoaded((grid) =>
                        {
                            // Adds the Code, Name and status columns, in that order.
                            grid
                                .WithMultiSelect(true)
                                .AddColumn(vm => vm.Code, null, null, null, null, false, Priority2.None, null, false)
                                .AddColumn(vm => vm.Name, null, null, null, null, false, Priority2.None, null, false)
                                .AddColumn(vm => vm.StatusFormatted, (column) => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
                        });
                },
                null, false, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, but the base class is
            // always called.
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of every panel is suspended while the controls are sized and placed, then resumed
        /// at the end, so the form lays out once rather than after each change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenderIdentityEditForm));
            this.NameLabel = new LabeledStatusBox();
            this.CodeLabel = new LabeledStatusBox();
            this.NameTextEdit = new MaskedTextEditor();
            this.CodeTextEdit = new MaskedTextEditor();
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
            this.topPanel.Controls.Add(this.CodeTextEdit);
            this.topPanel.Controls.Add(this.NameTextEdit);
            this.topPanel.Controls.Add(this.CodeLabel);
            this.topPanel.Controls.Add(this.NameLabel);
            this.topPanel.Size = new System.Drawing.Size(667, 275);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.CodeLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NameTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.CodeTextEdit, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(667, 239);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(578, 0);
            this.rightPanel.Size = new System.Drawing.Size(89, 275);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 171);
            this.statusPanel.Size = new System.Drawing.Size(89, 104);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(667, 235);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(667, 4);
            // 
            // NameLabel
            // 
            this.NameLabel.LabelText = ResourceStrings.GetString2(187014);
            this.NameLabel.Location = new System.Drawing.Point(12, 60);
            this.NameLabel.Name = ResourceStrings.GetString2(183044);
            this.NameLabel.BadgeVisible = true;
            this.NameLabel.ShowLabelToolTips = true;
            this.NameLabel.Size = new System.Drawing.Size(52, 20);
            this.NameLabel.TabIndex = 25;
            this.NameLabel.TabStop = false;
            this.NameLabel.LabelToolTip = "";
            this.NameLabel.LabelUseMnemonic = false;
            // 
            // CodeLabel
            // 
            this.CodeLabel.LabelText = ResourceStrings.GetString2(186982);
            this.CodeLabel.Location = new System.Drawing.Point(12, 20);
            this.CodeLabel.Name = ResourceStrings.GetString2(186995);
            this.CodeLabel.BadgeVisible = true;
            this.CodeLabel.ShowLabelToolTips = true;
            this.CodeLabel.Size = new System.Drawing.Size(52, 20);
            this.CodeLabel.TabIndex = 26;
            this.CodeLabel.TabStop = false;
            this.CodeLabel.LabelToolTip = "";
            this.CodeLabel.LabelUseMnemonic = false;
            // 
            // NameTextEdit
            // 
            this.NameTextEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.NameTextEdit.EditMask = "";
            this.NameTextEdit.MaskKind = MaskType.None;
            this.NameTextEdit.Location = new System.Drawing.Point(92, 60);
            this.NameTextEdit.Name = ResourceStrings.GetString2(163924);
            this.NameTextEdit.ShowPlaceHolderChars = true;
            this.NameTextEdit.Size = new System.Drawing.Size(420, 20);
            this.NameTextEdit.TabIndex = 1;
            // 
            // CodeTextEdit
            // 
            this.CodeTextEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.CodeTextEdit.EditMask = "";
            this.CodeTextEdit.MaskKind = MaskType.None;
            this.CodeTextEdit.Location = new System.Drawing.Point(92, 20);
            this.CodeTextEdit.Name = ResourceStrings.GetString2(183360);
            this.CodeTextEdit.ShowPlaceHolderChars = true;
            this.CodeTextEdit.Size = new System.Drawing.Size(420, 20);
            this.CodeTextEdit.TabIndex = 0;
            // 
            // SexualOrientationForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(667, 518);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.GetString2(318624))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(701, 3000);
            this.MinimumSize = new System.Drawing.Size(701, 580);
            this.Name = ResourceStrings.GetString2(318701);
            this.Text = ResourceStrings.GetString2(318744);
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
    }
}
