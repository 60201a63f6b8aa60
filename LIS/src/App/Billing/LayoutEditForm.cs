/*
 * Lets the user edit saved layout records (a name, a description and a byte array of layout data)
 * that belong to one form and the signed-in user. The constructor keeps the form, builds the
 * controls and passes ConfigureBindings to LoadEntities; ConfigureBindings then ties the fill,
 * validate, reset and selection handlers to the editor and sets up the grid. The handlers share
 * the form and layoutData fields. A caller that has layout bytes hands them in through
 * SetLayoutData, which also turns on the close-on-add and close-on-update modes that
 * SelectedLayout relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing
{
    [Area(typeof(ResourceEntry10))]
    internal class LayoutEditForm : EntityEditForm
    {
        private FormEnum form;
        private byte[] layoutData;
        private bool layoutSupplied;
        private CustomLayoutListItem selectedLayout;
        private IContainer components;
        private LabeledStatusBox nameCaption;
        private LabeledStatusBox descriptionCaption;
        private MaskedTextEditor nameEdit;
        private LabelControl userNameLabel;
        private LabeledStatusBox userCaption;
        private MemoEdit descriptionEdit;
        /// <summary>
        /// InitializeComponent must run before ConfigureEditor, because the bindings pass nameEdit
        /// and descriptionEdit, which InitializeComponent creates.
        /// </summary>
        public LayoutEditForm(FormEnum form) : base()
        {
            this.form = form;
            InitializeComponent();
            ConfigureEditor();
            // Replaces the resource placeholder text that InitializeComponent gave this label.
            userNameLabel.Text = UserAuthenticator.CurrentUserFullName;
        }
        private void ConfigureEditor()
        {
            LoadEntities<CustomLayoutDTO, CustomLayoutModel, CustomLayoutListItem>(ConfigureBindings, null, false, true);
        }
        private void UpdateSelectedLayout(CustomLayoutModel model)
        {
            // The selection is only captured in the close-on-add/update mode, so callers that
            // never called SetLayoutData get no SelectedLayout.
            if (CloseOnModalAdd || CloseOnModalUpdate)
            {
                SelectedLayout = new CustomLayoutListItem
                {
                    Id = model.Id,
                    Name = model.Name,
                    Description = model.Description,
                    Active = model.Active
                };
            }
        }
        /// <summary>
        /// Example: after ResetForm has set layoutData to null, the check is true even though
        /// layoutSupplied is still true, so the stored bytes are loaded again.
        /// </summary>
        private void FillControls(CustomLayoutModel model)
        {
            nameEdit.Text = model.Name;
            descriptionEdit.Text = model.Description;
            // The loaded record's form replaces the one given to the constructor, so later saves
            // keep the record's own form.
            form = model.Form;
            // Take the stored layout unless bytes passed in through SetLayoutData are still held,
            // so those are kept and saved instead of the stored ones.
            if (layoutData == null || !layoutSupplied)
            {
                layoutData = model.Layout;
            }
        }
        private void FillModel(CustomLayoutModel model, bool option)
        {
            model.Name = nameEdit.Text.Trim();
            model.Description = descriptionEdit.Text.Trim();
            // The model gets the same array, not a copy.
            model.Layout = layoutData;
            model.Form = form;
            // This throws if no user is signed in, because Value is read from a nullable.
            model.UserId = UserAuthenticator.CurrentUserId.Value;
        }
        /// <summary>
        /// Both checks always run, so both errors can show at once. HasErrors is only ever set to
        /// true here and never cleared.
        /// </summary>
        private void ValidateInput(ValidationState state)
        {
            string text = nameEdit.Text;
            // A name of only spaces trims to empty and counts as missing, matching the trimmed
            // value FillModel stores.
            string trimmedName = (text?.Trim()) ?? "";
            if (string.IsNullOrEmpty(trimmedName))
            {
                SetFieldError(nameEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
            // There is no field for layout bytes, so this error is shown next to the user name
            // label.
            if (layoutData == null)
            {
                SetFieldError(userNameLabel, ReviewStage.Submitted, ResourceStrings.GetString2(170635), ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }
        /// <summary>
        /// layoutSupplied is not cleared here, so after a reset FillControls falls back to the
        /// stored bytes only because layoutData is null.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            descriptionEdit.Text = string.Empty;
            nameEdit.ClearText();
            // Held layout bytes are cleared on reset except under DialogHost.IsLikeSecondary,
            // where bytes supplied by the caller must survive the reset.
            if (!DialogHost.IsLikeSecondary)
                layoutData = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Drops the reference to the layout bytes so the form does not keep them alive
                // after disposal.
                layoutData = null;
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Only UpdateSelectedLayout assigns this, and it is null until a save or delete runs in
        /// the close-on-add/update mode.
        /// </summary>
        internal CustomLayoutListItem SelectedLayout
        {
            get
            {
                return selectedLayout;
            }
            private set
            {
                selectedLayout = value;
            }
        }
        /// <summary>
        /// Passing null leaves layoutData null, so ValidateInput reports the missing layout.
        /// </summary>
        internal void SetLayoutData(byte[] layout)
        {
            layoutData = layout;
            layoutSupplied = true;
            // Setting both flags is what lets UpdateSelectedLayout record the result. Without
            // SetLayoutData, SelectedLayout stays null.
            CloseOnModalAdd = true;
            CloseOnModalUpdate = true;
        }
        /// <summary>
        /// The minimum and maximum sizes are both 818 by 515, so the window cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LayoutEditForm));
            descriptionCaption = new LabeledStatusBox();
            nameCaption = new LabeledStatusBox();
            nameEdit = new MaskedTextEditor();
            descriptionEdit = new MemoEdit();
            userCaption = new LabeledStatusBox();
            userNameLabel = new LabelControl();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            ((ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((ISupportInitialize)toolbarPanel).BeginInit();
            toolbarPanel.SuspendLayout();
            ((ISupportInitialize)statusPanel).BeginInit();
            statusPanel.SuspendLayout();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)descriptionEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(userNameLabel);
            topPanel.Controls.Add(userCaption);
            topPanel.Controls.Add(descriptionEdit);
            topPanel.Controls.Add(nameEdit);
            topPanel.Controls.Add(nameCaption);
            topPanel.Controls.Add(descriptionCaption);
            topPanel.Size = (new Size(784, 269));
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(descriptionCaption, 0);
            topPanel.Controls.SetChildIndex(nameCaption, 0);
            topPanel.Controls.SetChildIndex(nameEdit, 0);
            topPanel.Controls.SetChildIndex(descriptionEdit, 0);
            topPanel.Controls.SetChildIndex(userCaption, 0);
            topPanel.Controls.SetChildIndex(userNameLabel, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = Color.FromArgb(((0xCC)), ((0xCC)), ((0xCC)));
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = (new Point(0, 273));
            gridPanel.Size = (new Size(784, 180));
            // 
            // rightPanel
            // 
            rightPanel.Location = (new Point(695, 0));
            rightPanel.Size = (new Size(89, 269));
            // 
            // toolbarPanel
            // 
            toolbarPanel.Size = (new Size(89, 171));
            // 
            // statusPanel
            // 
            statusPanel.Location = (new Point(0, 171));
            statusPanel.Size = (new Size(89, 98));
            // 
            // toolbar
            // 
            toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            grid.AutoSizeColumns = true;
            grid.Size = (new Size(784, 176));
            grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(((0xCC)), ((0xCC)), ((0xCC)));
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = (new Size(784, 4));
            // 
            // descriptionCaption
            // 
            descriptionCaption.LabelText = ResourceStrings.GetString2(170730);
            descriptionCaption.Location = (new Point(24, 99));
            descriptionCaption.Name = ResourceStrings.GetString2(170757);
            descriptionCaption.BadgeVisible = false;
            descriptionCaption.ShowLabelToolTips = true;
            descriptionCaption.Size = (new Size(74, 20));
            descriptionCaption.TabIndex = 25;
            descriptionCaption.TabStop = false;
            descriptionCaption.LabelToolTip = "";
            descriptionCaption.LabelUseMnemonic = false;
            // 
            // nameCaption
            // 
            nameCaption.LabelText = ResourceStrings.GetString2(170790);
            nameCaption.Location = (new Point(24, 56));
            nameCaption.Name = ResourceStrings.GetString2(170801);
            nameCaption.BadgeVisible = true;
            nameCaption.ShowLabelToolTips = true;
            nameCaption.Size = (new Size(52, 20));
            nameCaption.TabIndex = 26;
            nameCaption.TabStop = false;
            nameCaption.LabelToolTip = "";
            nameCaption.LabelUseMnemonic = false;
            // 
            // nameEdit
            // 
            nameEdit.DisabledForeColor = Color.Empty;
            nameEdit.EditMask = "";
            nameEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            nameEdit.Location = (new Point(104, 56));
            nameEdit.Name = ResourceStrings.GetString2(163924);
            nameEdit.ShowPlaceHolderChars = true;
            nameEdit.Size = (new Size(556, 20));
            nameEdit.TabIndex = 0;
            // 
            // descriptionEdit
            // 
            descriptionEdit.Location = (new Point(104, 98));
            descriptionEdit.Name = ResourceStrings.GetString2(170822);
            descriptionEdit.Size = (new Size(556, 96));
            descriptionEdit.TabIndex = 1;
            // 
            // userCaption
            // 
            userCaption.LabelText = ResourceStrings.GetString2(170851);
            userCaption.Location = (new Point(24, 19));
            userCaption.Name = ResourceStrings.GetString2(158997);
            userCaption.BadgeVisible = false;
            userCaption.ShowLabelToolTips = true;
            userCaption.Size = (new Size(52, 20));
            userCaption.TabIndex = 28;
            userCaption.TabStop = false;
            userCaption.LabelToolTip = "";
            userCaption.LabelUseMnemonic = false;
            // 
            // userNameLabel
            // 
            userNameLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 8.25F, FontStyle.Bold);
            userNameLabel.Appearance.Options.UseFont = true;
            userNameLabel.Location = (new Point(104, 21));
            userNameLabel.Name = ResourceStrings.GetString2(170864);
            userNameLabel.Size = (new Size(75, 13));
            userNameLabel.TabIndex = 29;
            userNameLabel.Text = ResourceStrings.GetString2(160096);
            // 
            // LayoutEditForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            AutoScaleDimensions = (new SizeF(6F, 13F));
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = (new Size(784, 453));
            IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(170885))));
            IconOptions.ShowIcon = false;
            MaximumSize = (new Size(818, 515));
            MinimumSize = (new Size(818, 515));
            Name = ResourceStrings.GetString2(170952);
            Text = ResourceStrings.GetString2(169287);
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            topPanel.PerformLayout();
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ((ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((ISupportInitialize)toolbarPanel).EndInit();
            toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)statusPanel).EndInit();
            statusPanel.ResumeLayout(false);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)descriptionEdit.Properties).EndInit();
            ResumeLayout(false);
        }
        /// <summary>
        /// FillControls, FillModel, ResetForm, UpdateSelectedLayout and ValidateInput are each tied
        /// to the editor hook named by the Add call that wraps them. Name and Description are also
        /// bound straight to the two edit controls.
        /// </summary>
        private void ConfigureBindings(EntityEditor2<CustomLayoutDTO, CustomLayoutModel, CustomLayoutListItem> editor)
        {
            editor.AddSaved(FillControls)
                .AddValueChanged(FillModel)
                .AddValidating(ResetForm, true)
                .AddDeleted(UpdateSelectedLayout)
                .AddSaving(UpdateSelectedLayout)
                .AddLoaded(ValidateInput)
                .BindControl<string, MaskedTextEditor>(model => model.Name, nameEdit, control => control.Text, null)
                .BindControl<string, MemoEdit>(model => model.Description, descriptionEdit, control => control.Text, null)
                .AddGridLoaded(ConfigureGrid);
        }
        /// <summary>
        /// The filter reads the form field through this, not a copy, so a form replaced by
        /// FillControls is the one the expression sees whenever it is evaluated. The grid shows a
        /// name column and a formatted status column.
        /// </summary>
        private void ConfigureGrid(EntityGridController<CustomLayoutDTO, CustomLayoutListItem> gridController)
        {
            gridController.WithMultiSelect(true)
                .SetFilter(new Expression<Func<CustomLayoutDTO, bool>>[]
                {
                    layout => layout.Form == form && layout.UserId == UserAuthenticator.CurrentUserId.Value
                })
                .AddColumn<string>(item => item.Name, null, null, null, null, false, Priority2.None, null, false)
                .AddColumn<string>(item => item.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false);
        }
    }
}
