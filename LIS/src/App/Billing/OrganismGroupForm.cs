/*
 * Maintains organism groups in a grid editor. The constructor creates an OrganismGroupService, and
 * AttachGrid loads every group and binds four upper-case text boxes to the selected row. It also
 * checks that Code and Name are filled and copies the editor text back into the entity. Selecting
 * a row fills the editors and starts two background lookups, one for the organism count and one
 * for comments, whose results reach the quantity and comment buttons through InvokeOnUiThread3.
 * The quantity button opens a relation browser that is given this form, which implements
 * IDtoRepository for organisms, and the chosen ids are written back to the group. Saving comments
 * and assigning organisms both need a selected group id, and the Activated and Deactivate handlers
 * switch the button overlays on and off.
 */
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Controls.Button;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [Area(typeof(ResourceEntry60))]
    internal class OrganismGroupForm : GridForm, IDtoRepository<OrganismDTO>
    {
        /// <summary>
        /// The form's own service instance, used on the UI thread for the initial load, organism
        /// assignment and comment reads; ExpressButtonCommentsHandle also calls it from inside
        /// Task.Run, while the per-row lookups create their own instances.
        /// </summary>
        private readonly OrganismGroupService _organismGroupService;
        /// <summary>
        /// InitializeComponent never assigns this container, so it can remain null; Dispose uses a
        /// null-conditional call on it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private AdvancedTextEdit _expressTextBoxAbbreviation;
        private AdvancedTextEdit _expressTextBoxName;
        private AdvancedTextEdit _expressTextBoxShortName;
        private AdvancedTextEdit _expressTextBoxCode;
        private LabelControl _labelAbbreviation;
        private LabelControl _labelShortName;
        private LabeledStatusBox _statusBoxName;
        private LabeledStatusBox _statusBoxCode;
        /// <summary>
        /// Starts disabled in InitializeComponent; its BeforeSave and AfterSave events are wired in
        /// the constructor.
        /// </summary>
        private CommentButton _expressButtonComments;
        /// <summary>
        /// Shows the selected group's organism count, and its click opens the assignment browser;
        /// the click handler is wired in InitializeComponent.
        /// </summary>
        private ExpressQuantityButton _expressQuantityButton;

        /// <summary>
        /// The order matters: InitializeComponent creates the controls, the service is created
        /// next, and only then can AttachGrid read the groups and bind the controls to them.
        /// </summary>
        public OrganismGroupForm()
        {
            InitializeComponent();
            _organismGroupService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrganismGroupService>();

            // AttachGrid also subscribes Activated and Deactivate, so the overlays follow focus
            // from the first activation on.
            AttachGrid();
            _expressButtonComments.WithTypeComment(TypeComment.Comment);
            // AfterSave stores the edited comment, while BeforeSave first refills the button from
            // storage.
            _expressButtonComments.AfterSave += ExpressButtonCommentsHandle;
            _expressButtonComments.BeforeSave += buttonComments2_OnOpenComment;
            _expressQuantityButton.ButtonImage = Resources.ResultEntry_img128;
            FormHelpSection = ErrorCode.Code26;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The form owns its service instance and disposes it here. The background lookups
                // dispose their own instances.
                _organismGroupService.Dispose();
                components?.Dispose();
            }

            // The base call runs whether or not disposing is true, so the inherited form always
            // releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fetches all groups once and then builds one fluent editor chain: OnDtoLoaded fills the
        /// editors, AddRowAction writes them back, the handler registered with true clears them,
        /// and OnResultLoaded flags empty required fields.
        /// </summary>
        private void AttachGrid()
        {
            // This list is read once here and later handed to the grid through BindRows together
            // with the service's GridProjection.
            var organismGroups = _organismGroupService.GetAllEntities();

            // The row action copies the editor text back into the entity. The text boxes force
            // upper case, so Code, Name, ShortName and Abbreviation are always saved in capitals.
            this.LoadGrid<OrganismGroup, OrganismGroupDTO>(query => query, editor => editor
                .AddHeaderControls(new Control[] { _expressTextBoxCode })
                .AddToolbarControls(new Control[] { _expressButtonComments, _expressQuantityButton })
                .OnDtoLoaded((OrganismGroupDTO entity) =>
                {
                    // The editors are filled before either lookup starts, so the text appears at
                    // once while the count and the comments arrive later.
                    _expressTextBoxCode.Text = entity.Code;
                    _expressTextBoxShortName.Text = entity.ShortName;
                    _expressTextBoxAbbreviation.Text = entity.Abbreviation;
                    _expressTextBoxName.Text = entity.Name;

                    // Both lookups run off the UI thread and finish in any order. Switching rows
                    // quickly can let an older group's count or comments arrive after the newer
                    // row has loaded, because neither result is checked against the current
                    // SelectedId.
                    UpdateNumberOfOrganismsAsync(entity.Id);
                    UpdateCommentsAsync(entity.Id);
                })
                .AddRowAction((entity, isNew) =>
                {
                    // isNew is not used, so a new group and an existing group receive the same
                    // four values.
                    entity.Code = _expressTextBoxCode.Text;
                    entity.Name = _expressTextBoxName.Text;
                    entity.ShortName = _expressTextBoxShortName.Text;
                    entity.Abbreviation = _expressTextBoxAbbreviation.Text;
                })
                .AddEventHandler((sender, e) =>
                {
                    // This resets every editor and zeroes the assigned count so that values from
                    // the previously shown group do not carry over.
                    _expressTextBoxCode.Clear();
                    _expressTextBoxShortName.Clear();
                    _expressButtonComments.ClearComments();
                    _expressTextBoxAbbreviation.Clear();
                    _expressTextBoxName.Clear();
                    _expressQuantityButton.SelectedAmount = 0;
                }, true)
                .OnResultLoaded(parameter =>
                {
                    // Code and Name are required. Each empty field is flagged on its own, so the
                    // user sees both errors at once rather than one at a time.
                    if (string.IsNullOrWhiteSpace(_expressTextBoxCode.Text))
                        {
                        // Whitespace-only text counts as empty, so a code made only of spaces is
                        // rejected just like a blank one.
                        SetFieldError(_expressTextBoxCode, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        parameter.HasErrors = true;
                    }

                    // ShortName and Abbreviation are never checked, so either can be saved blank.
                    if (string.IsNullOrWhiteSpace(_expressTextBoxName.Text))
                    {
                        SetFieldError(_expressTextBoxName, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                        parameter.HasErrors = true;
                    }
                })
                .BindControl(x => x.Code, _expressTextBoxCode, "", false, "", false, false)
                .BindValue(x => x.Code, _expressTextBoxCode, edit => edit.Text)
                .BindValue(x => x.Name, _expressTextBoxName, edit => edit.Text)
                .BindValue(x => x.ShortName, _expressTextBoxShortName, edit => edit.Text)
                .BindValue(x => x.Abbreviation, _expressTextBoxAbbreviation, edit => edit.Text)
                .OnQueryBuilt(grid => grid
                    .BindRows(organismGroups, _organismGroupService.GridProjection, GridDataSourceType.FeedBack)
                    .WithMultiSelect(true)
                    .ConfigureColumn(x => x.Code
                        , column => column.WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                        , null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.Name
                        , column => column.WithCaption(ResourceStrings.GetString2(160931))
                        , null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.ShortName
                        , column => column.WithCaption(ResourceStrings.GetString2(251262))
                        , null, null, null, false, Priority2.None, null, false)
                    .ConfigureColumn(x => x.StatusFormatted
                        , column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                        , null, null, null, false, Priority2.None, null, false)),
                null, false, true);

            // These handlers are added after the grid is attached. They show the comment adorner
            // and the quantity indicator only while this form is active, so they do not draw over
            // other windows.
            Activated += OrganismGroupForm_Activated;
            // Deactivate reverses Activated by hiding both overlays.
            Deactivate += OrganismGroupForm_Deactivate;
        }

        /// <summary>
        /// Lets the user pick the group's organisms in a relation browser. On OK it sends the
        /// chosen ids to UpdateOrganisms and updates the indicator from the same list.
        /// </summary>
        private void _expressQuantityButton__buttonClickedEvent(object sender, EventArgs e)
        {
            // Organisms can be assigned only to a group that has an id, so an unsaved new row does
            // nothing here.
            if (!SelectedId.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251607), false, false, ParentFormState.Unlocked);

            // The splash covers building the dialog and is closed before the browser is shown, so
            // it never sits on top of the modal dialog.
            var frm = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // The browser lists OrganismDTO rows and offers OrganismEditForm for editing; both
            // sort stages use the Code and Name columns in descending order. The returned binder
            // holds the selection and is read only after OK.
            var binder = frm.ShowBrowserForSource<OrganismDTO, OrganismEditForm>(this, ResourceStrings.GetString2(17379), query => query
                    .SortBy(columns => columns
                        .AddEditableColumn(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending)
                    .ThenSortBy(columns => columns
                        .AddEditableColumn(x => x.Code, column => column.WithCaption(ResourceStrings.GetString2(160893)), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                        .AddEditableColumn(x => x.Name, column => column.WithCaption(ResourceStrings.GetString2(160931)), null, null, null, null, false, Priority2.None, null, null, null, null, false), ColumnSortOrder.Descending),
                false);
            // Any result other than OK leaves the assignments and the indicator as they were.
            if (WinFormsHelpers.ShowDialogTracked(frm, this) == DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                // The ids come from the browser's final selection, and UpdateOrganisms receives
                // the full list, so an empty list is passed through as is rather than skipped.
                var categoryIds = binder.GetIds().ToList();

                // The count comes straight from the chosen ids, so no new count query is needed;
                // for example, three chosen ids set SelectedAmount to 3.
                var organismCategoriesCount = categoryIds.Count;
                // SelectedId was checked at the top of the handler, so Value is present here; this
                // call runs on the UI thread while the splash is shown.
                _organismGroupService.UpdateOrganisms(SelectedId.Value, categoryIds);
                // With no organisms chosen the indicator is hidden and SelectedAmount keeps its
                // previous value; it is updated only when the list has entries.
                if (categoryIds.Any())
                {
                    _expressQuantityButton.ShowUIManager(true);
                    _expressQuantityButton.SelectedAmount = organismCategoriesCount;
                }
                else
                {
                    _expressQuantityButton.ShowUIManager(false);
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Reads the group's comment text on a worker thread and then replaces the comment button's
        /// contents on the UI thread.
        /// </summary>
        private void UpdateCommentsAsync(int id)
        {
            Task.Run(() =>
            {
                // A separate service instance is created and disposed for each background call, so
                // this thread never shares _organismGroupService with the UI thread.
                using (var organismGroupService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrganismGroupService>())
                {
                    return organismGroupService.GetCommentById(id);
                }
            }).ContinueWith(task =>
            {
                // task.Result rethrows here if the background lookup faulted, and the continuation
                // has no catch, so a failed comment load leaves the button holding the previous
                // group's comments.
                var comments = task.Result;
                // The continuation does not run on the UI thread, so the button is touched only
                // inside the InvokeOnUiThread3 callback.
                InvokeOnUiThread3(() =>
                {
                    // Clearing before AddComment stops the previous group's comment from staying
                    // alongside the new one.
                    _expressButtonComments.ClearComments();
                    _expressButtonComments.AddComment(comments);
                    _expressButtonComments.RefreshBadge();
                });
            });
        }

        /// <summary>
        /// Reads the number of organisms assigned to the group off the UI thread and applies it to
        /// the quantity button.
        /// </summary>
        private void UpdateNumberOfOrganismsAsync(int id)
        {
            Task.Run(() =>
            {
                // Same pattern as the comment lookup: a short-lived service per call, disposed
                // before the count is passed back to the UI thread.
                using (var organismGroupService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrganismGroupService>())
                {
                    return organismGroupService.GetOrganismCount(id);
                }
            }).ContinueWith(task =>
            {
                var numberOfOrganisms = task.Result;
                InvokeOnUiThread3(() =>
                {
                    // For example, a count of 4 sets SelectedAmount to 4 and shows the indicator,
                    // and a count of 0 sets it to 0 and hides the indicator.
                    _expressQuantityButton.SelectedAmount = numberOfOrganisms;
                    // The quantity indicator is shown only when at least one organism is assigned;
                    // a count of zero hides it.
                    _expressQuantityButton.ShowUIManager(numberOfOrganisms > 0);
                });
            });
        }

        /// <summary>
        /// With no selected group the button keeps what it already holds. Otherwise the read runs
        /// synchronously on the UI thread, which waits until the service returns.
        /// </summary>
        private void buttonComments2_OnOpenComment(object sender, EventArgs e)
        {
            // This check is what stops SelectedId.Value in _GetComments from throwing
            // InvalidOperationException.
            if (SelectedId == null)
                return;

            // The BeforeSave handler reloads the stored comments before the edit.
            var comments = _GetComments();
            _expressButtonComments.ClearComments();
            _expressButtonComments.AddComment(comments);
            _expressButtonComments.RefreshBadge();
        }

        /// <summary>
        /// Handles AfterSave as an async void event handler: the UI thread is freed while
        /// UpdateComments runs, and CloseSplash follows once the task finishes.
        /// </summary>
        private async void ExpressButtonCommentsHandle(object sender, EventArgs e)
        {
            // Comments belong to a saved group; without a selected id there is nothing to save
            // them against.
            if (!SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, true, ParentFormState.Unlocked);
            // The comment is read from the button on the UI thread before the task starts, so only
            // the captured value crosses to the worker thread.
            var comment = _expressButtonComments.GetSelectionKey();
            // SelectedId is read inside the background task, after the splash is shown, so it is
            // the selection at the moment the task runs.
            await Task.Run(() => _organismGroupService.UpdateComments(SelectedId.Value, comment));
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Paired with the Deactivate handler; activating the form turns on both the comment
        /// adorner and the quantity indicator.
        /// </summary>
        private void OrganismGroupForm_Activated(object sender, EventArgs e)
        {
            _expressButtonComments.SetAdornerVisible(true);
            // Activation shows the indicator even when the count is zero.
            // UpdateNumberOfOrganismsAsync hides it again on the next row load.
            _expressQuantityButton.ShowUIManager(true);
        }

        private void OrganismGroupForm_Deactivate(object sender, EventArgs e)
        {
            _expressButtonComments.SetAdornerVisible(false);
            _expressQuantityButton.ShowUIManager(false);
        }

        /// <summary>
        /// Returns every organism from the service whatever the selection, unlike GetForeignIds,
        /// which depends on SelectedId.
        /// </summary>
        public IList<OrganismDTO> GetPrimaryAllElements() => _organismGroupService.GetOrganisms();

        /// <summary>
        /// When no group is selected, an empty list is returned instead of querying the service, so
        /// the browser opens with nothing preselected.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            if (!SelectedId.HasValue)
            {
                IList<int> temporaryOutput = new List<int>();
                return temporaryOutput;
            }

            return _organismGroupService.GetOrganismIds(SelectedId.Value);
        }

        /// <summary>
        /// This assumes SelectedId has a value; its only caller checks that before running it on a
        /// worker thread.
        /// </summary>
        private string _GetComments() => _organismGroupService.GetCommentById(SelectedId.Value);

        /// <summary>
        /// Creates the editors, labels and buttons and places them in topPanel. BeginInit and
        /// SuspendLayout on the inherited panels and editor properties hold back layout until the
        /// matching EndInit and ResumeLayout calls at the end. All four text boxes use
        /// CharacterCasing.Upper, and both buttons start disabled. Tab order runs Code 0, Name 1,
        /// ShortName 2, Abbreviation 3, quantity button 4 and comments button 5, while the status
        /// boxes set TabStop to false.
        /// </summary>
        private void InitializeComponent()
        {
            this._statusBoxCode = new LabeledStatusBox();
            this._statusBoxName = new LabeledStatusBox();
            this._labelShortName = new LabelControl();
            this._labelAbbreviation = new LabelControl();
            this._expressTextBoxCode = new AdvancedTextEdit();
            this._expressTextBoxShortName = new AdvancedTextEdit();
            this._expressTextBoxName = new AdvancedTextEdit();
            this._expressTextBoxAbbreviation = new AdvancedTextEdit();
            this._expressButtonComments = new CommentButton();
            this._expressQuantityButton = new ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxShortName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxAbbreviation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this._expressQuantityButton);
            this.topPanel.Controls.Add(this._expressButtonComments);
            this.topPanel.Controls.Add(this._expressTextBoxAbbreviation);
            this.topPanel.Controls.Add(this._expressTextBoxName);
            this.topPanel.Controls.Add(this._expressTextBoxShortName);
            this.topPanel.Controls.Add(this._expressTextBoxCode);
            this.topPanel.Controls.Add(this._labelAbbreviation);
            this.topPanel.Controls.Add(this._labelShortName);
            this.topPanel.Controls.Add(this._statusBoxName);
            this.topPanel.Controls.Add(this._statusBoxCode);
            this.topPanel.Size = new Size(795, 275);
            this.topPanel.Controls.SetChildIndex(this._statusBoxCode, 0);
            this.topPanel.Controls.SetChildIndex(this._statusBoxName, 0);
            this.topPanel.Controls.SetChildIndex(this._labelShortName, 0);
            this.topPanel.Controls.SetChildIndex(this._labelAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this._expressTextBoxCode, 0);
            this.topPanel.Controls.SetChildIndex(this._expressTextBoxShortName, 0);
            this.topPanel.Controls.SetChildIndex(this._expressTextBoxName, 0);
            this.topPanel.Controls.SetChildIndex(this._expressTextBoxAbbreviation, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this._expressButtonComments, 0);
            this.topPanel.Controls.SetChildIndex(this._expressQuantityButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 279);
            this.gridPanel.Size = new Size(795, 326);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(716, 0);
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
            this.reportGrid.Size = new Size(795, 322);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(795, 4);
            // 
            // _statusBoxCode
            // 
            this._statusBoxCode.Appearance.FontSizeDelta = 1;
            this._statusBoxCode.Appearance.Options.UseFont = true;
            this._statusBoxCode.LabelText = ResourceStrings.GetString2(160893);
            this._statusBoxCode.Location = new Point(15, 14);
            this._statusBoxCode.Name = ResourceStrings.GetString2(158997);
            this._statusBoxCode.BadgeVisible = true;
            this._statusBoxCode.Size = new Size(52, 19);
            this._statusBoxCode.TabIndex = 25;
            this._statusBoxCode.TabStop = false;
            // 
            // _statusBoxName
            // 
            this._statusBoxName.Appearance.FontSizeDelta = 1;
            this._statusBoxName.Appearance.Options.UseFont = true;
            this._statusBoxName.LabelText = ResourceStrings.GetString2(160931);
            this._statusBoxName.Location = new Point(15, 41);
            this._statusBoxName.Name = ResourceStrings.GetString2(158894);
            this._statusBoxName.BadgeVisible = true;
            this._statusBoxName.Size = new Size(52, 19);
            this._statusBoxName.TabIndex = 26;
            this._statusBoxName.TabStop = false;
            // 
            // _labelShortName
            // 
            this._labelShortName.Appearance.FontSizeDelta = 1;
            this._labelShortName.Appearance.Options.UseFont = true;
            this._labelShortName.Location = new Point(15, 68);
            this._labelShortName.Name = ResourceStrings.GetString2(160096);
            this._labelShortName.Size = new Size(65, 14);
            this._labelShortName.TabIndex = 27;
            this._labelShortName.Text = ResourceStrings.GetString2(251262);
            // 
            // _labelAbbreviation
            // 
            this._labelAbbreviation.Appearance.FontSizeDelta = 1;
            this._labelAbbreviation.Appearance.Options.UseFont = true;
            this._labelAbbreviation.Location = new Point(15, 95);
            this._labelAbbreviation.Name = ResourceStrings.GetString2(160634);
            this._labelAbbreviation.Size = new Size(68, 14);
            this._labelAbbreviation.TabIndex = 28;
            this._labelAbbreviation.Text = ResourceStrings.GetString2(251186);
            // 
            // _expressTextBoxCode
            // 
            this._expressTextBoxCode.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._expressTextBoxCode.Location = new Point(104, 11);
            this._expressTextBoxCode.Name = ResourceStrings.GetString2(183360);
            this._expressTextBoxCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this._expressTextBoxCode.Size = new Size(464, 20);
            this._expressTextBoxCode.TabIndex = 0;
            // 
            // _expressTextBoxShortName
            // 
            this._expressTextBoxShortName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._expressTextBoxShortName.Location = new Point(104, 65);
            this._expressTextBoxShortName.Name = ResourceStrings.GetString2(251224);
            this._expressTextBoxShortName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._expressTextBoxShortName.Size = new Size(464, 20);
            this._expressTextBoxShortName.TabIndex = 2;
            // 
            // _expressTextBoxName
            // 
            this._expressTextBoxName.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._expressTextBoxName.Location = new Point(104, 38);
            this._expressTextBoxName.Name = ResourceStrings.GetString2(163924);
            this._expressTextBoxName.Properties.CharacterCasing = CharacterCasing.Upper;
            this._expressTextBoxName.Size = new Size(464, 20);
            this._expressTextBoxName.TabIndex = 1;
            // 
            // _expressTextBoxAbbreviation
            // 
            this._expressTextBoxAbbreviation.Format = LIS.Express.Controls.AdvancedTextEdit.Enum.TextFormat.Text;
            this._expressTextBoxAbbreviation.Location = new Point(104, 92);
            this._expressTextBoxAbbreviation.Name = ResourceStrings.GetString2(251416);
            this._expressTextBoxAbbreviation.Properties.CharacterCasing = CharacterCasing.Upper;
            this._expressTextBoxAbbreviation.Size = new Size(464, 20);
            this._expressTextBoxAbbreviation.TabIndex = 3;
            // 
            // _expressButtonComments
            // 
            this._expressButtonComments.ButtonText = ResourceStrings.GetString2(17804);
            this._expressButtonComments.Enabled = false;
            this._expressButtonComments.Location = new Point(594, 41);
            this._expressButtonComments.Name = ResourceStrings.GetString2(245051);
            this._expressButtonComments.Size = new Size(108, 23);
            this._expressButtonComments.TabIndex = 5;
            // 
            // _expressQuantityButton
            // 
            this._expressQuantityButton.ButtonText = ResourceStrings.GetString2(17379);
            this._expressQuantityButton.Enabled = false;
            this._expressQuantityButton.Location = new Point(594, 11);
            this._expressQuantityButton.Name = ResourceStrings.GetString2(251650);
            this._expressQuantityButton.SelectedAmount = 0;
            this._expressQuantityButton.Size = new Size(108, 28);
            this._expressQuantityButton.TabIndex = 4;
            this._expressQuantityButton.TotalAmount = 0;
            this._expressQuantityButton._buttonClickedEvent += new ExpressQuantityButton.ButtonClickedEvent(this._expressQuantityButton__buttonClickedEvent);
            // 
            // OrganismGroupForm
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
            this.ClientSize = new Size(795, 605);
            this.MaximumSize = new Size(829, 3000);
            this.MinimumSize = new Size(829, 667);
            this.Name = ResourceStrings.GetString2(251675);
            this.Text = ResourceStrings.GetString2(17348);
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
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxShortName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._expressTextBoxAbbreviation.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
