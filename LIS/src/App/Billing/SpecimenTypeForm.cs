/*
 * A DevExpress WinForms grid-and-editor form that lists specimen types and edits one at a time.
 * The constructor builds the designer layout, obtains a SpecimenTypeService from the global
 * provider, then registers callbacks with LoadGrid. All entities are fetched once and projected
 * into SpecimenTypeDTO rows whose status text comes from the Active flag. Selecting a row fills
 * the text boxes and the comment button, SaveData writes them back, and the validation callback
 * sets errors or warnings. The comment button reloads comments from the service before its save
 * and persists them afterwards, always keyed by SelectedId.
 */
#region

using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;

#endregion

namespace App.Billing
{
    [Area(typeof(LocaleEntry25))]
    internal class SpecimenTypeForm : GridForm
    {
        /// <summary>
        /// Created in the constructor and disposed with the form; used by the initial load and by
        /// both comment handlers.
        /// </summary>
        private readonly SpecimenTypeService _specimenTypeService;
        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit txtCode;
        private AdvancedTextEdit txtName;
        private LabeledStatusBox lblCode;
        private LabelControl lblName;
        private LabeledStatusBox lblStatus;
        private MemoEdit txtDescription;
        private CommentButton btnComments;

        public SpecimenTypeForm()
        {
            // Must run before InitializeFields, which binds and subscribes to the controls created
            // here.
            InitializeComponent();

            _specimenTypeService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<SpecimenTypeService>();

            // Runs after the service is assigned, because it queries the service immediately.
            InitializeFields();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form owns the service it created, so it disposes it here alongside the
                // designer components.
                _specimenTypeService.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblStatus = new LabeledStatusBox();
            lblCode = new LabeledStatusBox();
            lblName = new LabelControl();
            txtCode = new AdvancedTextEdit();
            txtName = new AdvancedTextEdit();
            btnComments = new CommentButton();
            txtDescription = new MemoEdit();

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
            ((System.ComponentModel.ISupportInitialize)txtCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDescription.Properties).BeginInit();
            SuspendLayout();
            // 
            // topPanel
            // 
            topPanel.Controls.Add(txtDescription);
            topPanel.Controls.Add(btnComments);
            topPanel.Controls.Add(txtName);
            topPanel.Controls.Add(txtCode);
            topPanel.Controls.Add(lblName);
            topPanel.Controls.Add(lblCode);
            topPanel.Controls.Add(lblStatus);
            topPanel.Size = new System.Drawing.Size(816, 275);
            topPanel.Controls.SetChildIndex(lblStatus, 0);
            topPanel.Controls.SetChildIndex(lblCode, 0);
            topPanel.Controls.SetChildIndex(lblName, 0);
            topPanel.Controls.SetChildIndex(txtCode, 0);
            topPanel.Controls.SetChildIndex(txtName, 0);
            topPanel.Controls.SetChildIndex(btnComments, 0);
            topPanel.Controls.SetChildIndex(rightPanel, 0);
            topPanel.Controls.SetChildIndex(txtDescription, 0);
            // 
            // gridPanel
            // 
            gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            gridPanel.Appearance.Options.UseBackColor = true;
            gridPanel.Appearance.Options.UseBorderColor = true;
            gridPanel.Location = new System.Drawing.Point(0, 279);
            gridPanel.Size = new System.Drawing.Size(816, 356);
            // 
            // rightPanel
            // 
            rightPanel.Location = new System.Drawing.Point(737, 0);
            rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            statusPanel.Size = new System.Drawing.Size(79, 104);
            // 
            // commandBar
            // 
            commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            reportGrid.AutoSizeColumns = true;
            reportGrid.Size = new System.Drawing.Size(816, 352);
            reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new System.Drawing.Size(816, 4);
            // 
            // lblStatus
            // 
            lblStatus.Appearance.FontSizeDelta = 1;
            lblStatus.Appearance.Options.UseFont = true;
            lblStatus.LabelText = ResourceStrings.GetString2(160893);
            lblStatus.Location = new System.Drawing.Point(15, 15);
            lblStatus.Name = "lblStatus";
            lblStatus.BadgeVisible = true;
            lblStatus.Size = new System.Drawing.Size(52, 26);
            lblStatus.TabIndex = 25;
            lblStatus.TabStop = false;
            // 
            // lblCode
            // 
            lblCode.Appearance.FontSizeDelta = 1;
            lblCode.Appearance.Options.UseFont = true;
            lblCode.LabelText = ResourceStrings.GetString2(183512);
            lblCode.Location = new System.Drawing.Point(15, 44);
            lblCode.Name = "lblCode";
            lblCode.BadgeVisible = true;
            lblCode.Size = new System.Drawing.Size(107, 26);
            lblCode.TabIndex = 26;
            lblCode.TabStop = false;
            // 
            // lblName
            // 
            lblName.Appearance.FontSizeDelta = 1;
            lblName.Appearance.Options.UseFont = true;
            lblName.Location = new System.Drawing.Point(15, 73);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(60, 14);
            lblName.TabIndex = 27;
            lblName.Text = "Z borcode";
            // 
            // txtCode
            // 
            txtCode.Format = TextFormat.Text;
            txtCode.Location = new System.Drawing.Point(127, 12);
            txtCode.Name = "txtCode";
            txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            txtCode.Size = new System.Drawing.Size(448, 20);
            txtCode.TabIndex = 0;
            // 
            // txtName
            // 
            txtName.Format = TextFormat.Text;
            txtName.Location = new System.Drawing.Point(127, 40);
            txtName.Name = "txtName";
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtName.Size = new System.Drawing.Size(448, 20);
            txtName.TabIndex = 1;
            // 
            // btnComments
            // 
            btnComments.ButtonText = "Comments";
            btnComments.Enabled = false;
            btnComments.Location = new System.Drawing.Point(607, 11);
            btnComments.Name = "btnComments";
            btnComments.Size = new System.Drawing.Size(118, 23);
            btnComments.TabIndex = 9;
            // 
            // txtDescription
            // 
            txtDescription.Location = new System.Drawing.Point(127, 69);
            txtDescription.Name = "txtDescription";
            txtDescription.Size = new System.Drawing.Size(448, 81);
            txtDescription.TabIndex = 28;
            // 
            // SpecimenTypeForm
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
            ClientSize = new System.Drawing.Size(816, 635);
            MaximumSize = new System.Drawing.Size(850, 3000);
            MinimumSize = new System.Drawing.Size(850, 697);
            Name = "SpecimenTypeEditForm";
            Text = "Zapis bordodu";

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
            ((System.ComponentModel.ISupportInitialize)txtCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDescription.Properties).EndInit();
            ResumeLayout(false);
        }

