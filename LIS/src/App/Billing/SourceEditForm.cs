/*
 * Edits microbiology source records (code, name, short name, abbreviation) in a grid form, with
 * comments kept through a separate button. The constructor builds the controls and, outside the
 * designer, obtains a SourceService and calls SetupForm. SetupForm fetches all sources once and
 * passes them to LoadGrid along with field bindings, column settings and callbacks for loading,
 * writing back, clearing and validating a record. Comments do not go through the grid bindings:
 * the CommentButton's BeforeSave and AfterSave events read and write them through the same
 * service, keyed by SelectedId.
 */
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Services.Sources;
using MIVITIX.LIS.Environment;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects;
using LIS.Express.Controls.ButtonComments;
using MIVITIX.Core.BusinessLogic.Services;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;


namespace App.Billing
{
    [Area(typeof(ResourceEntry65))]
    internal class SourceEditForm : GridForm
    {

        #region fields

        /// <summary>
        /// Stays null in design mode. It is shared by SetupForm, the comment handlers and Dispose.
        /// </summary>
        private readonly SourceService microbiologySourceService;

        #endregion

        #region contructor
        public SourceEditForm() : base()
        {
            // Must run before SetupForm, because SetupForm and the handlers it wires use the
            // editors and comment button created here.
            InitializeComponent();

            // Outside the designer only: the service lookup and grid setup need the running
            // application's global configuration.
            if (!DesignMode)
            {
                // The service comes from the global provider service rather than being constructed
                // directly.
                this.microbiologySourceService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<SourceService>();
                this.SetupForm();
            }
           
        }

        #endregion

