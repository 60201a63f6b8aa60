/*
 * Maintains pathology prefix records (a code and a name), each with one stored comment and a set
 * of assigned tests, in a grid with an editor header. The constructor builds the controls, creates
 * one long-lived service and then wires the grid and the events, in that order. Loading a row
 * fills the text boxes and starts two background reads: the comment text and the test count. Their
 * continuations hand the results to InvokeOnUiThread3 to update the buttons. Saving copies the
 * text boxes onto the entity once validation passes. The comment and test-assignment handlers do
 * nothing unless a row is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.AdvancedTextEdit.Enum;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;

namespace App.Billing
{
    [Area(typeof(ResourceEntry40))]
    internal class PathologyPrefixForm : GridForm, IDtoRepository<TestBasicDTO>
    {
        /// <summary>
        /// Created once in the constructor and disposed in Dispose. It serves the grid query, test
        /// updates and the repository methods; the background reads open their own service instead
        /// of using this one.
        /// </summary>
        private readonly PathologyPrefixeService datalayer;
        private IContainer components;
        private AdvancedTextEdit txtName;
        private AdvancedTextEdit txtCode;
        private LabeledStatusBox lblName;
        private LabeledStatusBox lblCode;
        private CommentButton btnComment;
        private ExpressQuantityButton quantityButton;

        public PathologyPrefixForm()
        {
            InitializeComponent();

            // Must be assigned before StaticConfiguration runs, because that method immediately
            // calls GetAllEntities on it; InitializeComponent comes first because
            // StaticConfiguration configures btnComment and quantityButton.
            datalayer = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>();

            StaticConfiguration();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                datalayer.Dispose();
                // InitializeComponent never assigns components, so the null-conditional call is
                // what keeps this line from throwing.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void StaticConfiguration()
        {
            // One query object is captured by the editor lambda and later handed to ConfigureGrid,
            // so the grid binds to this same query.
            IQueryable<PathologyPrefix> prefixes = datalayer.GetAllEntities();
            LoadGrid<PathologyPrefix, PathologyPrefixDTO>(query => query, editor => BindGridData(editor, prefixes), null, false, true);

            // Activation shows the comment adorner and the quantity manager, and deactivation
            // hides both, so they appear only while this form is active.
            Activated += _onActivation;
            Deactivate += _onDeactivation;

            btnComment.WithTypeComment(TypeComment.Description);
            // BeforeSave reloads the stored comment into the button, and AfterSave writes the
            // button's current comment back.
            btnComment.BeforeSave += _onLoadComment;
            btnComment.AfterSave += _onSaveComment;
            quantityButton.ButtonImage = Resources.Test_img16;
        }

        private void BindGridData(EntityEditor<PathologyPrefix, PathologyPrefixDTO> editor, IQueryable<PathologyPrefix> prefixes)
        {
            // The editor calls onDefinition when a row's DTO loads, onSuccessful to copy edits
            // onto the entity, onNew to reset the header, and InitValidator to check required
            // fields.
            editor.AddHeaderControls(new Control[] { txtCode })
                .AddToolbarControls(new Control[] { btnComment, quantityButton })
                .OnDtoLoaded(onDefinition)
                .AddRowAction(onSuccessful)
                .AddEventHandler(onNew, true)
                .OnResultLoaded(InitValidator)
                .BindControl(x => x.Code, txtCode, "", false, "", false, false)
                .BindValue(x => x.Code, txtCode, edit => edit.Text)
                .BindValue(x => x.Name, txtName, edit => edit.Text)
                .OnQueryBuilt(grid => ConfigureGrid(grid, prefixes));
        }

        private void ConfigureGrid(EntityGrid<PathologyPrefix, PathologyPrefixDTO> grid, IQueryable<PathologyPrefix> prefixes)
        {
            // Rows come from the shared prefix query through the service's grid projection;
            // multi-select is on and three columns are configured: code, name and status.
            grid.BindRows(prefixes, datalayer.GridProjection, GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(dto => dto.Code, column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.Name, column => column.WithCaption("Descripción"), null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(dto => dto.StatusFormatted, column => column.WithCaption("Estado").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Used only as the sort key configuration for the test browser; both the primary and
        /// secondary sort pass this same configurator, each descending.
        /// </summary>
        private static void AddTestColumns(GridColumnConfigurator<TestBasicDTO> columns)
        {
            columns.AddEditableColumn(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(172419)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, column => column.WithCaption("Descripción"), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private void onDefinition(PathologyPrefixDTO pathologyPrefix)
        {
            txtCode.Text = pathologyPrefix.Code;
            txtName.Text = pathologyPrefix.Name;
            // Neither call is awaited, so this method returns before the comment or the count
            // arrives; both are keyed by the prefix Id.
            CreateCommentAsync(pathologyPrefix.Id); // get comment
            TestAssign(pathologyPrefix.Id); // get Test Count
        }

        private void onSuccessful(PathologyPrefix pathologyPrefix, bool isNew)
        {
            // Copies raw text box values, which the designer forces to upper case, onto the
            // entity.
            pathologyPrefix.Code = txtCode.Text;
            pathologyPrefix.Name = txtName.Text;
        }

        private void onNew(object sender, EventArgs e)
        {
            txtCode.Clear();
            txtName.Clear();
            btnComment.ClearComments();
            // Zeroes the test counter so a new record starts with no assigned tests shown.
            quantityButton.SelectedAmount = 0;
        }

        private void InitValidator(ValidationState validationResult)
        {
            // Both checks always run, so an empty code and an empty name are flagged together;
            // whitespace-only text counts as empty, so a code of "  " is rejected.
            if (string.IsNullOrWhiteSpace(txtCode.Text))
            {
                SetFieldError(txtCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationResult.HasErrors = true;
            }

            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                SetFieldError(txtName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                validationResult.HasErrors = true;
            }
        }

        private void _onActivation(object sender, EventArgs e)
        {
            btnComment.SetAdornerVisible(true);
            quantityButton.ShowUIManager(true);
        }

        private void _onDeactivation(object sender, EventArgs e)
        {
            btnComment.SetAdornerVisible(false);
            quantityButton.ShowUIManager(false);
        }

        private void _onAssingComment(object sender, EventArgs e)
        {
            // Without a selected prefix there is nothing to assign tests to.
            if (!SelectedId.HasValue) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(244979), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);

            var dialog = new RelationDialog();
            // The splash covers only the dialog's construction and is closed before the browser is
            // configured and shown.
            SplashHelper.CloseSplash(true);
            IRelationEngine relation = dialog.ShowBrowserForSource<TestBasicDTO, TestDetailsForm>(
                this,
                ResourceStrings.GetString2(18281),
                query => query.SortBy(AddTestColumns, DevExpress.Data.ColumnSortOrder.Descending).ThenSortBy(AddTestColumns, DevExpress.Data.ColumnSortOrder.Descending),
                false);

            // Nothing is written unless the dialog returns OK.
            if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
                List<int> selectedTestIds = relation.GetIds().ToList();
                int allCount = selectedTestIds.Count();
                // Passes the whole selected id list for the prefix. For example, three selected
                // tests set the counter to 3 and show it; an empty selection hides the manager and
                // leaves SelectedAmount unchanged.
                datalayer.UpdateTests(SelectedId.Value, selectedTestIds);
                if (selectedTestIds.Any())
                {
                    quantityButton.ShowUIManager(true);
                    quantityButton.SelectedAmount = allCount;
                }
                else
                {
                    quantityButton.ShowUIManager(false);
                }
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// An async void event handler. The comment text is read from the control on the UI thread
        /// before Task.Run, so the worker never touches the button; the splash closes once the
        /// await resumes.
        /// </summary>
        private async void _onSaveComment(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, DevExpress.XtraSplashScreen.ParentFormState.Unlocked);
            string comment = btnComment.GetSelectionKey();
            await Task.Run(() => CreateComment(comment));
            SplashHelper.CloseSplash(true);
        }

        private void _onLoadComment(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // Fetches synchronously on the UI thread, then replaces any comments in the button
            // with the single stored one.
            string comment = FetchComment();
            btnComment.ClearComments();
            btnComment.AddComment(comment);
            btnComment.RefreshBadge();
        }

        private string FetchComment()
        {
            // Each call opens and disposes its own service. SelectedId.Value throws when there is
            // no selection, so callers must check it first, as both handlers do.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>())
            {
                return service.GetCommentById(SelectedId.Value);
            }
        }

        private void CreateComment(string comment)
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>())
            {
                service.UpdateComments(SelectedId.Value, comment);
            }
        }

        /// <summary>
        /// Starts a background read of the comment for the given id and chains OnCommentLoaded
        /// without waiting.
        /// </summary>
        private void CreateCommentAsync(int commentId)
        {
            Task<string> task = Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>())
                {
                    return service.GetCommentById(commentId);
                }
            });
            task.ContinueWith(OnCommentLoaded);
        }

        private void OnCommentLoaded(Task<string> task)
        {
            // ContinueWith with no options also runs after a failed fetch, and then Result throws
            // an AggregateException inside this continuation.
            string commentText = task.Result;
            InvokeOnUiThread3(() =>
            {
                btnComment.ClearComments();
                btnComment.AddComment(commentText);
                btnComment.RefreshBadge();
            });
        }

        /// <summary>
        /// Same pattern as CreateCommentAsync, but it reads the number of tests assigned to the
        /// prefix.
        /// </summary>
        private void TestAssign(int testId)
        {
            Task<int> task = Task.Run(() =>
            {
                using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPrefixeService>())
                {
                    return service.GetTestCount(testId);
                }
            });
            task.ContinueWith(OnTestCountLoaded);
        }

        private void OnTestCountLoaded(Task<int> task)
        {
            int count = task.Result;
            InvokeOnUiThread3(() =>
            {
                this.quantityButton.SelectedAmount = count;
                // A count of 0 hides the quantity manager; any positive count shows it with that
                // number.
                this.quantityButton.ShowUIManager(count > 0);
            });
        }

        public IList<TestBasicDTO> GetPrimaryAllElements()
        {
            // Returns every test from the form's long-lived service, whatever row is selected.
            return datalayer.GetTests();
        }

        public IList<int> GetForeignIds()
        {
            // With no selected prefix, callers get an empty list instead of an exception from the
            // cast.
            if(SelectedId is null)
            {
                return new List<int>();
            }
            return datalayer.GetTestIds((int)SelectedId);
        }

        /// <summary>
        /// Designer layout. The text boxes upper-case their input, both buttons start disabled, and
        /// the quantity button's click event is wired to _onAssingComment near the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCode = new LabeledStatusBox();
            this.lblName = new LabeledStatusBox();
            this.txtCode = new AdvancedTextEdit();
            this.txtName = new AdvancedTextEdit();
            this.btnComment = new CommentButton();
            this.quantityButton = new ExpressQuantityButton();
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
            ((ISupportInitialize)(this.txtCode.Properties)).BeginInit();
            ((ISupportInitialize)(this.txtName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.quantityButton);
            this.topPanel.Controls.Add(this.btnComment);
            this.topPanel.Controls.Add(this.txtName);
            this.topPanel.Controls.Add(this.txtCode);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Size = new Size(759, 275);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.txtCode, 0);
            this.topPanel.Controls.SetChildIndex(this.txtName, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.btnComment, 0);
            this.topPanel.Controls.SetChildIndex(this.quantityButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(759, 316);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(680, 0);
            this.rightPanel.Size = new Size(79, 275);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 104);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(759, 312);
            this.reportGrid.ShowFilterRow = true;
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(759, 4);
            // 
            // lblCode
            // 
            this.lblCode.Appearance.FontSizeDelta = 1;
            this.lblCode.Appearance.Options.UseFont = true;
            this.lblCode.LabelText = ResourceStrings.GetString2(238971);
            this.lblCode.Location = new Point(15, 14);
            this.lblCode.Name = ResourceStrings.GetString2(158997);
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new Size(83, 19);
            this.lblCode.TabIndex = 25;
            this.lblCode.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Appearance.FontSizeDelta = 1;
            this.lblName.Appearance.Options.UseFont = true;
            this.lblName.LabelText = ResourceStrings.GetString2(105570);
            this.lblName.Location = new Point(15, 47);
            this.lblName.Name = ResourceStrings.GetString2(158894);
            this.lblName.BadgeVisible = true;
            this.lblName.Size = new Size(83, 19);
            this.lblName.TabIndex = 26;
            this.lblName.TabStop = false;
            // 
            // txtCode
            // 
            this.txtCode.Format = TextFormat.Text;
            this.txtCode.Location = new Point(104, 11);
            this.txtCode.Name = ResourceStrings.GetString2(183360);
            this.txtCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtCode.Size = new Size(401, 20);
            this.txtCode.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.Format = TextFormat.Text;
            this.txtName.Location = new Point(104, 44);
            this.txtName.Name = ResourceStrings.GetString2(163924);
            this.txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            this.txtName.Size = new Size(401, 20);
            this.txtName.TabIndex = 1;
            // 
            // btnComment
            // 
            this.btnComment.ButtonText = ResourceStrings.GetString2(17804);
            this.btnComment.Enabled = false;
            this.btnComment.Location = new Point(538, 41);
            this.btnComment.Name = ResourceStrings.GetString2(245051);
            this.btnComment.Size = new Size(127, 23);
            this.btnComment.TabIndex = 3;
            // 
            // quantityButton
            // 
            this.quantityButton.ButtonText = ResourceStrings.GetString2(128173);
            this.quantityButton.Enabled = false;
            this.quantityButton.Location = new Point(538, 9);
            this.quantityButton.Name = ResourceStrings.GetString2(245080);
            this.quantityButton.SelectedAmount = 0;
            this.quantityButton.Size = new Size(127, 28);
            this.quantityButton.TabIndex = 2;
            this.quantityButton.TotalAmount = 0;
            this.quantityButton._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent(this._onAssingComment);
            // 
            // PathologyPrefixForm
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(759, 595);
            this.MaximumSize = new Size(793, 3000);
            this.MinimumSize = new Size(793, 657);
            this.Name = ResourceStrings.GetString2(245095);
            this.Text = ResourceStrings.GetString2(245138);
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
            ((ISupportInitialize)(this.txtCode.Properties)).EndInit();
            ((ISupportInitialize)(this.txtName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
