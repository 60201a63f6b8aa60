/*
 * Edits specimen storage locations. The constructor builds the controls, then passes
 * ConfigureEditor to LoadEntities, which hands it an editor to register callbacks on. Those
 * callbacks copy a SpecimenLocationDTO's code, name and description into three editors, copy the
 * trimmed text back into the DTO, clear the editors, flag an empty code or name, bind each editor
 * to its DTO property and define four grid columns. ConfigureEditor reads the editor fields
 * directly, so InitializeComponent has to run before LoadEntities.
 */
using MIVITIX.Core.DataTransferObjects.SpecimenStorage;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry12))]
    internal class SpecimenLocationForm : EntityEditForm
    {
        private IContainer components;
        /// <summary>
        /// Sits beside txtDescription (both at y 103) and, unlike the other two labels, has its
        /// badge turned off.
        /// </summary>
        private LabeledStatusBox FirstToggle;
        private MaskedTextEditor NameEdit;
        private MaskedTextEditor txtName;
        /// <summary>
        /// Placed by position: lsbName shares y 22 with NameEdit, and lsbCode shares y 62 with
        /// txtName.
        /// </summary>
        private LabeledStatusBox lsbName;
        private LabeledStatusBox lsbCode;
        private CommentEditor txtDescription;

        public SpecimenLocationForm()
        {
            InitializeComponent();

            // The same type is passed twice as the second and third type arguments;
            // ConfigureEditor must accept an EntityEditor2 with exactly these three types.
            this.LoadEntities<SpecimenLocationDTO, SpecimenLocationForm2, SpecimenLocationForm2>(ConfigureEditor, null, false, true);
        }

        /// <summary>
        /// Registered through AddValidating in ConfigureEditor; it ignores sender and e and empties
        /// all three editors.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            // Clears the code editor; the description is reset through DocumentText rather than
            // ClearText because it is a CommentEditor.
            this.NameEdit.ClearText();
            this.txtName.ClearText();
            this.txtDescription.DocumentText = string.Empty;
        }

        /// <summary>
        /// Disposes the components container only when it is non-null, then always calls the base
        /// so the inherited panels and error providers are released as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each inherited panel gets BeginInit and SuspendLayout first and EndInit and ResumeLayout
        /// last, so layout runs once after every setting. Each SetChildIndex(x, 0) call moves x to
        /// the front, so the last call wins: txtDescription ends frontmost, then rightPanel,
        /// FirstToggle and NameEdit. Equal minimum and maximum widths of 834 fix the form's width,
        /// while its height can range from 512 to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecimenLocationForm));
            this.NameEdit = new MaskedTextEditor();
            this.txtName = new MaskedTextEditor();
            this.lsbName = new LabeledStatusBox();
            this.lsbCode = new LabeledStatusBox();
            this.FirstToggle = new LabeledStatusBox();
            this.txtDescription = new CommentEditor();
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
            this.topPanel.Controls.Add(this.txtDescription);
            this.topPanel.Controls.Add(this.FirstToggle);
            this.topPanel.Controls.Add(this.NameEdit);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.lsbName);
            this.topPanel.Controls.Add(this.lsbCode);
            this.topPanel.Size = new System.Drawing.Size(800, 256);
            this.topPanel.Controls.SetChildIndex(this.lsbCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lsbName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this.NameEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.FirstToggle, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.txtDescription, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Size = new System.Drawing.Size(800, 190);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(721, 0);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new System.Drawing.Size(800, 186);
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(800, 4);
            // 
            // NameEdit
            // 
            this.NameEdit.DisabledForeColor = System.Drawing.Color.Empty;
            this.NameEdit.EditMask = "";
            this.NameEdit.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.NameEdit.Location = new System.Drawing.Point(92, 22);
            this.NameEdit.Name = ((string)(resources.GetObject("txtCode.Name")));
            this.NameEdit.ShowPlaceHolderChars = true;
            this.NameEdit.Size = new System.Drawing.Size(420, 20);
            this.NameEdit.TabIndex = 27;
            // 
            // txtName
            // 
            this.txtName.DisabledForeColor = System.Drawing.Color.Empty;
            this.txtName.EditMask = "";
            this.txtName.MaskKind = DevExpress.XtraEditors.Mask.MaskType.None;
            this.txtName.Location = new System.Drawing.Point(92, 62);
            this.txtName.Name = ((string)(resources.GetObject("txtName.Name")));
            this.txtName.ShowPlaceHolderChars = true;
            this.txtName.Size = new System.Drawing.Size(420, 20);
            this.txtName.TabIndex = 28;
            // 
            // lsbName
            // 
            this.lsbName.LabelText = ((string)(resources.GetObject("lsbName.CaptionID")));
            this.lsbName.Location = new System.Drawing.Point(12, 22);
            this.lsbName.Name = ((string)(resources.GetObject("lsbName.Name")));
            this.lsbName.BadgeVisible = true;
            this.lsbName.ShowLabelToolTips = true;
            this.lsbName.Size = new System.Drawing.Size(52, 20);
            this.lsbName.TabIndex = 30;
            this.lsbName.TabStop = false;
            this.lsbName.LabelToolTip = "";
            this.lsbName.LabelUseMnemonic = false;
            // 
            // lsbCode
            // 
            this.lsbCode.LabelText = ((string)(resources.GetObject("lsbCode.CaptionID")));
            this.lsbCode.Location = new System.Drawing.Point(12, 62);
            this.lsbCode.Name = ((string)(resources.GetObject("lsbCode.Name")));
            this.lsbCode.BadgeVisible = true;
            this.lsbCode.ShowLabelToolTips = true;
            this.lsbCode.Size = new System.Drawing.Size(52, 20);
            this.lsbCode.TabIndex = 29;
            this.lsbCode.TabStop = false;
            this.lsbCode.LabelToolTip = "";
            this.lsbCode.LabelUseMnemonic = false;
            // 
            // FirstToggle
            // 
            this.FirstToggle.LabelText = ((string)(resources.GetObject("FirstToggle.CaptionID")));
            this.FirstToggle.Location = new System.Drawing.Point(12, 103);
            this.FirstToggle.Name = ((string)(resources.GetObject("FirstToggle.Name")));
            this.FirstToggle.BadgeVisible = false;
            this.FirstToggle.ShowLabelToolTips = true;
            this.FirstToggle.Size = new System.Drawing.Size(76, 20);
            this.FirstToggle.TabIndex = 31;
            this.FirstToggle.TabStop = false;
            this.FirstToggle.LabelToolTip = "";
            this.FirstToggle.LabelUseMnemonic = false;
            // 
            // txtDescription
            // 
            this.txtDescription.ToolbarsVisible = false;
            this.txtDescription.HtmlContent = "";
            this.txtDescription.Location = new System.Drawing.Point(92, 103);
            this.txtDescription.Name = ((string)(resources.GetObject("txtDescription.Name")));
            this.txtDescription.QuickCustomizationAllowed = false;
            this.txtDescription.Size = new System.Drawing.Size(504, 138);
            this.txtDescription.TabIndex = 32;
            // 
            // SpecimenLocationForm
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
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(834, 3000);
            this.MinimumSize = new System.Drawing.Size(834, 512);
            this.Name = "AddOrUpdateOrganism";
            this.Text = "AddUpdateSpecimenLocation";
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

        /// <summary>
        /// Wires search, load-to-controls, controls-to-DTO, validation, bindings and grid columns
        /// for one location.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<SpecimenLocationDTO, SpecimenLocationForm2, SpecimenLocationForm2> editor)
        {
            // Each registration returns the editor, so the calls chain, and NameEdit is the only
            // control used for searching.
            editor
                .AddSearchControls(new Control[] { NameEdit })
                .AddSaved((inputWrapper) =>
                {
                    // The code goes back into NameEdit, which is also the only search control, so
                    // that editor holds the code despite its name.
                    NameEdit.Text = inputWrapper.Code;
                    txtName.Text = inputWrapper.Name;
                    txtDescription.DocumentText = inputWrapper.Description;
                })
                .AddValueChanged((dtoToSetValuesFrom, shouldValidate) =>
                {
                    // Values are trimmed before being copied into the DTO, so surrounding spaces
                    // typed in the editors never reach the stored code, name or description.
                    dtoToSetValuesFrom.Code = NameEdit.Text.Trim();
                    dtoToSetValuesFrom.Name = txtName.Text.Trim();
                    dtoToSetValuesFrom.Description = txtDescription.DocumentText.Trim();
                })
                .AddValidating(ResetForm, true)
                .AddLoaded(validationResult =>
                {
                    var aux = NameEdit.Text;
                    if (string.IsNullOrEmpty(aux?.Trim()))
                    {
                        // An empty or whitespace-only code marks the field and fails the whole
                        // result; the check trims first, so "  " counts as missing.
                        SetFieldError(NameEdit, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                        validationResult.HasErrors = true;
                    }

                    if (string.IsNullOrEmpty(txtName.Text?.Trim()))
                    {
                        // Name gets the same check as code, independently, so both fields can show
                        // an error icon at once.
                        SetFieldError(txtName, ReviewStage.Submitted, null, ErrorIconAlignment.MiddleRight);
                        validationResult.HasErrors = true;
                    }
                })
                .BindControl<string, MaskedTextEditor>(cpdto => cpdto.Code, NameEdit, textEdit => textEdit.Text, null)
                .BindControl<string, MaskedTextEditor>(cpdto => cpdto.Name, txtName, textEdit => textEdit.Text, null)
                .BindControl<string, CommentEditor>(cpdto => cpdto.Description, txtDescription, commentEditor => commentEditor.DocumentText, null)
                .AddGridLoaded(gridController => gridController
                    .WithMultiSelect(true)
                    .AddColumn<string>(row => row.Code, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(row => row.Name, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(row => row.Description, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumn<string>(row => row.StatusFormatted, column =>
                    {
                        // Only this column sets a caption; the other three pass null for every
                        // option.
                        column.WithCaption("Status");
                    }, null, null, null, false, Priority2.None, null, false));
        }
    }
}