        private void InitializeFields()
        {
            // Projection handed to BindRows; for example an entity with Active = false gets
            // StatusFormatted = Resources.NotActive.
            Func<IQueryable<SpecimenType>, IQueryable<SpecimenTypeDTO>> listFunctionDto = entities => entities
                .Select(x => new SpecimenTypeDTO
                {
                    Id = x.Id,
                    Code = x.Code,
                    Name = x.Name,
                    Active = x.Active,
                    StatusFormatted = (x.Active ? Resources.Active : Resources.NotActive)
                });

            // Blocks the calling thread until every entity is fetched; this single result is what
            // BindRows receives.
            var specimenTypes = Task.Run(() => _specimenTypeService.GetAllEntities()).Result;

            // Registers the editor callbacks: LoadDataChange fills the controls, SaveData copies
            // them back, FillPanelControlClose clears them, and the validating method checks them.
            LoadGrid<SpecimenType, SpecimenTypeDTO>(
                entities => entities,
                editor => editor
                    .AddHeaderControls(txtCode)
                    .AddToolbarControls(btnComments)
                    .OnDtoLoaded(LoadDataChange)
                    .AddRowAction(SaveData)
                    .AddEventHandler(FillPanelControlClose, true)
                    .OnResultLoaded(SpecimenTypeEditForm_FormValidating)
                    .BindControl(x => x.Code, txtCode, "", false, "", false, false)
                    .BindValue(x => x.Code, txtCode, edit => edit.Text)
                    .BindValue(x => x.Name, txtName, edit => edit.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(specimenTypes, listFunctionDto, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(
                            inf => inf.Code,
                            cfg => cfg.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            inf => inf.Name,
                            cfg => cfg.WithCaption(ResourceStrings.GetString2(183512)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(
                            inf => inf.StatusFormatted,
                            cfg => cfg.WithCaption(ResourceStrings.GetString2(13842)),
                            null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // The comment button's adorner is shown only while this form is the active window.
            Activated += ShowButtons;
            Deactivate += HideButtons;

            // Before the button's save, comments are refetched for the selected row; after it, the
            // selection is written back through SetComments.
            btnComments.BeforeSave += LoadComments;

            btnComments.WithTypeComment(TypeComment.Comment);
            btnComments.AfterSave += SaveComments;
        }

        private void LoadDataChange(
            SpecimenType editingEntity)
        {
            // Copies the selected entity into the editors and loads its comments into the button.
            txtCode.Text = editingEntity.Code;
            txtName.Text = editingEntity.Name;
            txtDescription.Text = editingEntity.Description;

            btnComments.AddComment(editingEntity.Comments);
            btnComments.RefreshBadge();
        }

        private void SaveData(
            SpecimenType editingEntity, bool isNew)
        {
            // Writes the editor text back to the entity; code and name arrive upper-cased because
            // both editors use CharacterCasing.Upper.
            editingEntity.Code = txtCode.Text;
            editingEntity.Name = txtName.Text;
            editingEntity.Description = txtDescription.Text;
        }

        private void FillPanelControlClose(
            object sender, EventArgs e)
        {
            // Empties every editor and the comment list.
            txtCode.Clear();
            txtName.Clear();
            txtDescription.Text = string.Empty;
            btnComments.ClearComments();
        }

        private void SpecimenTypeEditForm_FormValidating(
            ValidationState e)
        {
            // A null or empty code or name is a blocking error at the Submitted stage. An empty
            // description only raises a warning at the Approved stage. Example: code "", name "A",
            // description "" sets both HasErrors and HasWarnings.
            if (string.IsNullOrEmpty(txtCode.Text))
            {
                SetFieldError(
                    txtCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrEmpty(txtName.Text))
            {
                SetFieldError(
                    txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrEmpty(txtDescription.Text))
            {
                SetFieldError(
                    txtDescription, ReviewStage.Approved, string.Format(Resources.EmptyFieldsWarning), ErrorIconAlignment.MiddleRight);
                e.HasWarnings = true;
            }
        }

        private void SaveComments(
            object sender, EventArgs e)
        {
            // With no selected row nothing is saved and no splash appears.
            if (!SelectedId.HasValue)
            {
                return;
            }

            // The splash is closed after SetComments returns, also when the service throws.
            SplashHelper.ShowSplashForm(
                this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true,
                ParentFormState.Unlocked);

            try
            {
                _specimenTypeService.SetComments(SelectedId.Value, btnComments.GetSelectionKey());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        private void LoadComments(
            object sender, EventArgs e)
        {
            // With no selected row the button keeps its current comments.
            if (!SelectedId.HasValue)
            {
                return;
            }

            // Clearing first ensures the badge counts only the comments just returned by the
            // service.
            btnComments.ClearComments();
            btnComments.AddComment(_specimenTypeService.GetComments(SelectedId.Value));

            btnComments.RefreshBadge();
        }

        private void ShowButtons(
            object sender, EventArgs e)
        {
            // Paired with HideButtons on Deactivate.
            btnComments.SetAdornerVisible(true);
        }

        private void HideButtons(
            object sender, EventArgs e)
        {
            btnComments.SetAdornerVisible(false);
        }
    }
}
