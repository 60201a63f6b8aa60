/*
 * Edits the microbiology clinical ranges of one test: a grid lists the ranges, and a details panel
 * holds the checked organisms and culture quantities, an optional organism count, a result flag
 * and a report comment. A generic entity editor, set up in InitializeEditor, does the loading and
 * saving. It calls back into this form through the hooks wired in ConfigureEditor, which move
 * values between the controls and a ClinicalRangeMicroDetails object. SaveRelations writes the
 * relations keyed by the range Id, and comments go through the comment button's save events for
 * the row in RowLimit. The testId field scopes the grid filter, the predicate and every saved
 * range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.ClinicalRange;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using EnumExtensions = MIVITIX.Core.Shared.Utils.EnumUtils;

namespace App.Billing
{
    /// <summary>
    /// Builds on EntityEditForm, which supplies the grid, the panels, the error providers, RowLimit
    /// and SetFieldError used below.
    /// </summary>
    internal class MicroClinicalRangeForm : EntityEditForm
    {
        /// <summary>
        /// Test whose ranges this form edits. A value of 0 only drops the grid filter (see
        /// GetSourceFilter), and ReadDetails still writes it into every range.
        /// </summary>
        private readonly int testId;
        /// <summary>
        /// Resolved once in the constructor. Each service call creates its own
        /// IClinicalRangeMicrobiologyServices from it and disposes that instance in a using block.
        /// </summary>
        private readonly IProviderService serviceFactory;

        private IContainer components;
        private PanelControl detailsPanel;
        private ComboBoxEdit flagComboBox;
        private LabeledStatusBox moreThanLabel;
        /// <summary>
        /// Holds the organism count. The designer sets it to integer input, and InitializeControls
        /// sets its range and allows null input.
        /// </summary>
        private SpinEdit moreThanSpinEdit;
        private RelationSelector cultureQuantitySelector;
        /// <summary>
        /// The Ids checked in this selector and in cultureQuantitySelector become details.Organisms
        /// and details.CultureQuantities in ReadDetails.
        /// </summary>
        private RelationSelector organismSelector;
        private LabeledStatusBox flagLabel;
        private LabelControl organismsLabel;
        /// <summary>
        /// Comment button for the range's report comment. ShowDetails drives its badge, and the
        /// Activated and Deactivate handlers drive its adorner.
        /// </summary>
        private CommentButton statusLookup;

        /// <summary>
        /// InitializeComponent must run first so that the controls exist before handlers are
        /// attached and before InitializeControls binds them.
        /// </summary>
        public MicroClinicalRangeForm(int testId)
        {
            InitializeComponent();
            this.testId = testId;
            serviceFactory = GlobalConfiguration.Current.Services.Get<IProviderService>();
            // The comment button's adorner is shown only while this form is active.
            Activated += ShowButtons;
            Deactivate += HideButtons;
            statusLookup.WithTypeComment(ButtonComments.TypeComment.Comment);
            // Comments are read and written around the comment button's own save, and only for the
            // selected row.
            statusLookup.BeforeSave += LoadComments;
            statusLookup.AfterSave += SaveComments;
            // Runs after testId is stored, because the source filter and predicate built for the
            // editor read that field.
            InitializeControls();
        }

        /// <summary>
        /// LoadFlags runs first so the flag list is filled before the editor loads and shows a row.
        /// </summary>
        private void InitializeControls()
        {
            LoadFlags();
            InitializeEditor();
            InitializeOrganisms();
            InitializeCultureQuantities();
            // The count runs from 0 up to int.MaxValue, so the (int) cast in ReadDetails never
            // overflows.
            moreThanSpinEdit.Properties.MinValue = decimal.Zero;
            moreThanSpinEdit.Properties.MaxValue = new decimal(int.MaxValue);
            // Null input lets the count be blank, which ReadDetails stores as null.
            moreThanSpinEdit.Properties.AllowNullInput = DefaultBoolean.True;
        }

        private void InitializeEditor()
        {
            // The editor instance is configured by ConfigureEditor, where every other detail hook
            // of this form is registered.
            LoadEntities<ClinicalRangeMicroDTO, ClinicalRangeMicroDetails, ClinicalRangeMicroGrid>(ConfigureEditor, null, false, true);
        }

        /// <summary>
        /// Organisms and culture quantities are written in separate calls keyed by the range Id, so
        /// the range must already have its Id.
        /// </summary>
        private void SaveRelations(ClinicalRangeMicroDetails details)
        {
            // A new service instance serves each call and is disposed once both updates return. If
            // UpdateOrganisms throws, UpdateCultureQuantities is never reached.
            using (IClinicalRangeMicrobiologyServices services = serviceFactory.Create<ClinicalRangeMicrobiologyServices>())
            {
                // ReadDetails fills these with List<int>, which implements
                // IReadOnlyCollection<int>, so the cast holds for lists built there.
                services.UpdateOrganisms(details.Id, details.Organisms);
                services.UpdateCultureQuantities(details.Id, details.CultureQuantities);
            }
        }

        /// <summary>
        /// Candidate organisms load with no preset selection. A row's organisms are checked later
        /// in ShowDetails.
        /// </summary>
        private void InitializeOrganisms()
        {
            // Binds the organism lookup with OrganismEditForm as its edit form. Title id 17379 is
            // the same string the grid's organism column uses as its caption. Both sort steps pass
            // AddOrganismColumns in descending order, and the dropdown data shows Code and Name.
            organismSelector
                .BindLoader<OrganismDTO, OrganismGlassDTO, OrganismEditForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(17379),
                    query => query
                        .OrderBy(AddOrganismColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(AddOrganismColumns, ColumnSortOrder.Descending))
                .InitializeData<OrganismDTO, OrganismGlassDTO>(binder => binder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null));
            // These settings override the designer values that made the check panel and warning
            // visible.
            organismSelector.ToggleCustomization();
            organismSelector.Enabled = true;
            organismSelector.WarningVisible = false;
            organismSelector.CheckPanelVisible = false;
        }

        private void InitializeCultureQuantities()
        {
            // Same setup as InitializeOrganisms, using the culture quantity types and string id
            // 218379, which the grid's culture quantity column also uses as its caption.
            cultureQuantitySelector
                .BindLoader<CultureQuantityDTO, CultureQuantityGlassDTO, CultureQuantityForm>(
                    Enumerable.Empty<int>(),
                    ResourceStrings.GetString2(218379),
                    query => query
                        .OrderBy(AddCultureQuantityColumns, ColumnSortOrder.Descending)
                        .ThenOrderBy(AddCultureQuantityColumns, ColumnSortOrder.Descending))
                .InitializeData<CultureQuantityDTO, CultureQuantityGlassDTO>(binder => binder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null));
            // Same overrides of the designer values as for the organism selector.
            cultureQuantitySelector.ToggleCustomization();
            cultureQuantitySelector.Enabled = true;
            cultureQuantitySelector.WarningVisible = false;
            cultureQuantitySelector.CheckPanelVisible = false;
        }

        /// <summary>
        /// Columns for the organism lookup grid. Status has its own caption and fits its width to
        /// its content.
        /// </summary>
        private static void AddOrganismColumns(GridColumnConfigurator<OrganismGlassDTO> columns)
        {
            // Code and Name keep the defaults, and only the status column gets a caption and a
            // best-fit width. Caption id 13842 is shared with the culture quantity status column
            // and the grid's active column.
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        private static void AddCultureQuantityColumns(GridColumnConfigurator<CultureQuantityGlassDTO> columns)
        {
            // Mirrors AddOrganismColumns for culture quantity rows.
            columns
                .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.StatusFormatted,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Filter on the grid's DTO rows, applied through WithSourceFilter in ConfigureGrid.
        /// </summary>
        private Expression<Func<ClinicalRangeMicroDTO, bool>> GetSourceFilter()
        {
            // A testId of 0 returns no filter, so the grid lists ranges for every test.
            if (testId == 0)
            {
                return null;
            }
            // The lambda captures the readonly testId, so the filter stays fixed for the life of
            // the form.
            return x => x.TestId == testId;
        }

        /// <summary>
        /// Unlike the source filter, this always compares TestId, including when testId is 0.
        /// </summary>
        private Expression<Func<ClinicalRangeMicroDetails, bool>> GetPredicate()
        {
            // Example: with testId 0 this matches only details whose TestId is 0, while the grid
            // shows ranges of every test.
            return x => x.TestId == testId;
        }

        private void ShowButtons(object sender, EventArgs e)
        {
            statusLookup.SetAdornerVisible(true);
        }

        private void HideButtons(object sender, EventArgs e)
        {
            statusLookup.SetAdornerVisible(false);
        }

        /// <summary>
        /// BeforeSave handler of the comment button. It fills the button with the stored report
        /// comment of the selected range.
        /// </summary>
        private void LoadComments(object sender, EventArgs e)
        {
            // Comments belong to one saved range. With no row selected there is nothing to load.
            if (!RowLimit.HasValue)
            {
                return;
            }

            // Locks the parent form while the read runs. The splash is closed inside the using
            // block below.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110591), false, true, ParentFormState.Locked);
            using (IClinicalRangeMicrobiologyServices services = serviceFactory.Create<ClinicalRangeMicrobiologyServices>())
            {
                // Reads the active ranges and takes the comment of the selected row. If that row
                // is not among the actives, comment is null.
                string comment = services.GetActives()
                    .Select(x => new { x.Id, x.ReportComment })
                    .FirstOrDefault(x => x.Id == RowLimit.Value)?.ReportComment;
                // The list is cleared before adding, so comments from an earlier row never pile
                // up.
                statusLookup.ClearComments();
                statusLookup.AddComment(comment);
                statusLookup.RefreshBadge();
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// AfterSave handler. Being async void, it returns control to the comment button at the
        /// await while UpdateComments runs on a thread-pool thread.
        /// </summary>
        private async void SaveComments(object sender, EventArgs e)
        {
            if (!RowLimit.HasValue)
            {
                return;
            }

            // The splash locks the parent form while the save runs, so the comment cannot be
            // edited mid-save.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingComments, false, true, ParentFormState.Locked);
            // The using block spans the await, so the service is disposed only after the update
            // completes.
            using (IClinicalRangeMicrobiologyServices services = serviceFactory.Create<ClinicalRangeMicrobiologyServices>())
            {
                // The RowLimit guard above ensures Value is set when the lambda runs.
                await Task.Run(() => services.UpdateComments(RowLimit.Value, statusLookup.GetSelectionKey()));
                // Runs after the await on the captured context and closes the splash opened above.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Fills the flag combo with the display text of each ResultFlagMicro value. ShowDetails
        /// and ReadDetails map between that text and the enum.
        /// </summary>
        private void LoadFlags()
        {
            // None is left out so the user must pick a real flag. A range whose flag is None shows
            // with no selection (see ShowDetails).
            IEnumerable<ResultFlagMicro> flags = Enum.GetValues(typeof(ResultFlagMicro))
                .Cast<ResultFlagMicro>()
                .Except(new[] { ResultFlagMicro.None });
            foreach (ResultFlagMicro flag in flags)
            {
                // Items come from EnumUtils (aliased EnumExtensions), while ShowDetails and
                // ReadDetails use EnumHelper. Both must produce the same text for a flag to
                // round-trip through the combo.
                flagComboBox.Properties.Items.Add(EnumExtensions.ValueToString(flag, true));
            }
        }

        /// <summary>
        /// Copies a details object into the controls, the reverse of ReadDetails.
        /// </summary>
        private void ShowDetails(ClinicalRangeMicroDetails details)
        {
            // A null or empty list commits an empty selection, so no checks remain from the row
            // shown before.
            if (details.Organisms == null || !details.Organisms.Any())
            {
                organismSelector.CommitSelection();
            }
            else
            {
                organismSelector.SyncSelection(details.Organisms);
            }

            if (details.CultureQuantities == null || !details.CultureQuantities.Any())
            {
                cultureQuantitySelector.CommitSelection();
            }
            else
            {
                cultureQuantitySelector.SyncSelection(details.CultureQuantities);
            }

            if (details.Flag != ResultFlagMicro.None)
            {
                // Selects by text, so it relies on LoadFlags having added the identical string.
                flagComboBox.SelectedItem = EnumHelper.ValueToString(details.Flag, true);
            }
            else
            {
                // An index of -1 clears the combo so the Flag field reads as empty and fails
                // validation until a flag is chosen.
                flagComboBox.SelectedIndex = -1;
            }

            // MoreThanOrganisms may be null, which leaves the spin editor blank. The editor allows
            // null input for this case.
            moreThanSpinEdit.EditValue = details.MoreThanOrganisms;
            // The badge tracks only whether this range has a report comment. The text itself is
            // fetched on demand by LoadComments.
            statusLookup.SetBadgeVisible(!string.IsNullOrEmpty(details.ReportComment));
        }

        /// <summary>
        /// Copies the controls back into details, the reverse of ShowDetails.
        /// </summary>
        private void ReadDetails(ClinicalRangeMicroDetails details, bool isNew)
        {
            // The range is always bound to this form's test, whatever it held before.
            details.TestId = testId;
            // ToList takes a fresh list for each collection, so later checks in the selectors do
            // not change the lists already read.
            details.Organisms = organismSelector.CheckedIds.ToList();
            details.CultureQuantities = cultureQuantitySelector.CheckedIds.ToList();
            // Only a positive whole count is stored; zero, a blank editor or any non-decimal value
            // becomes null. The cast truncates, so 5.9 would be stored as 5, though the editor is
            // set to integer input.
            details.MoreThanOrganisms = moreThanSpinEdit.EditValue is decimal moreThan && moreThan > decimal.Zero
                ? (int)moreThan
                : null;
            // The as cast yields null when nothing is selected, which maps to None below.
            string flag = flagComboBox.SelectedItem as string;
            // An empty or missing selection maps back to ResultFlagMicro.None, the value LoadFlags
            // keeps out of the list.
            details.Flag = !string.IsNullOrEmpty(flag)
                ? EnumHelper.StringToValue<ResultFlagMicro>(flag)
                : ResultFlagMicro.None;
        }

        /// <summary>
        /// Marks missing required fields on the shared ValidationState. It only sets HasErrors and
        /// never clears it, so errors from other checks are kept.
        /// </summary>
        private void ValidateDetails(ValidationState state)
        {
            // Example: an EditValue of null or 0m sets the error, and 3m passes. A non-null value
            // that is not a decimal passes here, but ReadDetails stores null for it.
            object moreThanValue = moreThanSpinEdit.EditValue;
            // A blank or zero count is treated as missing, the same rule ReadDetails uses to store
            // null. The error icon is placed on organismsLabel, not on the spin editor.
            if (moreThanValue == null || (moreThanValue is decimal moreThan && moreThan <= decimal.Zero))
            {
                SetFieldError(organismsLabel, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // An empty string item counts as no selection, as well as a negative index.
            if (flagComboBox.SelectedIndex < 0 || (flagComboBox.SelectedItem is string flag && flag.Length == 0))
            {
                // Example: after ClearDetails the index is -1 and this check fails; any listed
                // flag passes.
                SetFieldError(flagComboBox, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }

        /// <summary>
        /// Resets every detail input, including comments, so a new range starts empty.
        /// </summary>
        private void ClearDetails(object sender, EventArgs e)
        {
            // Committing with nothing checked empties both selectors, as ShowDetails does for a
            // range with no links.
            organismSelector.CommitSelection();
            cultureQuantitySelector.CommitSelection();
            moreThanSpinEdit.EditValue = null;
            flagComboBox.SelectedIndex = -1;
            statusLookup.ClearComments();
        }

        /// <summary>
        /// Registers this form's methods on the editor's named hooks in one chain. SaveRelations is
        /// registered on both AddSaving and AddDeleted, and ClearDetails is passed with true to
        /// AddValidating. statusLookup is the one control given to AddNewControls.
        /// </summary>
        private void ConfigureEditor(EntityEditor2<ClinicalRangeMicroDTO, ClinicalRangeMicroDetails, ClinicalRangeMicroGrid> editor)
        {
            editor
                .AddNewControls(new Control[] { statusLookup })
                .AddSaved(ShowDetails)
                .AddValueChanged(ReadDetails)
                .AddSaving(SaveRelations)
                .AddDeleted(SaveRelations)
                .AddLoaded(ValidateDetails)
                .AddValidating(ClearDetails, true)
                .AddPredicate(GetPredicate)
                .AddGridLoaded(ConfigureGrid);
        }

        /// <summary>
        /// Organism, culture quantity and flag columns cannot be sorted. The count and active
        /// columns can.
        /// </summary>
        private void ConfigureGrid(EntityGridController<ClinicalRangeMicroDTO, ClinicalRangeMicroGrid> gridController)
        {
            // Applies the testId source filter, then adds the columns. Flag cells show the enum as
            // text through the same ValueToString used for the combo items.
            gridController
                .WithSourceFilter(GetSourceFilter())
                .AddColumn(x => x.OrganismDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(17379)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.CultureQuantityDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(218379)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowSort(false),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.MoreThanOrganisms,
                    column => column.WithCaption(ResourceStrings.GetString2(404777)).WithWidth(100),
                    null, null, null, false, Priority2.None, null, false)
                .AddColumn(x => x.Flag,
                    column => column.WithCaption(ResourceStrings.GetString2(145293)).WithWidth(100).WithAllowSort(false),
                    null, flag => EnumExtensions.ValueToString(flag, true), null, false, Priority2.None, null, false)
                .AddColumn(x => x.ActiveDisplay,
                    column => column.WithCaption(ResourceStrings.GetString2(13842)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Disposes the designer container when disposing, and always lets the base form release
        /// its own resources afterward.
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
        /// Designer layout: builds the detail controls, places them in the inherited top panel and
        /// sizes the form. It turns on the selectors' check panel and warning, which
        /// InitializeOrganisms and InitializeCultureQuantities later turn off.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MicroClinicalRangeForm));
            this.detailsPanel = new PanelControl();
            this.statusLookup = new CommentButton();
            this.organismsLabel = new LabelControl();
            this.flagComboBox = new ComboBoxEdit();
            this.moreThanLabel = new LabeledStatusBox();
            this.moreThanSpinEdit = new SpinEdit();
            this.cultureQuantitySelector = new RelationSelector();
            this.organismSelector = new RelationSelector();
            this.flagLabel = new LabeledStatusBox();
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
            ((ISupportInitialize)(this.detailsPanel)).BeginInit();
            this.detailsPanel.SuspendLayout();
            ((ISupportInitialize)(this.flagComboBox.Properties)).BeginInit();
            ((ISupportInitialize)(this.moreThanSpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.detailsPanel);
            this.topPanel.Size = new Size(819, 239);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.detailsPanel, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 243);
            this.gridPanel.Size = new Size(819, 342);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(729, 0);
            this.rightPanel.Size = new Size(90, 239);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new Size(90, 150);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new Point(0, 150);
            this.statusPanel.Size = new Size(90, 89);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Location = new Point(16, 0);
            // 
            // toolbar
            // 
            this.toolbar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.toolbar.Appearance.Options.UseBackColor = true;
            this.toolbar.Location = new Point(14, 10);
            // 
            // grid
            // 
            this.grid.AutoSizeColumns = true;
            this.grid.Size = new Size(819, 338);
            this.grid.Tag = ReportPart.Summary;
            this.grid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(819, 4);
            // 
            // detailsPanel
            // 
            this.detailsPanel.BorderStyle = BorderStyles.NoBorder;
            this.detailsPanel.Controls.Add(this.statusLookup);
            this.detailsPanel.Controls.Add(this.organismsLabel);
            this.detailsPanel.Controls.Add(this.flagComboBox);
            this.detailsPanel.Controls.Add(this.moreThanLabel);
            this.detailsPanel.Controls.Add(this.moreThanSpinEdit);
            this.detailsPanel.Controls.Add(this.cultureQuantitySelector);
            this.detailsPanel.Controls.Add(this.organismSelector);
            this.detailsPanel.Controls.Add(this.flagLabel);
            this.detailsPanel.Dock = DockStyle.Fill;
            this.detailsPanel.Location = new Point(0, 0);
            this.detailsPanel.Name = ResourceStrings.GetString2(159749);
            this.detailsPanel.Size = new Size(729, 239);
            this.detailsPanel.TabIndex = 10;
            // 
            // statusLookup
            // 
            this.statusLookup.ButtonText = ResourceStrings.GetString2(17804);
            this.statusLookup.Location = new Point(615, 10);
            this.statusLookup.Name = ResourceStrings.GetString2(293465);
            this.statusLookup.Size = new Size(104, 23);
            this.statusLookup.TabIndex = 94;
            this.statusLookup.UseAsyncLoad = false;
            // 
            // organismsLabel
            // 
            this.organismsLabel.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9.25F);
            this.organismsLabel.Appearance.Options.UseFont = true;
            this.organismsLabel.Location = new Point(129, 179);
            this.organismsLabel.Name = ResourceStrings.GetString2(301648);
            this.organismsLabel.Size = new Size(95, 14);
            this.organismsLabel.TabIndex = 93;
            this.organismsLabel.Text = ResourceStrings.GetString2(301691);
            // 
            // flagComboBox
            // 
            this.flagComboBox.Location = new Point(398, 174);
            this.flagComboBox.Name = ResourceStrings.GetString2(301724);
            this.flagComboBox.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.flagComboBox.Size = new Size(199, 20);
            this.flagComboBox.TabIndex = 89;
            // 
            // moreThanLabel
            // 
            this.moreThanLabel.AutoSize = true;
            this.moreThanLabel.LabelText = ResourceStrings.GetString2(301749);
            this.moreThanLabel.Location = new Point(3, 179);
            this.moreThanLabel.Name = ResourceStrings.GetString2(105557);
            this.moreThanLabel.BadgeVisible = true;
            this.moreThanLabel.ShowLabelToolTips = true;
            this.moreThanLabel.Size = new Size(65, 17);
            this.moreThanLabel.TabIndex = 86;
            this.moreThanLabel.TabStop = false;
            this.moreThanLabel.Tag = ResourceStrings.GetString2(105522);
            this.moreThanLabel.LabelToolTip = "";
            this.moreThanLabel.LabelUseMnemonic = false;
            // 
            // moreThanSpinEdit
            // 
            this.moreThanSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.moreThanSpinEdit.Location = new Point(70, 176);
            this.moreThanSpinEdit.Name = ResourceStrings.GetString2(301768);
            this.moreThanSpinEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.moreThanSpinEdit.Properties.IsFloatValue = false;
            this.moreThanSpinEdit.Properties.Mask.EditMask = ResourceStrings.GetString2(149460);
            this.moreThanSpinEdit.Size = new Size(53, 20);
            this.moreThanSpinEdit.TabIndex = 85;
            // 
            // cultureQuantitySelector
            // 
            this.cultureQuantitySelector.CheckText = ResourceStrings.GetString2(301793);
            this.cultureQuantitySelector.IsChecked = false;
            this.cultureQuantitySelector.IgnoredOnSearch = true;
            this.cultureQuantitySelector.Location = new Point(306, 10);
            this.cultureQuantitySelector.Margin = new System.Windows.Forms.Padding(0);
            this.cultureQuantitySelector.Name = ResourceStrings.GetString2(218842);
            this.cultureQuantitySelector.Padding = new System.Windows.Forms.Padding(3);
            this.cultureQuantitySelector.CheckPanelVisible = true;
            this.cultureQuantitySelector.ShowLoadingForm = true;
            this.cultureQuantitySelector.WarningVisible = true;
            this.cultureQuantitySelector.Size = new Size(294, 158);
            this.cultureQuantitySelector.TabIndex = 84;
            this.cultureQuantitySelector.UseSelectable = true;
            // 
            // organismSelector
            // 
            this.organismSelector.CheckText = ResourceStrings.GetString2(301838);
            this.organismSelector.IsChecked = false;
            this.organismSelector.IgnoredOnSearch = true;
            this.organismSelector.Location = new Point(0, 10);
            this.organismSelector.Margin = new System.Windows.Forms.Padding(0);
            this.organismSelector.Name = ResourceStrings.GetString2(218799);
            this.organismSelector.Padding = new System.Windows.Forms.Padding(3);
            this.organismSelector.CheckPanelVisible = true;
            this.organismSelector.ShowLoadingForm = true;
            this.organismSelector.WarningVisible = true;
            this.organismSelector.Size = new Size(294, 158);
            this.organismSelector.TabIndex = 82;
            this.organismSelector.UseSelectable = true;
            // 
            // flagLabel
            // 
            this.flagLabel.AutoSize = true;
            this.flagLabel.LabelText = ResourceStrings.GetString2(301867);
            this.flagLabel.Location = new Point(308, 177);
            this.flagLabel.Name = ResourceStrings.GetString2(105493);
            this.flagLabel.BadgeVisible = true;
            this.flagLabel.ShowLabelToolTips = true;
            this.flagLabel.Size = new Size(85, 19);
            this.flagLabel.TabIndex = 92;
            this.flagLabel.TabStop = false;
            this.flagLabel.Tag = ResourceStrings.GetString2(105522);
            this.flagLabel.LabelToolTip = "";
            this.flagLabel.LabelUseMnemonic = false;
            // 
            // MicroClinicalRangeForm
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
            this.ClientSize = new Size(819, 585);
            this.FormHelpSection = ErrorCode.Code154;
            this.IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(301892))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(853, 3000);
            this.MinimumSize = new Size(853, 647);
            this.Name = ResourceStrings.GetString2(301973);
            this.Text = ResourceStrings.GetString2(297016);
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
            ((ISupportInitialize)(this.detailsPanel)).EndInit();
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            ((ISupportInitialize)(this.flagComboBox.Properties)).EndInit();
            ((ISupportInitialize)(this.moreThanSpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
