/*
 * Provides a screen for editing findings in a grid, where text boxes above the grid show and edit
 * the selected row. The constructor builds the designer controls and creates a FindingService, and
 * AddGrid then loads every finding up front and wires the grid editor. The editor calls
 * HandleMasterGridItemChanged to fill the text boxes when a row loads, HandleMasterGridItemSaved
 * to copy the trimmed text back, OnNewItemInit to clear them for a new row, and OnValidate to flag
 * required fields. Comments are loaded when the comment button's BeforeSave event fires and stored
 * on AfterSave, both keyed by SelectedId.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Services.Microbiology.Findings;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.LIS.Environment;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using FindingService =
    MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.FindingService;

namespace App.Billing
{
    [Area(typeof(ResourceEntry59))]
    internal class FindingEditForm : 
        GridForm
    {
        /// <summary>
        /// Created in the constructor and released in Dispose; every data call on this form goes
        /// through it.
        /// </summary>
        private readonly FindingService Service;
        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit ControlsTable_AdvancedTextEdit_Name;
        private AdvancedTextEdit ControlsTable_AdvancedTextEdit_Code;
        private LabeledStatusBox TranslationControl;
        private LabeledStatusBox TranslationControl_Code;
        private LabeledStatusBox TranslationControl_Name;
        private CommentButton ControlsTable_ButtonComments;
        private AdvancedTextEdit ControlsTable_AdvancedTextEdit_ShortName;
        private AdvancedTextEdit ControlsTable_AdvancedTextEdit_Abbreviation;
        private LabelControl labelControl1;

        public FindingEditForm()
        {
            InitializeComponent();
            // Must be assigned before AddGrid runs, because AddGrid calls Service.GetAllEntities
            // right away.
            Service = GlobalConfiguration.Current.Services
                .Get<IProviderService>()
                .Create<FindingService>();

            AddGrid();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is true, the service and the designer container are released; the ?.
            // skips components when it is null, which it is unless something else assigns it.
            if (disposing)
            {
                Service.Dispose();
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void AddGrid()
        {
            var projection = DAOFinding.Projection();
            // Blocks the calling thread until the thread-pool call returns. The OnQueryBuilt
            // lambda below captures this list and binds it as the grid rows, together with the
            // projection.
            var findings = Task.Run(() => Service.GetAllEntities()).Result;

            // Finding is the entity type passed to the handlers, and FindingDTO is the type whose
            // properties the column selectors pick. Code is bound twice: once with BindControl and
            // once with BindValue reading the control's Text.
            this.LoadGrid<Finding, FindingDTO>(
                query => query,
                editor => editor
                    .AddHeaderControls(new Control[] { this.ControlsTable_AdvancedTextEdit_Code })
                    .AddToolbarControls(new Control[] { this.ControlsTable_ButtonComments })
                    .OnDtoLoaded(this.HandleMasterGridItemChanged)
                    .AddRowAction(this.HandleMasterGridItemSaved)
                    .AddEventHandler(OnNewItemInit, true)
                    .OnResultLoaded(OnValidate)
                    .BindControl(p => p.Code, this.ControlsTable_AdvancedTextEdit_Code, "", false, "", false, false)
                    .BindValue(p => p.Code, this.ControlsTable_AdvancedTextEdit_Code, c => c.Text)
                    .BindValue(p => p.Name, this.ControlsTable_AdvancedTextEdit_Name, c => c.Text)
                    .BindValue(p => p.ShortName, this.ControlsTable_AdvancedTextEdit_ShortName, c => c.Text)
                    .BindValue(p => p.Abbreviation, this.ControlsTable_AdvancedTextEdit_Abbreviation, c => c.Text)
                    .OnQueryBuilt(grid => grid
                        .BindRows(findings, projection, GridDataSourceType.FeedBack)
                        .WithMultiSelect(true)
                        .ConfigureColumn(d => d.Code,
                            c => c.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(d => d.Name,
                            null, null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(d => d.ShortName,
                            c => c.WithCaption(ResourceStrings.GetString2(251262)),
                            null, null, null, false, Priority2.None, null, false)
                        .ConfigureColumn(d => d.StatusFormatted,
                            c => c.WithCaption(ResourceStrings.GetString2(13842)),
                            null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // The adorner on the comment button is shown only while this form is the active one.
            this.Activated += ShowButtons;
            this.Deactivate += HideButtons;
            // BeforeSave reloads the selected finding's comments, and AfterSave writes the result
            // back through the service.
            this.ControlsTable_ButtonComments.BeforeSave += LoadComments;
            this.ControlsTable_ButtonComments.WithTypeComment(TypeComment.Comment);
            this.ControlsTable_ButtonComments.AfterSave += SaveComments;
        }

        /// <summary>
        /// Runs through OnDtoLoaded with the newly loaded row. Clearing the comments before
        /// AddComment stops the previous row's comments from staying in the button.
        /// </summary>
        private void HandleMasterGridItemChanged(
            Finding entity)
        {
            this.ControlsTable_AdvancedTextEdit_Code.Text = entity.Code;
            this.ControlsTable_AdvancedTextEdit_Name.Text = entity.Name;
            this.ControlsTable_AdvancedTextEdit_ShortName.Text = entity.ShortName;
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Text = entity.Abbreviation;
            this.ControlsTable_ButtonComments.ClearComments();
            this.ControlsTable_ButtonComments.AddComment(entity.Comments);
            this.ControlsTable_ButtonComments.RefreshBadge();
        }

        /// <summary>
        /// Registered as the row action. The operationOk flag is ignored, and the text boxes always
        /// overwrite the entity, so leading and trailing spaces are removed: "  AB1 " is saved as
        /// "AB1".
        /// </summary>
        private void HandleMasterGridItemSaved(
            Finding entity, bool operationOk)
        {
            entity.Code = this.ControlsTable_AdvancedTextEdit_Code.Text.Trim();
            entity.Name = this.ControlsTable_AdvancedTextEdit_Name.Text.Trim();
            entity.ShortName = this.ControlsTable_AdvancedTextEdit_ShortName.Text.Trim();
            entity.Abbreviation = this.ControlsTable_AdvancedTextEdit_Abbreviation.Text.Trim();
        }

        /// <summary>
        /// Registered through AddEventHandler so that a new record starts with blank fields and no
        /// comments, instead of the values of the last selected row.
        /// </summary>
        private void OnNewItemInit(
            object sender, EventArgs e)
        {
            this.ControlsTable_AdvancedTextEdit_Code.Clear();
            this.ControlsTable_AdvancedTextEdit_Name.Clear();
            this.ControlsTable_AdvancedTextEdit_ShortName.Clear();
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Clear();
            this.ControlsTable_ButtonComments.ClearComments();
        }

        /// <summary>
        /// The three checks do not stop at the first failure, so every empty field gets its own
        /// error icon in a single pass. Text made only of whitespace counts as empty, which matches
        /// the trimming on save. Abbreviation is not checked and may stay blank.
        /// </summary>
        private void OnValidate(
            ValidationState e)
        {
            if (string.IsNullOrWhiteSpace(this.ControlsTable_AdvancedTextEdit_Code.Text))
            {
                SetFieldError(
                    this.ControlsTable_AdvancedTextEdit_Code,
                    ReviewStage.Submitted,
                    LIS.Properties.Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);

                e.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(this.ControlsTable_AdvancedTextEdit_Name.Text))
            {
                SetFieldError(
                    this.ControlsTable_AdvancedTextEdit_Name,
                    ReviewStage.Submitted,
                    LIS.Properties.Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                e.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(this.ControlsTable_AdvancedTextEdit_ShortName.Text))
            {
                SetFieldError(
                    this.ControlsTable_AdvancedTextEdit_ShortName,
                    ReviewStage.Submitted,
                    LIS.Properties.Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);

                e.HasErrors = true;
            }
        }

        /// <summary>
        /// This is an async void event handler. It does nothing when no row is selected, and it
        /// otherwise runs SetComments on the thread pool while a splash locks the parent form.
        /// </summary>
        private async void SaveComments(
            object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(
                this, true, true,
                ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(251710),
                false, true, ParentFormState.Locked);

            try
            {
                await Task.Run(() =>
                    this.Service.SetComments(
                      SelectedId.Value, this.ControlsTable_ButtonComments.GetSelectionKey()));
            }
            finally
            {
                // The splash is closed after SetComments finishes, also when it throws.
                SplashHelper.CloseSplash(true);
            }
        }
        
        /// <summary>
        /// Runs synchronously on the UI thread, so the GetComments call blocks input until it
        /// returns. When no row is selected, the button's current comments stay as they are.
        /// </summary>
        private void LoadComments(
            object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            // The old comments are cleared first, so the button never shows the previous
            // finding's comments next to the new ones.
            this.ControlsTable_ButtonComments.ClearComments();

            var comments = this.Service.GetComments(SelectedId.Value);

            this.ControlsTable_ButtonComments.AddComment(comments);
            this.ControlsTable_ButtonComments.RefreshBadge();
        }

        /// <summary>
        /// Handles Activated; HideButtons below handles Deactivate.
        /// </summary>
        private void ShowButtons(
            object sender, EventArgs e) =>
            this.ControlsTable_ButtonComments.SetAdornerVisible(true);

        private void HideButtons(
            object sender, EventArgs e) =>
            this.ControlsTable_ButtonComments.SetAdornerVisible(false);

        /// <summary>
        /// Designer layout. The four upper-case text boxes sit at x=97 on rows y=11, 40, 69 and 98,
        /// in tab order Code 0, Name 1, ShortName 2, Abbreviation 3, with the comment button at 4.
        /// The comment button starts disabled. Each SetChildIndex(…, 0) call moves that control to
        /// the front, so the last one called ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FindingEditForm));
            this.TranslationControl = new LabeledStatusBox();
            this.ControlsTable_AdvancedTextEdit_ShortName = new AdvancedTextEdit();
            this.TranslationControl_Name = new LabeledStatusBox();
            this.TranslationControl_Code = new LabeledStatusBox();
            this.ControlsTable_AdvancedTextEdit_Name = new AdvancedTextEdit();
            this.ControlsTable_ButtonComments = new CommentButton();
            this.ControlsTable_AdvancedTextEdit_Code = new AdvancedTextEdit();
            this.ControlsTable_AdvancedTextEdit_Abbreviation = new AdvancedTextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_ShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Name.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Code.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Abbreviation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.ControlsTable_AdvancedTextEdit_Abbreviation);
            this.topPanel.Controls.Add(this.labelControl1);
            this.topPanel.Controls.Add(this.ControlsTable_AdvancedTextEdit_ShortName);
            this.topPanel.Controls.Add(this.ControlsTable_ButtonComments);
            this.topPanel.Controls.Add(this.ControlsTable_AdvancedTextEdit_Name);
            this.topPanel.Controls.Add(this.ControlsTable_AdvancedTextEdit_Code);
            this.topPanel.Controls.Add(this.TranslationControl_Name);
            this.topPanel.Controls.Add(this.TranslationControl_Code);
            this.topPanel.Controls.Add(this.TranslationControl);
            this.topPanel.Size = new System.Drawing.Size(766, 275);
            this.topPanel.Controls.SetChildIndex(this.TranslationControl, 0);
            this.topPanel.Controls.SetChildIndex(this.TranslationControl_Code, 0);
            this.topPanel.Controls.SetChildIndex(this.TranslationControl_Name, 0);
            this.topPanel.Controls.SetChildIndex(this.ControlsTable_AdvancedTextEdit_Code, 0);
            this.topPanel.Controls.SetChildIndex(this.ControlsTable_AdvancedTextEdit_Name, 0);
            this.topPanel.Controls.SetChildIndex(this.ControlsTable_ButtonComments, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.ControlsTable_AdvancedTextEdit_ShortName, 0);
            this.topPanel.Controls.SetChildIndex(this.labelControl1, 0);
            this.topPanel.Controls.SetChildIndex(this.ControlsTable_AdvancedTextEdit_Abbreviation, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new System.Drawing.Point(0, 279);
            this.gridPanel.Size = new System.Drawing.Size(766, 356);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new System.Drawing.Point(687, 0);
            this.rightPanel.Size = new System.Drawing.Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new System.Drawing.Size(79, 122);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new System.Drawing.Size(766, 352);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(((byte)(204)), ((byte)(204)), ((byte)(204)));
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(766, 4);
            // 
            // TranslationControl
            // 
            this.TranslationControl.Appearance.FontSizeDelta = 1;
            this.TranslationControl.Appearance.Options.UseFont = true;
            this.TranslationControl.LabelText = ResourceStrings.GetString2(160893);
            this.TranslationControl.Location = new System.Drawing.Point(15, 15);
            this.TranslationControl.Name = "TranslationControl";
            this.TranslationControl.BadgeVisible = true;
            this.TranslationControl.Size = new System.Drawing.Size(52, 26);
            this.TranslationControl.TabIndex = 25;
            this.TranslationControl.TabStop = false;
            this.TranslationControl.LabelUseMnemonic = false;
            // 
            // TranslationControl_Code
            // 
            this.TranslationControl_Code.Appearance.FontSizeDelta = 1;
            this.TranslationControl_Code.Appearance.Options.UseFont = true;
            this.TranslationControl_Code.LabelText = ResourceStrings.GetString2(160931);
            this.TranslationControl_Code.Location = new System.Drawing.Point(15, 44);
            this.TranslationControl_Code.Name = "TranslationControl_Code";
            this.TranslationControl_Code.BadgeVisible = true;
            this.TranslationControl_Code.Size = new System.Drawing.Size(53, 26);
            this.TranslationControl_Code.TabIndex = 26;
            this.TranslationControl_Code.TabStop = false;
            this.TranslationControl_Code.LabelUseMnemonic = false;
            // 
            // TranslationControl_Name
            // 
            this.TranslationControl_Name.Appearance.FontSizeDelta = 1;
            this.TranslationControl_Name.Appearance.Options.UseFont = true;
            this.TranslationControl_Name.LabelText = ResourceStrings.GetString2(251262);
            this.TranslationControl_Name.Location = new System.Drawing.Point(15, 73);
            this.TranslationControl_Name.Name = "TranslationControl_Name";
            this.TranslationControl_Name.BadgeVisible = true;
            this.TranslationControl_Name.Size = new System.Drawing.Size(85, 16);
            this.TranslationControl_Name.TabIndex = 27;
            this.TranslationControl_Name.TabStop = false;
            this.TranslationControl_Name.LabelUseMnemonic = false;
            // 
            // ControlsTable_AdvancedTextEdit_Name
            // 
            this.ControlsTable_AdvancedTextEdit_Name.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ControlsTable_AdvancedTextEdit_Name.Location = new System.Drawing.Point(97, 40);
            this.ControlsTable_AdvancedTextEdit_Name.Name = "ControlsTable_AdvancedTextEdit_Name";
            this.ControlsTable_AdvancedTextEdit_Name.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ControlsTable_AdvancedTextEdit_Name.SaveLiteral = true;
            this.ControlsTable_AdvancedTextEdit_Name.Size = new System.Drawing.Size(429, 20);
            this.ControlsTable_AdvancedTextEdit_Name.TabIndex = 1;
            // 
            // ControlsTable_ButtonComments
            // 
            this.ControlsTable_ButtonComments.ButtonText = ResourceStrings.GetString2(17804);
            this.ControlsTable_ButtonComments.Enabled = false;
            this.ControlsTable_ButtonComments.Location = new System.Drawing.Point(554, 11);
            this.ControlsTable_ButtonComments.Name = "ControlsTable_ButtonComments";
            this.ControlsTable_ButtonComments.Size = new System.Drawing.Size(118, 23);
            this.ControlsTable_ButtonComments.TabIndex = 4;
            this.ControlsTable_ButtonComments.UseAsyncLoad = false;
            // 
            // ControlsTable_AdvancedTextEdit_Code
            // 
            this.ControlsTable_AdvancedTextEdit_Code.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ControlsTable_AdvancedTextEdit_Code.Location = new System.Drawing.Point(97, 11);
            this.ControlsTable_AdvancedTextEdit_Code.Name = "ControlsTable_AdvancedTextEdit_Code";
            this.ControlsTable_AdvancedTextEdit_Code.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ControlsTable_AdvancedTextEdit_Code.SaveLiteral = true;
            this.ControlsTable_AdvancedTextEdit_Code.Size = new System.Drawing.Size(429, 20);
            this.ControlsTable_AdvancedTextEdit_Code.TabIndex = 0;
            // 
            // ControlsTable_AdvancedTextEdit_Abbreviation
            // 
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Location = new System.Drawing.Point(97, 98);
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Name = "ControlsTable_AdvancedTextEdit_Abbreviation";
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ControlsTable_AdvancedTextEdit_Abbreviation.SaveLiteral = true;
            this.ControlsTable_AdvancedTextEdit_Abbreviation.Size = new System.Drawing.Size(429, 20);
            this.ControlsTable_AdvancedTextEdit_Abbreviation.TabIndex = 3;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.FontSizeDelta = 1;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(15, 102);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(68, 14);
            this.labelControl1.TabIndex = 29;
            this.labelControl1.Text = "Abbreviation";
            // 
            // ControlsTable_AdvancedTextEdit_ShortName
            // 
            this.ControlsTable_AdvancedTextEdit_ShortName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this.ControlsTable_AdvancedTextEdit_ShortName.Location = new System.Drawing.Point(97, 69);
            this.ControlsTable_AdvancedTextEdit_ShortName.Name = "ControlsTable_AdvancedTextEdit_ShortName";
            this.ControlsTable_AdvancedTextEdit_ShortName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ControlsTable_AdvancedTextEdit_ShortName.SaveLiteral = true;
            this.ControlsTable_AdvancedTextEdit_ShortName.Size = new System.Drawing.Size(429, 20);
            this.ControlsTable_AdvancedTextEdit_ShortName.TabIndex = 2;
            // 
            // FindingEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ClientSize = new System.Drawing.Size(766, 635);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.IconOptions.Icon")));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new System.Drawing.Size(768, 3000);
            this.MinimumSize = new System.Drawing.Size(768, 667);
            this.Name = "FindingEdit";
            this.Text = "FindingEdit";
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
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_ShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Name.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Code.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ControlsTable_AdvancedTextEdit_Abbreviation.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
