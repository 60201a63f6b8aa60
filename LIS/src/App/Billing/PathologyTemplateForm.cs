/*
 * Lets the user maintain pathology templates in a grid with a Code and Name editor above it. The
 * constructor fetches all templates from a PathologyService once and binds them as the grid's
 * rows. Selecting a row copies its Code and Name into the text boxes. Saving writes the trimmed
 * box text back into the entity, and validation flags an empty box as a required field. The
 * toolbar button opens a detail dialog for the selected row under a waiting screen.
 */
#region Imported Namespaces

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;

#endregion

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry42))]
    internal class PathologyTemplateForm : GridForm
    {
        #region Properties
        /// <summary>
        /// Created only at run time and disposed with the form, so it stays null when the form is
        /// opened in the designer.
        /// </summary>
        readonly PathologyService _Service;
        private IContainer components;
        private LabeledStatusBox _LabeledStatusBox_Code;
        private AdvancedTextEdit _AdvancedTextEdit_Name;
        private AdvancedTextEdit _AdvancedTextEdit_Code;
        private LabeledStatusBox _LabeledStatusBox_Name;
        private SimpleButton _SimpleButton_Template;
        #endregion

        #region Constructors and Destructor
        public PathologyTemplateForm()
        {
            InitializeComponent();
            // The designer builds the form without the global service configuration, so service
            // creation and grid loading are skipped there.
            if (DesignMode is false)
            {
                _Service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<PathologyService>();
                Configuration();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both calls are null-conditional because in design mode _Service was never
                // assigned.
                components?.Dispose();
                _Service?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void Configuration()
        {
            // Fetched once here and passed to BindRows below, so the grid shows this snapshot
            // rather than a query it reruns itself.
            var templates = _Service.GetAll();

            // The callbacks connect the grid to the editor: OnDtoLoaded fills the boxes,
            // AddRowAction copies them into the entity, the handler clears them, and
            // OnResultLoaded runs validation.
            LoadGrid<PathologyTemplates, PathologyTemplateDTO>(query => query, editor => editor
                .AddHeaderControls(new Control[] { _AdvancedTextEdit_Code })
                .OnDtoLoaded(FillControls)
                .AddRowAction(FillEntity)
                .AddEventHandler(ClearControls, true)
                .OnResultLoaded(OnValidate)
                .BindControl(p => p.Code, _AdvancedTextEdit_Code, "", false, "", false, false)
                .BindValue(p => p.Name, _AdvancedTextEdit_Name, control => control.Text)
                .BindValue(p => p.Code, _AdvancedTextEdit_Code, control => control.Text)
                .AddToolbarControls(new Control[] { _SimpleButton_Template })
                .OnQueryBuilt(grid => grid
                    .BindRows(templates, PathologyService.GridProjection(), GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(p => p.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(200), null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.Name, null, null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(p => p.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, false, Priority2.None, null, false)),
                null, false, true);
        }

        private void FillEntity(PathologyTemplates entity, bool isNew)
        {
            // Trim removes surrounding spaces. The boxes already upper-case typed text, so " ab "
            // is stored as "AB".
            entity.Code = _AdvancedTextEdit_Code.Text.Trim();
            entity.Name = _AdvancedTextEdit_Name.Text.Trim();
        }

        private void FillControls(PathologyTemplateDTO dto)
        {
            _AdvancedTextEdit_Code.Text = dto.Code;
            _AdvancedTextEdit_Name.Text = dto.Name;
        }

        private void ClearControls(object sender, EventArgs e)
        {
            _AdvancedTextEdit_Code.Clear();
            _AdvancedTextEdit_Name.Clear();
        }

        private void OnValidate(ValidationState validationState)
        {
            // Each empty box is checked on its own, so both fields can show an error icon in the
            // same pass.
            if (string.IsNullOrEmpty(_AdvancedTextEdit_Code.Text))
            {
                SetFieldError(_AdvancedTextEdit_Code, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationState.HasErrors = true;
            }

            // A filled Name ends the check here, leaving any Code error set above in place.
            if (!string.IsNullOrEmpty(_AdvancedTextEdit_Name.Text))
                return;

            SetFieldError(_AdvancedTextEdit_Name, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
            validationState.HasErrors = true;
        }

        /// <summary>
        /// Both edit boxes use CharacterCasing.Upper, so Code and Name are always typed in upper
        /// case.
        /// </summary>
        private void InitializeComponent()
        {
            this._LabeledStatusBox_Code = new LabeledStatusBox();
            this._AdvancedTextEdit_Code = new AdvancedTextEdit();
            this._AdvancedTextEdit_Name = new AdvancedTextEdit();
            this._LabeledStatusBox_Name = new LabeledStatusBox();
            this._SimpleButton_Template = new SimpleButton();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((ISupportInitialize)(this._AdvancedTextEdit_Code.Properties)).BeginInit();
            ((ISupportInitialize)(this._AdvancedTextEdit_Name.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._SimpleButton_Template);
            this.topPanel.Controls.Add(this._LabeledStatusBox_Name);
            this.topPanel.Controls.Add(this._AdvancedTextEdit_Name);
            this.topPanel.Controls.Add(this._AdvancedTextEdit_Code);
            this.topPanel.Controls.Add(this._LabeledStatusBox_Code);
            this.topPanel.Size = new Size(792, 271);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._LabeledStatusBox_Code, 0);
            this.topPanel.Controls.SetChildIndex(this._AdvancedTextEdit_Code, 0);
            this.topPanel.Controls.SetChildIndex(this._AdvancedTextEdit_Name, 0);
            this.topPanel.Controls.SetChildIndex(this._LabeledStatusBox_Name, 0);
            this.topPanel.Controls.SetChildIndex(this._SimpleButton_Template, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 275);
            this.gridPanel.Size = new Size(792, 289);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(713, 0);
            this.rightPanel.Size = new Size(79, 271);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.TabIndex = 0;
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 118);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(792, 285);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(792, 4);
            // 
            // _LabeledStatusBox_Code
            // 
            this._LabeledStatusBox_Code.LabelText = ResourceStrings.GetString2(160893);
            this._LabeledStatusBox_Code.Location = new Point(12, 14);
            this._LabeledStatusBox_Code.Name = ResourceStrings.GetString2(183287);
            this._LabeledStatusBox_Code.BadgeVisible = true;
            this._LabeledStatusBox_Code.Size = new Size(48, 17);
            this._LabeledStatusBox_Code.TabIndex = 25;
            this._LabeledStatusBox_Code.TabStop = false;
            // 
            // _AdvancedTextEdit_Code
            // 
            this._AdvancedTextEdit_Code.Format = TextFormat.Text;
            this._AdvancedTextEdit_Code.Location = new Point(80, 11);
            this._AdvancedTextEdit_Code.Name = ResourceStrings.GetString2(183360);
            this._AdvancedTextEdit_Code.Properties.CharacterCasing = CharacterCasing.Upper;
            this._AdvancedTextEdit_Code.Size = new Size(468, 20);
            this._AdvancedTextEdit_Code.TabIndex = 0;
            // 
            // _AdvancedTextEdit_Name
            // 
            this._AdvancedTextEdit_Name.Format = TextFormat.Text;
            this._AdvancedTextEdit_Name.Location = new Point(80, 43);
            this._AdvancedTextEdit_Name.Name = ResourceStrings.GetString2(163924);
            this._AdvancedTextEdit_Name.Properties.CharacterCasing = CharacterCasing.Upper;
            this._AdvancedTextEdit_Name.Size = new Size(468, 20);
            this._AdvancedTextEdit_Name.TabIndex = 1;
            // 
            // _LabeledStatusBox_Name
            // 
            this._LabeledStatusBox_Name.LabelText = ResourceStrings.GetString2(160931);
            this._LabeledStatusBox_Name.Location = new Point(12, 46);
            this._LabeledStatusBox_Name.Name = ResourceStrings.GetString2(158997);
            this._LabeledStatusBox_Name.BadgeVisible = true;
            this._LabeledStatusBox_Name.Size = new Size(48, 17);
            this._LabeledStatusBox_Name.TabIndex = 28;
            this._LabeledStatusBox_Name.TabStop = false;
            // 
            // _SimpleButton_Template
            // 
            this._SimpleButton_Template.Location = new Point(575, 11);
            this._SimpleButton_Template.Name = ResourceStrings.GetString2(246259);
            this._SimpleButton_Template.Size = new Size(114, 23);
            this._SimpleButton_Template.TabIndex = 2;
            this._SimpleButton_Template.Text = ResourceStrings.GetString2(246290);
            this._SimpleButton_Template.Click += new EventHandler(this._SimpleButton_Template_Click);
            // 
            // PathologyTemplateForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(792, 564);
            this.MaximumSize = new Size(0, 0);
            this.Name = ResourceStrings.GetString2(246323);
            this.Text = ResourceStrings.GetString2(16996);
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((ISupportInitialize)(this._AdvancedTextEdit_Code.Properties)).EndInit();
            ((ISupportInitialize)(this._AdvancedTextEdit_Name.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Events
        private async void _SimpleButton_Template_Click(object sender, EventArgs e)
        {
            // With no row selected there is no id to open, so the click does nothing.
            if (!SelectedId.HasValue)
                return;

            // The waiting screen locks this form while the detail dialog is being built.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(397726), false, false, ParentFormState.Locked);

            // The task is stored so the catch can close the waiting screen and rethrow. Without
            // that, a failed create would leave the screen open.
            var createTask = PathologyTemplateForm2.CreateAsync(SelectedId.Value);
            try
            {
                await createTask;
            }
            catch
            {
                SplashHelper.CloseSplash(true);
                throw;
            }
            // Awaiting the finished task again just returns its dialog without running CreateAsync
            // a second time, and using disposes the dialog after it closes.
            using (var frm = await createTask)
            {
                // The waiting screen is closed only after the detail dialog has been created and
                // before it is shown modally, so the dialog never opens behind it. If CreateAsync
                // throws, the catch above closes it and rethrows.
                SplashHelper.CloseSplash(true);
                // Opened modally with this form as owner, so the handler resumes only after the
                // dialog is dismissed.
                WinFormsHelpers.ShowDialogTracked(frm, this);
            }
        }
        #endregion
    }
}