        #region event
        private void SetupForm()
        {
            // This projection is handed to BindRows below together with the prefetched rows.
            var projection = DAOSource.Projection();
            // Blocks the UI thread until every source is fetched, so the grid's rows are fixed for
            // the life of the form; records added elsewhere appear only after reopening it.
            var dataSource = System.Threading.Tasks.Task.Run(() => this.microbiologySourceService.GetAllEntities()).Result;

            // The Code editor is registered twice, once through BindControl and once through
            // BindValue. The four BindValue calls read each editor's Text into the matching DTO
            // property. The grid shows four columns: Code is auto-sized to its displayed cells,
            // and the other three get Spanish captions; ShortName appears under "Abreviatura",
            // while Abbreviation has no column.
            this.LoadGrid<Source, SourceDTO>(
                query => query,
                editor => editor
                    .AddHeaderControls(new Control[] { this.CODEAdvancedTextEdit })
                    .AddToolbarControls(new Control[] { this.CCMENTButtonComments })
                    .OnDtoLoaded(UpdateFormToEntity)
                    .AddRowAction(UpdateEntityToForm)
                    .AddEventHandler(ClearForm, true)
                    .OnResultLoaded(ValidationForm)
                    .BindControl(o => o.Code, this.CODEAdvancedTextEdit, "", false, "", false, false)
                    .BindValue(o => o.Code, this.CODEAdvancedTextEdit, e => e.Text)
                    .BindValue(o => o.Name, this.NAMEAdvancedTextEdit, e => e.Text)
                    .BindValue(o => o.ShortName, this.SHORTNAMEAdvancedTextEdit, e => e.Text)
                    .BindValue(o => o.Abbreviation, this.ABBREVIATIONAdvancedTextEdit, e => e.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(dataSource, projection, LIS.Express.Core.GridEntity2.Enum.GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(o => o.Code, c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(o => o.Name, c => c.WithCaption("Nombre"), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(o => o.ShortName, c => c.WithCaption("Abreviatura"), null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(o => o.StatusFormatted, c => c.WithCaption("Estado"), null, null, null, false, Priority2.None, null, false)),
                null,
                false,
                true);

            // These are wired only after LoadGrid returns, so the adorner toggling starts once the
            // grid is configured.
            Activated += ShowButtons;
            Deactivate += HideButtons;

            // The comment type is set before the save handlers are attached, so any save already
            // treats the entries as plain comments.
            this.CCMENTButtonComments.WithTypeComment(TypeComment.Comment);
            // BeforeSave reloads the stored comments and AfterSave writes them back, so the button
            // edits the persisted list for the selected row.
            this.CCMENTButtonComments.BeforeSave += LoadComments;
            this.CCMENTButtonComments.AfterSave += SaveComments;

        }

        /// <summary>
        /// Copies a loaded entity into the editors; the comments go into the button and the badge
        /// is refreshed so its count matches the record.
        /// </summary>
        private void UpdateFormToEntity(Source entity)
        {
            this.CODEAdvancedTextEdit.Text = entity.Code;
            this.NAMEAdvancedTextEdit.Text = entity.Name;
            this.SHORTNAMEAdvancedTextEdit.Text = entity.ShortName;
            this.ABBREVIATIONAdvancedTextEdit.Text = entity.Abbreviation;
            // Adding the comments before refreshing the badge means the badge count includes them.
            this.CCMENTButtonComments.AddComment(entity.Comments);
            this.CCMENTButtonComments.RefreshBadge();
        }
        /// <summary>
        /// Copies the editors back into the entity when a row action runs; hasChanges is not
        /// consulted, so all four fields are always overwritten.
        /// </summary>
        private void UpdateEntityToForm(Source entity, bool hasChanges)
        {
            // Values are trimmed on the way to the entity, but validation checks the untrimmed
            // text, so a field holding only spaces passes validation and is stored as an empty
            // string.
            entity.Code = this.CODEAdvancedTextEdit.Text.Trim();
            entity.Name = this.NAMEAdvancedTextEdit.Text.Trim();
            entity.ShortName = this.SHORTNAMEAdvancedTextEdit.Text.Trim();
            entity.Abbreviation= this.ABBREVIATIONAdvancedTextEdit.Text.Trim();
        }

        /// <summary>
        /// Resets every editor and the comment list so a new record does not inherit the previous
        /// record's values.
        /// </summary>
        private void ClearForm(object sender, EventArgs e)
        {
            // Each editor is cleared individually; the grid bindings do not reset them.
            this.CODEAdvancedTextEdit.Clear();
            this.NAMEAdvancedTextEdit.Clear();
            this.SHORTNAMEAdvancedTextEdit.Clear();
            this.ABBREVIATIONAdvancedTextEdit.Clear();
            this.CCMENTButtonComments.ClearComments();
        }

        /// <summary>
        /// Each check runs independently with no early return, so several missing fields are
        /// flagged at once. For example, empty code and name give two error icons while HasErrors
        /// is set to true. The method never sets HasErrors back to false, so errors reported by the
        /// caller are kept.
        /// </summary>
        private void ValidationForm(ValidationState validSummary)
        {
            // Code, name and short name are required; abbreviation may stay empty, matching the
            // badge shown on only those three labels.
            if (string.IsNullOrEmpty(this.CODEAdvancedTextEdit.Text))
            {
                // The error uses the Submitted stage and the shared required-field message, with
                // the icon placed to the right of the editor.
                this.SetFieldError(this.CODEAdvancedTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validSummary.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.NAMEAdvancedTextEdit.Text))
            {
                this.SetFieldError(this.NAMEAdvancedTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validSummary.HasErrors = true;
            }
            if (string.IsNullOrEmpty(this.SHORTNAMEAdvancedTextEdit.Text))
            {
                this.SetFieldError(this.SHORTNAMEAdvancedTextEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validSummary.HasErrors = true;
            }

        }
        /// <summary>
        /// The comment button's adorner is shown only while this form is active and hidden on
        /// deactivation.
        /// </summary>
        private void ShowButtons(object sender, EventArgs e)
        {
            this.CCMENTButtonComments.SetAdornerVisible(true);
        }
        /// <summary>
        /// This is the Deactivate counterpart of ShowButtons.
        /// </summary>
        private void HideButtons(object sender, EventArgs e)
        {
            this.CCMENTButtonComments.SetAdornerVisible(false);
        }

        #endregion
        #region ButtonComment
        /// <summary>
        /// Wired to AfterSave: the comments are written straight through the service under the
        /// selected record's id, apart from the grid's save of the other fields.
        /// </summary>
        private void SaveComments(object sender, EventArgs e)
        {
            // A new, unsaved record has no id yet, so its comments are not written here.
            if (!this.SelectedId.HasValue) return;
            // The wait caption is fixed Spanish text and the description comes from resources. The
            // splash runs in the Locked parent state.
            SplashHelper.ShowSplashForm(
                this,
                true,
                true,
                "Por favor espere",
                LIS.Properties.Resources.SavingComments,
                false,
                true,
                ParentFormState.Locked);
            // The splash locks the parent form while the call runs and is closed also when
            // SetComments throws.
            try
            {
                // The value returned by GetSelectionKey is what gets stored as the record's
                // comments.
                this.microbiologySourceService.SetComments(this.SelectedId.Value, this.CCMENTButtonComments.GetSelectionKey());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Wired to BeforeSave: the list is cleared and reloaded from the service so the comment
        /// editor starts from the stored comments rather than whatever the control still holds.
        /// </summary>
        private void LoadComments(object sender, EventArgs e)
        {
            // With no selected row there is no record to read comments for, so the control is left
            // unchanged.
            if (!this.SelectedId.HasValue) return;

            // The list is cleared before reloading, because AddComment on its own would add the
            // stored comments to whatever the control already holds.
            this.CCMENTButtonComments.ClearComments();
            var entityComments = this.microbiologySourceService.GetComments(this.SelectedId.Value);
            this.CCMENTButtonComments.AddComment(entityComments);
            this.CCMENTButtonComments.RefreshBadge();
        }
        #endregion

        #region dispose
        /// <summary>
        /// The service is disposed only when the designer container exists; the null-conditional
        /// covers design mode, where the service is never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class runs its cleanup and the managed
            // objects here are left untouched.
            if (disposing)
            {
                components?.Dispose();
                this.microbiologySourceService?.Dispose();
            }

            // The base is called in every case, after this form's own objects, so the inherited
            // panels and providers are released last.
            base.Dispose(disposing);
        }

        #endregion

        #region designer

        /// <summary>
        /// This is the designer container disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LabeledStatusBox CODELabel;
        private LabeledStatusBox ABBREVIATIONLabel;
        private LabeledStatusBox NAMELabel;
        private AdvancedTextEdit ABBREVIATIONAdvancedTextEdit;
        private AdvancedTextEdit SHORTNAMEAdvancedTextEdit;
        private AdvancedTextEdit NAMEAdvancedTextEdit;
        private AdvancedTextEdit CODEAdvancedTextEdit;
        private CommentButton CCMENTButtonComments;
        private LabeledStatusBox SHORTNAMELabel;

        /// <summary>
        /// Creates the labels, the four upper-casing text editors and the comment button, and lays
        /// them out in the inherited top panel. The base panels, grid and error providers come from
        /// GridForm and are only resized or restyled here. The BeginInit and SuspendLayout calls at
        /// the start pair with the EndInit and ResumeLayout calls at the end, so layout is computed
        /// once. The editors and the button take tab indexes 0 to 4, while the labels are not tab
        /// stops. Width is fixed at 835 by equal minimum and maximum widths, so only the height can
        /// change.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceEditForm));
            this.CODELabel = new LabeledStatusBox();
            this.NAMELabel = new LabeledStatusBox();
            this.ABBREVIATIONLabel = new LabeledStatusBox();
            this.CODEAdvancedTextEdit = new AdvancedTextEdit();
            this.NAMEAdvancedTextEdit = new AdvancedTextEdit();
            this.SHORTNAMEAdvancedTextEdit = new AdvancedTextEdit();
            this.ABBREVIATIONAdvancedTextEdit = new AdvancedTextEdit();
            this.CCMENTButtonComments = new CommentButton();
            this.SHORTNAMELabel = new LabeledStatusBox();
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
            ((System.ComponentModel.ISupportInitialize)(this.CODEAdvancedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAMEAdvancedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SHORTNAMEAdvancedTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABBREVIATIONAdvancedTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.SHORTNAMELabel);
            this.topPanel.Controls.Add(this.CCMENTButtonComments);
            this.topPanel.Controls.Add(this.ABBREVIATIONAdvancedTextEdit);
            this.topPanel.Controls.Add(this.SHORTNAMEAdvancedTextEdit);
            this.topPanel.Controls.Add(this.NAMEAdvancedTextEdit);
            this.topPanel.Controls.Add(this.CODEAdvancedTextEdit);
            this.topPanel.Controls.Add(this.ABBREVIATIONLabel);
            this.topPanel.Controls.Add(this.NAMELabel);
            this.topPanel.Controls.Add(this.CODELabel);
            this.topPanel.Size = new System.Drawing.Size(801, 268);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.CODELabel, 0);
            this.topPanel.Controls.SetChildIndex(this.NAMELabel, 0);
            this.topPanel.Controls.SetChildIndex(this.ABBREVIATIONLabel, 0);
            this.topPanel.Controls.SetChildIndex(this.CODEAdvancedTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.NAMEAdvancedTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.SHORTNAMEAdvancedTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.ABBREVIATIONAdvancedTextEdit, 0);
            this.topPanel.Controls.SetChildIndex(this.CCMENTButtonComments, 0);
            this.topPanel.Controls.SetChildIndex(this.SHORTNAMELabel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 272);
            this.gridPanel.Size = new System.Drawing.Size(801, 316);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(722, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 268);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new System.Drawing.Size(79, 165);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new System.Drawing.Point(0, 165);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(801, 312);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(801, 4);
            // 
            // CODELabel
            // 
            this.CODELabel.LabelText = "Código";
            this.CODELabel.Location = new System.Drawing.Point(17, 13);
            this.CODELabel.Name = "CODELabel";
            this.CODELabel.BadgeVisible = true;
            this.CODELabel.Size = new System.Drawing.Size(48, 26);
            this.CODELabel.TabIndex = 25;
            this.CODELabel.TabStop = false;
            this.CODELabel.LabelUseMnemonic = false;
            // 
            // NAMELabel
            // 
            this.NAMELabel.LabelText = "Nombre";
            this.NAMELabel.Location = new System.Drawing.Point(17, 47);
            this.NAMELabel.Name = "NAMELabel";
            this.NAMELabel.BadgeVisible = true;
            this.NAMELabel.Size = new System.Drawing.Size(48, 26);
            this.NAMELabel.TabIndex = 26;
            this.NAMELabel.TabStop = false;
            this.NAMELabel.LabelUseMnemonic = false;
            // 
            // ABBREVIATIONLabel
            // 
            this.ABBREVIATIONLabel.LabelText = "Abreviación";
            this.ABBREVIATIONLabel.Location = new System.Drawing.Point(17, 115);
            this.ABBREVIATIONLabel.Name = "ABBREVIATIONLabel";
            this.ABBREVIATIONLabel.BadgeVisible = false;
            this.ABBREVIATIONLabel.Size = new System.Drawing.Size(84, 26);
            this.ABBREVIATIONLabel.TabIndex = 28;
            this.ABBREVIATIONLabel.TabStop = false;
            this.ABBREVIATIONLabel.LabelUseMnemonic = false;
            // 
            // CODEAdvancedTextEdit
            // 
            this.CODEAdvancedTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.CODEAdvancedTextEdit.Location = new System.Drawing.Point(107, 11);
            this.CODEAdvancedTextEdit.Name = "CODEAdvancedTextEdit";
            this.CODEAdvancedTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.CODEAdvancedTextEdit.SaveLiteral = true;
            this.CODEAdvancedTextEdit.Size = new System.Drawing.Size(484, 20);
            this.CODEAdvancedTextEdit.TabIndex = 0;
            // 
            // NAMEAdvancedTextEdit
            // 
            this.NAMEAdvancedTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.NAMEAdvancedTextEdit.Location = new System.Drawing.Point(107, 45);
            this.NAMEAdvancedTextEdit.Name = "NAMEAdvancedTextEdit";
            this.NAMEAdvancedTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.NAMEAdvancedTextEdit.SaveLiteral = true;
            this.NAMEAdvancedTextEdit.Size = new System.Drawing.Size(484, 20);
            this.NAMEAdvancedTextEdit.TabIndex = 1;
            // 
            // SHORTNAMEAdvancedTextEdit
            // 
            this.SHORTNAMEAdvancedTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.SHORTNAMEAdvancedTextEdit.Location = new System.Drawing.Point(107, 79);
            this.SHORTNAMEAdvancedTextEdit.Name = "SHORTNAMEAdvancedTextEdit";
            this.SHORTNAMEAdvancedTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.SHORTNAMEAdvancedTextEdit.SaveLiteral = true;
            this.SHORTNAMEAdvancedTextEdit.Size = new System.Drawing.Size(484, 20);
            this.SHORTNAMEAdvancedTextEdit.TabIndex = 2;
            // 
            // ABBREVIATIONAdvancedTextEdit
            // 
            this.ABBREVIATIONAdvancedTextEdit.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ABBREVIATIONAdvancedTextEdit.Location = new System.Drawing.Point(107, 113);
            this.ABBREVIATIONAdvancedTextEdit.Name = "ABBREVIATIONAdvancedTextEdit";
            this.ABBREVIATIONAdvancedTextEdit.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ABBREVIATIONAdvancedTextEdit.SaveLiteral = true;
            this.ABBREVIATIONAdvancedTextEdit.Size = new System.Drawing.Size(484, 20);
            this.ABBREVIATIONAdvancedTextEdit.TabIndex = 3;
            // 
            // CCMENTButtonComments
            // 
            this.CCMENTButtonComments.ButtonText = "Comentarios";
            this.CCMENTButtonComments.Location = new System.Drawing.Point(613, 11);
            this.CCMENTButtonComments.Name = "CCMENTButtonComments";
            this.CCMENTButtonComments.Size = new System.Drawing.Size(104, 23);
            this.CCMENTButtonComments.TabIndex = 4;
            this.CCMENTButtonComments.UseAsyncLoad = false;
            // 
            // SHORTNAMELabel
            // 
            this.SHORTNAMELabel.LabelText = "Abreviatura";
            this.SHORTNAMELabel.Location = new System.Drawing.Point(17, 79);
            this.SHORTNAMELabel.Name = "SHORTNAMELabel";
            this.SHORTNAMELabel.BadgeVisible = true;
            this.SHORTNAMELabel.Size = new System.Drawing.Size(84, 26);
            this.SHORTNAMELabel.TabIndex = 29;
            this.SHORTNAMELabel.TabStop = false;
            this.SHORTNAMELabel.LabelUseMnemonic = false;
            // 
            // SourceEditForm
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
            this.ClientSize = new System.Drawing.Size(801, 588);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(835, 3000);
            this.MinimumSize = new System.Drawing.Size(835, 650);
            this.Name = "SourceEditForm";
            this.Text = "Fuentes";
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
            ((System.ComponentModel.ISupportInitialize)(this.CODEAdvancedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NAMEAdvancedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SHORTNAMEAdvancedTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ABBREVIATIONAdvancedTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
