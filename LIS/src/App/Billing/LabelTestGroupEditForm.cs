/*
 * Edits label test groups in a grid form, where an upper panel edits the selected group and a
 * lower grid lists the groups. The constructor creates the services and calls LoadGrid with
 * ConfigureEditor, which registers callbacks: MapEntityToControls when a record loads,
 * MapControlsToEntity to write the controls back, ClearControls, ValidateControls, and
 * ConfigureGrid for the grid rows. Two pieces of state are shared across these callbacks.
 * selectedItemId holds the chosen label format, and selectedTestIdsList holds the group's test
 * ids. The label format preview is built by exporting the format's XML to a PNG image, and test
 * membership is saved straight through the service from a separate dialog.
 */
namespace App.Billing
{
    using System;
	using System.Linq;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using MIVITIX.LIS.Environment;
    using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
    using LIS.Express.Controls.AdvancedTextEdit.Enum;
    using LIS.Express.Controls.AdvancedTextEdit;
    using LIS.Express.Controls.Button;
    using LIS.Express.Core.GridEntity2.Enum;
    using MIVITIX.LIS.Zebra.Thermal;
    using MIVITIX.LIS.Zebra.Thermal.Exporting;
    using MIVITIX.LIS.Zebra.Thermal.Printing;
    using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
    using MIVITIX.Core.BusinessLogic.Services.Vendors;
    using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
    using MIVITIX.Core.Domain.Services.LabelTestGroups;
    using MIVITIX.Core.DataTransferObjects.Common.Labels;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
    using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;

    [Area(typeof(ReagentMenuItem))]
    internal class LabelTestGroupEditForm : GridForm
    {
        /// <summary>
        /// Assigned only by the filtering constructor, after the parameterless constructor has run;
        /// it stays null otherwise, and ConfigureGrid passes it to WithFilter.
        /// </summary>
        private readonly Expression<Func<LabelTestGroup, bool>> LabelTestGroupFilter;

        /// <summary>
        /// labelTestService and specimenTypeService are released in Dispose.
        /// </summary>
        private readonly LabelTestGroupService labelTestService;
        private readonly SpecimenTypeService specimenTypeService;
        private readonly InstrumentService instrumentService;

        /// <summary>
        /// Id of the label format shown in the editor. It is set on load or from the format dialog,
        /// reset to null by ClearControls, and written to LabelFormatId by MapControlsToEntity.
        /// </summary>
        private int? selectedItemId;
        /// <summary>
        /// Ids of the tests linked to the loaded group. They are handed to the test dialog as the
        /// current selection, and the list is replaced after a save; btnTests shows its count.
        /// </summary>
        private IList<int> selectedTestIdsList;

        private System.ComponentModel.IContainer components;
        private LabeledStatusBox lblCode;
        private LabeledStatusBox lblLabelFormat;
        private LabeledStatusBox lblName;
        private AdvancedTextEdit tbCode;
        private AdvancedTextEdit tbName;
        private AdvancedTextEdit tbLabelCodeNames;
        private SpinEdit tbNumberOfLabels;
        private MemoEdit tbDescription;
        private LabeledStatusBox lblDescription;
        private LabeledStatusBox lblInstrument;
        private LabeledStatusBox lblNumberOfLabels;
        private LabeledStatusBox lblSpecimenType;
        private SearchLookUpControl cbInstruments;
        private SearchLookUpControl cbSpecimenTypes;
        private GroupControl gcLabelFormat;
        private PanelControl pnlFormatView;
        private PanelControl pnlFormatButtons;
        private SimpleButton btnShowLabelTemplates;
        private PictureBox pbFormatView;
        private ExpressQuantityButton btnTests;
        
        public LabelTestGroupEditForm()
        {
            InitializeComponent();

            // In the designer the services and data loading are skipped, so only the layout from
            // InitializeComponent exists.
            if (DesignMode) return;

            this.labelTestService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups.LabelTestGroupService>();
            this.specimenTypeService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.SpecimenTypeService>();
            this.instrumentService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Vendors.InstrumentService>();

            // Created before any callback can run, because ClearControls and MapEntityToControls
            // use this list.
            this.selectedTestIdsList = new List<int>();
            // Runs after the services exist, since the grid configuration reads rows through
            // labelTestService.
            InitializeFilterInput();
            // Both fill methods are async void. The constructor returns while the lookup lists are
            // still loading, and binding finishes later on the UI thread.
            this.FillSpecimenTypeCombobox();
            this.FillInstrumentCombobox();

            // While the form is active the tests button's UI manager is shown; when it
            // deactivates, the manager is hidden.
            this.Activated += LabelTestGroupEditorForm_Activated;
            this.Deactivate += LabelTestGroupEditorForm_Deactivate;
            this.btnTests._buttonClickedEvent += OnTestSelectionButtonClicked;

            this.FormHelpSection = ErrorCode.Code109;
        }

        public LabelTestGroupEditForm(Expression<Func<LabelTestGroup, bool>> labelTestGroupFilter) : this()
        {
            this.LabelTestGroupFilter = labelTestGroupFilter;
        }

        private void InitializeFilterInput()
        {
            // The identity query passes the base query through unchanged; the editor behaviour
            // comes entirely from ConfigureEditor.
            this.LoadGrid<LabelTestGroup, LabelTestGroupDTO>(query => query, ConfigureEditor, null, false, true);
        }

        private async void FillSpecimenTypeCombobox()
        {
            // GetAll runs on a thread pool thread. The await resumes on the captured UI context,
            // so the binding below touches the control on the UI thread.
            IQueryable<SpecimenTypeDTO> specimenTypes = await Task.Run(() => this.specimenTypeService.GetAll());

            // The lookup lists code, name and active state, and the lookup's form type is set to
            // SpecimenTypeForm.
            this.cbSpecimenTypes.SetFormType(typeof(SpecimenTypeForm)).BindList<SpecimenTypeDTO>(lookup => lookup
                .SetSource(specimenTypes, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(e => e.Code, null, null, null, null)
                .AddColumn(e => e.Name, null, null, null, null)
                .AddColumn(e => e.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            this.cbSpecimenTypes.Delete();
        }

        private async void FillInstrumentCombobox()
        {
            IQueryable<InstrumentDTO> instruments = await Task.Run(() => this.instrumentService.GetAll());

            // Same binding as the specimen type lookup, over instruments, with InstrumentEditForm
            // as the lookup's form type.
            this.cbInstruments.SetFormType(typeof(InstrumentEditForm)).BindList<InstrumentDTO>(lookup => lookup
                .SetSource(instruments, null, ResourceStrings.GetString2(82514))
                .SetDisplayMember(ResourceStrings.GetString2(160931))
                .SetValueMember(ResourceStrings.GetString2(82514))
                .AddColumn(e => e.Code, null, null, null, null)
                .AddColumn(e => e.Name, null, null, null, null)
                .AddColumn(e => e.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null));
            this.cbInstruments.Delete();
        }

        private void ConfigureEditor(EntityEditor<LabelTestGroup, LabelTestGroupDTO> editor)
        {
            // Code and Name are also bound to their text boxes here; the remaining fields move
            // only through the two mapping callbacks.
            editor.AddToolbarControls(new Control[] { this.btnTests })
                .OnDtoLoaded(MapEntityToControls)
                .AddRowAction(MapControlsToEntity)
                .AddEventHandler(ClearControls, true)
                .OnResultLoaded(ValidateControls)
                .BindValue(x => x.Code, this.tbCode, e => e.Text)
                .BindValue(x => x.Name, this.tbName, e => e.Text)
                .OnQueryBuilt(ConfigureGrid);
        }

        /// <summary>
        /// Provides configuration for the labelTestGroup grid
        /// </summary>
        private void ConfigureGrid(EntityGrid<LabelTestGroup, LabelTestGroupDTO> grid)
        {
            // Rows come from GetAllEntities shaped by the grid projection. Multi-select is on, and
            // four columns are shown, with the status column given a resource caption.
            grid.BindRows(this.labelTestService.GetAllEntities(), DAOLabelTestGroup.GridProjection(), GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .ConfigureColumn(e => e.Code, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(e => e.Name, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(e => e.LabelFormat, null, null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(e => e.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, false, Priority2.None, null, false)
                .WithFilter(this.LabelTestGroupFilter);
        }

        private void MapEntityToControls(LabelTestGroup e)
        {
            // Trim requires Code and Name to be non-null on every loaded entity.
            this.tbCode.Text = e.Code.Trim();
            this.tbName.Text = e.Name.Trim();
            // A group without a label format leaves the text empty, unless UpdateLabelFormatImage
            // below finds a format and writes its name.
            this.tbLabelCodeNames.Text = e.LabelFormat?.Name;

            this.selectedItemId = e.LabelFormatId;
            this.UpdateLabelFormatImage(this.selectedItemId);

            // Set the "Specimen type"
            if (e.SpecimenTypeId.HasValue)
            {
                // SelectedId is set again once the lookup list finishes loading, so the id can
                // match an item in the list.
                Task specimenTypesLoad = this.cbSpecimenTypes.LoadAsync();
                // The continuation is posted to the UI synchronization context, so the second
                // assignment happens on the UI thread after loading ends.
                if (!specimenTypesLoad.IsCompleted)
                {
                    specimenTypesLoad.ContinueWith(t => this.cbSpecimenTypes.SelectedId = e.SpecimenTypeId, TaskScheduler.FromCurrentSynchronizationContext());
                }
                // Also assigned at once, which covers a load that has already completed.
                this.cbSpecimenTypes.SelectedId = e.SpecimenTypeId;
            }

            // Set the "Instrument"
            if (e.InstrumentId.HasValue)
            {
                // Same two-step selection as the specimen type. When the entity has no instrument,
                // the lookup is left as it was.
                Task instrumentsLoad = this.cbInstruments.LoadAsync();
                if (!instrumentsLoad.IsCompleted)
                {
                    instrumentsLoad.ContinueWith(t => this.cbInstruments.SelectedId = e.InstrumentId, TaskScheduler.FromCurrentSynchronizationContext());
                }
                this.cbInstruments.SelectedId = e.InstrumentId;
            }

            this.tbNumberOfLabels.Value = e.NumberOfLabels;
            this.tbDescription.Text = e.Description;
            // e.Tests must be non-null. For example, a group with tests 4 and 9 gives a list of
            // [4, 9], and the button shows 2.
            this.selectedTestIdsList = e.Tests.Select(x => x.Id).ToList();
            this.btnTests.SelectedAmount = this.selectedTestIdsList.Count;
            // The button is enabled once a record is loaded, because selecting tests needs an
            // existing group.
            this.btnTests.Enabled = true;
        }

        /// <summary>
        /// Code and Name are trimmed, but Description is stored as typed.
        /// </summary>
        private void MapControlsToEntity(LabelTestGroup e, bool newOrNoExisted)
        {
            e.Code = this.tbCode.Text.Trim();
            e.Name = this.tbName.Text.Trim();
            e.LabelFormatId = this.selectedItemId;
            // A null SelectedId clears the specimen type on the entity, and the same goes for the
            // instrument on the next line.
            e.SpecimenTypeId = this.cbSpecimenTypes.SelectedId;
            e.InstrumentId = this.cbInstruments.SelectedId;
            // The spin edit is limited to 1 through 99, so the decimal-to-int cast cannot
            // overflow.
            e.NumberOfLabels = (int)this.tbNumberOfLabels.Value;
            e.Description = this.tbDescription.Text;
        }

        private void ClearControls(object sender, EventArgs e)
        {
            this.tbCode.Clear();
            this.tbName.Clear();

            this.selectedItemId = null;

            this.tbLabelCodeNames.Clear();

            // The previous image is not disposed here; it is only detached from the picture box.
            this.pbFormatView.Image = null;

            // Specimen types
            this.cbSpecimenTypes.CancelEdit();

            // Instruments
            this.cbInstruments.CancelEdit();

            // Resets to the spin minimum, which is 1, and not to zero.
            this.tbNumberOfLabels.Value = this.tbNumberOfLabels.Properties.MinValue;
            this.tbDescription.Text = string.Empty;

            this.selectedTestIdsList.Clear();
            // After the clear this is always 0.
            this.btnTests.SelectedAmount = this.selectedTestIdsList.Count;
        }

        /// <summary>
        /// All three checks run even after one fails, so every missing required field is marked in
        /// a single pass.
        /// </summary>
        private void ValidateControls(ValidationState controller)
        {
            if (string.IsNullOrEmpty(this.tbName.Text))
            {
                SetFieldError(this.tbName, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                controller.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.tbCode.Text))
            {
                SetFieldError(this.tbCode, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                controller.HasErrors = true;
            }

            // This box is read-only and filled only from a label format. An empty value means no
            // format was chosen or found.
            if (string.IsNullOrEmpty(this.tbLabelCodeNames.Text))
            {
                SetFieldError(this.tbLabelCodeNames, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                controller.HasErrors = true;
            }
        }

        private void LabelTestGroupEditorForm_Activated(object sender, EventArgs e) => UpdateFilterButtonState(true);
        private void LabelTestGroupEditorForm_Deactivate(object sender, EventArgs e) => UpdateFilterButtonState(false);

        private void btnShowLabelTemplates_Click(object sender, EventArgs e)
        {
            using (LabelFormatEditor frmSelect = new LabelFormatEditor())
            {
                // The dialog result is not checked; only whether the dialog exposes a SelectedId
                // matters.
                WinFormsHelpers.ShowDialogTracked(frmSelect, this);
                // The id is taken only when the dialog returns one.
                if (frmSelect.SelectedId.HasValue)
                {
                    this.selectedItemId = frmSelect.SelectedId;

                    // This also replaces tbLabelCodeNames with the chosen format's name.
                    this.UpdateLabelFormatImage(frmSelect.SelectedId);
                }
            }
        }

        private async void OnTestSelectionButtonClicked(object sender, EventArgs e)
        {
            // Without a SelectedId on the form there is no group to attach tests to, so the click
            // does nothing.
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

            using (RelationDialog testSelectionFrom = new RelationDialog())
            {
                // The query carries the group id and the currently linked test ids, so the dialog
                // opens with the existing selection.
                ActiveOrderEntryQuery query = new ActiveOrderEntryQuery();
                query.Id = this.SelectedId.Value;
                query.ListIds = this.selectedTestIdsList;

                // The browser is built while the splash is showing, and the sort is configured
                // twice in descending order through ConfigureTestColumns.
                IRelationEngine relationEngine = testSelectionFrom.ShowBrowserForSource<TestItem, TestDetailsForm>(
                    query,
                    ResourceStrings.GetString2(18281),
                    sort => sort.SortBy(ConfigureTestColumns, DevExpress.Data.ColumnSortOrder.Descending)
                        .ThenSortBy(ConfigureTestColumns, DevExpress.Data.ColumnSortOrder.Descending),
                    false);

                // The splash is closed before the modal dialog opens, and the button's UI manager
                // is hidden until the dialog ends.
                SplashHelper.CloseSplash(true);
                this.UpdateFilterButtonState(false);

                // Only an OK result saves anything. Cancelling leaves the list and the count
                // unchanged.
                if (WinFormsHelpers.ShowDialogTracked(testSelectionFrom, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

                    try
                    {
                        int[] selectedTestItems = relationEngine.GetIds();

                        // The new test set is written through the service at once, separately from
                        // the editor's own save of the other fields.
                        await Task.Run(() => this.labelTestService.UpdateLabelTestGroupTests(this.SelectedId.Value, selectedTestItems));

                        // The count and list change only after the update returns. For example,
                        // picking three tests gives GetIds a length of 3, and the button shows 3.
                        this.btnTests.SelectedAmount = selectedTestItems.Length;

                        this.selectedTestIdsList = selectedTestItems.ToList();
                    }
                    finally
                    {
                        // The finally block closes the saving splash even when the update throws.
                        SplashHelper.CloseSplash(true);
                    }
                }

                this.UpdateFilterButtonState(true);
            }
        }

        /// <summary>
        /// Column setup used for both sort steps of the test browser: code, name, and active state
        /// with a resource caption.
        /// </summary>
        private static void ConfigureTestColumns(GridColumnConfigurator<TestItem> columns)
        {
            columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// A null id changes nothing, and the current picture and text stay. With an id, the
        /// picture is always replaced: it becomes null when the format is missing or has no XML
        /// content.
        /// </summary>
        private void UpdateLabelFormatImage(int? labelFormatId)
        {
            Bitmap viewImage = null;

            if (labelFormatId.HasValue)
            {
                // A LabelFormatService is created for each call and disposed by the using block.
                using (var service = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups.LabelFormatService>())
                {
                    var item = service.GetAllEntities().FirstOrDefault(x => x.Id == labelFormatId.Value);

                    if (item != null)
                    {
                        tbLabelCodeNames.Text = item.Name;

                        if (!String.IsNullOrEmpty(item.XmlContent))
                        {
                            // The stored XML is parsed into a Zebra label using the default order
                            // data field set.
                            ZebraLabel<ZebraOrderDataFieldSet> label = new ZebraLabel<ZebraOrderDataFieldSet>(item.XmlContent, ZebraOrderDataFieldSet.Default);

                            ZebraImageSettings Imagesettings = new ZebraImageSettings.Builder(ImageFormat.Png, 300).Build();

                            // The exported bytes are decoded from a memory stream, and the result
                            // is copied into a new Bitmap that the picture box keeps.
                            viewImage = new Bitmap(Image.FromStream(new MemoryStream(ZebraExporterFactory.ExportToImage(label, Imagesettings))));
                        }
                    }
                }

                // The old image is disposed before the new one is assigned, so repeated format
                // changes do not keep earlier bitmaps alive.
                this.pbFormatView.Image?.Dispose();
                this.pbFormatView.Image = viewImage;
            }
        }

        private void UpdateFilterButtonState(bool show)
        {
            this.btnTests.ShowUIManager(show);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
                this.labelTestService?.Dispose();
                this.specimenTypeService?.Dispose();
            }

            // The test id list is cleared and dropped whether or not disposing is true.
            this.selectedTestIdsList?.Clear();
            this.selectedTestIdsList = null;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. It sets upper-case input for code, name and format text, a read-only
        /// format box, a 1 to 99 spin range starting at 1, and wires the format button to
        /// btnShowLabelTemplates_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCode = new LabeledStatusBox();
            this.lblName = new LabeledStatusBox();
            this.lblLabelFormat = new LabeledStatusBox();
            this.tbLabelCodeNames = new AdvancedTextEdit();
            this.tbName = new AdvancedTextEdit();
            this.tbCode = new AdvancedTextEdit();
            this.tbNumberOfLabels = new SpinEdit();
            this.tbDescription = new MemoEdit();
            this.lblDescription = new LabeledStatusBox();
            this.lblInstrument = new LabeledStatusBox();
            this.lblNumberOfLabels = new LabeledStatusBox();
            this.lblSpecimenType = new LabeledStatusBox();
            this.cbInstruments = new SearchLookUpControl();
            this.cbSpecimenTypes = new SearchLookUpControl();
            this.gcLabelFormat = new GroupControl();
            this.pnlFormatView = new PanelControl();
            this.pbFormatView = new PictureBox();
            this.pnlFormatButtons = new PanelControl();
            this.btnShowLabelTemplates = new SimpleButton();
            this.btnTests = new ExpressQuantityButton();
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
            ((System.ComponentModel.ISupportInitialize)(this.tbLabelCodeNames.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumberOfLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLabelFormat)).BeginInit();
            this.gcLabelFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormatView)).BeginInit();
            this.pnlFormatView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbFormatView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormatButtons)).BeginInit();
            this.pnlFormatButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.btnTests);
            this.topPanel.Controls.Add(this.gcLabelFormat);
            this.topPanel.Controls.Add(this.tbNumberOfLabels);
            this.topPanel.Controls.Add(this.tbDescription);
            this.topPanel.Controls.Add(this.lblDescription);
            this.topPanel.Controls.Add(this.lblInstrument);
            this.topPanel.Controls.Add(this.lblNumberOfLabels);
            this.topPanel.Controls.Add(this.lblSpecimenType);
            this.topPanel.Controls.Add(this.cbInstruments);
            this.topPanel.Controls.Add(this.cbSpecimenTypes);
            this.topPanel.Controls.Add(this.tbCode);
            this.topPanel.Controls.Add(this.tbName);
            this.topPanel.Controls.Add(this.tbLabelCodeNames);
            this.topPanel.Controls.Add(this.lblLabelFormat);
            this.topPanel.Controls.Add(this.lblName);
            this.topPanel.Controls.Add(this.lblCode);
            this.topPanel.Size = new Size(847, 336);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.lblCode, 0);
            this.topPanel.Controls.SetChildIndex(this.lblName, 0);
            this.topPanel.Controls.SetChildIndex(this.lblLabelFormat, 0);
            this.topPanel.Controls.SetChildIndex(this.tbLabelCodeNames, 0);
            this.topPanel.Controls.SetChildIndex(this.tbName, 0);
            this.topPanel.Controls.SetChildIndex(this.tbCode, 0);
            this.topPanel.Controls.SetChildIndex(this.cbSpecimenTypes, 0);
            this.topPanel.Controls.SetChildIndex(this.cbInstruments, 0);
            this.topPanel.Controls.SetChildIndex(this.lblSpecimenType, 0);
            this.topPanel.Controls.SetChildIndex(this.lblNumberOfLabels, 0);
            this.topPanel.Controls.SetChildIndex(this.lblInstrument, 0);
            this.topPanel.Controls.SetChildIndex(this.lblDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.tbDescription, 0);
            this.topPanel.Controls.SetChildIndex(this.tbNumberOfLabels, 0);
            this.topPanel.Controls.SetChildIndex(this.gcLabelFormat, 0);
            this.topPanel.Controls.SetChildIndex(this.btnTests, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Location = new Point(0, 340);
            this.gridPanel.Size = new Size(847, 297);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(768, 0);
            this.rightPanel.Size = new Size(79, 336);
            // 
            // statusPanel
            // 
            this.statusPanel.Size = new Size(79, 183);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.AutoSizeColumns = true;
            this.reportGrid.Size = new Size(847, 293);
            this.reportGrid.ShowFooter = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(847, 4);
            // 
            // lblCode
            // 
            this.lblCode.LabelText = ResourceStrings.GetString2(160893);
            this.lblCode.Location = new Point(3, 8);
            this.lblCode.Name = ResourceStrings.GetString2(183287);
            this.lblCode.BadgeVisible = true;
            this.lblCode.Size = new Size(46, 26);
            this.lblCode.TabIndex = 25;
            this.lblCode.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.LabelText = ResourceStrings.GetString2(160931);
            this.lblName.Location = new Point(3, 40);
            this.lblName.Name = ResourceStrings.GetString2(163939);
            this.lblName.BadgeVisible = true;
            this.lblName.Size = new Size(46, 26);
            this.lblName.TabIndex = 26;
            this.lblName.TabStop = false;
            // 
            // lblLabelFormat
            // 
            this.lblLabelFormat.LabelText = ResourceStrings.GetString2(183262);
            this.lblLabelFormat.Location = new Point(3, 72);
            this.lblLabelFormat.Name = ResourceStrings.GetString2(183302);
            this.lblLabelFormat.BadgeVisible = true;
            this.lblLabelFormat.Size = new Size(92, 26);
            this.lblLabelFormat.TabIndex = 27;
            this.lblLabelFormat.TabStop = false;
            // 
            // tbLabelCodeNames
            // 
            this.tbLabelCodeNames.Format = TextFormat.Text;
            this.tbLabelCodeNames.Location = new Point(115, 69);
            this.tbLabelCodeNames.Name = ResourceStrings.GetString2(183331);
            this.tbLabelCodeNames.Properties.CharacterCasing = CharacterCasing.Upper;
            this.tbLabelCodeNames.Properties.ReadOnly = true;
            this.tbLabelCodeNames.SaveLiteral = true;
            this.tbLabelCodeNames.Size = new Size(503, 20);
            this.tbLabelCodeNames.TabIndex = 28;
            // 
            // tbName
            // 
            this.tbName.Format = TextFormat.Text;
            this.tbName.Location = new Point(115, 37);
            this.tbName.Name = ResourceStrings.GetString2(163924);
            this.tbName.Properties.CharacterCasing = CharacterCasing.Upper;
            this.tbName.SaveLiteral = true;
            this.tbName.Size = new Size(503, 20);
            this.tbName.TabIndex = 1;
            // 
            // tbCode
            // 
            this.tbCode.Format = TextFormat.Text;
            this.tbCode.Location = new Point(115, 5);
            this.tbCode.Name = ResourceStrings.GetString2(183360);
            this.tbCode.Properties.CharacterCasing = CharacterCasing.Upper;
            this.tbCode.SaveLiteral = true;
            this.tbCode.Size = new Size(503, 20);
            this.tbCode.TabIndex = 0;
            // 
            // tbNumberOfLabels
            // 
            this.tbNumberOfLabels.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbNumberOfLabels.Location = new Point(115, 167);
            this.tbNumberOfLabels.Name = ResourceStrings.GetString2(183375);
            this.tbNumberOfLabels.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tbNumberOfLabels.Properties.Mask.EditMask = ResourceStrings.GetString2(183412);
            this.tbNumberOfLabels.Properties.MaxValue = new decimal(new int[] { 99, 0, 0, 0 });
            this.tbNumberOfLabels.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.tbNumberOfLabels.Size = new Size(232, 20);
            this.tbNumberOfLabels.TabIndex = 4;
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new Point(115, 199);
            this.tbDescription.Name = ResourceStrings.GetString2(146493);
            this.tbDescription.Size = new Size(232, 115);
            this.tbDescription.TabIndex = 5;
            // 
            // lblDescription
            // 
            this.lblDescription.LabelText = ResourceStrings.GetString2(105570);
            this.lblDescription.Location = new Point(3, 200);
            this.lblDescription.Name = ResourceStrings.GetString2(147272);
            this.lblDescription.BadgeVisible = false;
            this.lblDescription.Size = new Size(107, 26);
            this.lblDescription.TabIndex = 43;
            this.lblDescription.TabStop = false;
            // 
            // lblInstrument
            // 
            this.lblInstrument.LabelText = ResourceStrings.GetString2(17962);
            this.lblInstrument.Location = new Point(3, 136);
            this.lblInstrument.Name = ResourceStrings.GetString2(183417);
            this.lblInstrument.BadgeVisible = false;
            this.lblInstrument.Size = new Size(83, 26);
            this.lblInstrument.TabIndex = 42;
            this.lblInstrument.TabStop = false;
            // 
            // lblNumberOfLabels
            // 
            this.lblNumberOfLabels.LabelText = ResourceStrings.GetString2(183444);
            this.lblNumberOfLabels.Location = new Point(3, 168);
            this.lblNumberOfLabels.Name = ResourceStrings.GetString2(183477);
            this.lblNumberOfLabels.BadgeVisible = false;
            this.lblNumberOfLabels.Size = new Size(107, 26);
            this.lblNumberOfLabels.TabIndex = 40;
            this.lblNumberOfLabels.TabStop = false;
            // 
            // lblSpecimenType
            // 
            this.lblSpecimenType.LabelText = ResourceStrings.GetString2(183512);
            this.lblSpecimenType.Location = new Point(3, 104);
            this.lblSpecimenType.Name = ResourceStrings.GetString2(183539);
            this.lblSpecimenType.BadgeVisible = false;
            this.lblSpecimenType.Size = new Size(99, 26);
            this.lblSpecimenType.TabIndex = 41;
            this.lblSpecimenType.TabStop = false;
            // 
            // cbInstruments
            // 
            this.cbInstruments.DesignTimeElementType = null;
            this.cbInstruments.SelectedId = null;
            this.cbInstruments.IgnoredOnSearch = false;
            this.cbInstruments.Location = new Point(115, 131);
            this.cbInstruments.MaximumSize = new Size(1000, 24);
            this.cbInstruments.MinimumSize = new Size(100, 24);
            this.cbInstruments.Name = ResourceStrings.GetString2(183570);
            this.cbInstruments.Size = new Size(232, 24);
            this.cbInstruments.TabIndex = 3;
            this.cbInstruments.ToolTipText = "";
            // 
            // cbSpecimenTypes
            // 
            this.cbSpecimenTypes.DesignTimeElementType = null;
            this.cbSpecimenTypes.SelectedId = null;
            this.cbSpecimenTypes.IgnoredOnSearch = false;
            this.cbSpecimenTypes.Location = new Point(115, 101);
            this.cbSpecimenTypes.MaximumSize = new Size(1000, 24);
            this.cbSpecimenTypes.MinimumSize = new Size(100, 24);
            this.cbSpecimenTypes.Name = ResourceStrings.GetString2(183605);
            this.cbSpecimenTypes.Size = new Size(232, 24);
            this.cbSpecimenTypes.TabIndex = 2;
            this.cbSpecimenTypes.ToolTipText = "";
            // 
            // gcLabelFormat
            // 
            this.gcLabelFormat.Controls.Add(this.pnlFormatView);
            this.gcLabelFormat.Controls.Add(this.pnlFormatButtons);
            this.gcLabelFormat.Location = new Point(370, 89);
            this.gcLabelFormat.Name = ResourceStrings.GetString2(183644);
            this.gcLabelFormat.Size = new Size(248, 225);
            this.gcLabelFormat.TabIndex = 6;
            this.gcLabelFormat.Text = ResourceStrings.GetString2(183679);
            // 
            // pnlFormatView
            // 
            this.pnlFormatView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFormatView.Controls.Add(this.pbFormatView);
            this.pnlFormatView.Dock = DockStyle.Fill;
            this.pnlFormatView.Location = new Point(2, 22);
            this.pnlFormatView.Name = ResourceStrings.GetString2(183720);
            this.pnlFormatView.Size = new Size(244, 171);
            this.pnlFormatView.TabIndex = 0;
            // 
            // pbFormatView
            // 
            this.pbFormatView.Dock = DockStyle.Fill;
            this.pbFormatView.Location = new Point(0, 0);
            this.pbFormatView.Name = ResourceStrings.GetString2(183063);
            this.pbFormatView.Size = new Size(244, 171);
            this.pbFormatView.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbFormatView.TabIndex = 0;
            this.pbFormatView.TabStop = false;
            // 
            // pnlFormatButtons
            // 
            this.pnlFormatButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFormatButtons.Controls.Add(this.btnShowLabelTemplates);
            this.pnlFormatButtons.Dock = DockStyle.Bottom;
            this.pnlFormatButtons.Location = new Point(2, 193);
            this.pnlFormatButtons.Name = ResourceStrings.GetString2(158352);
            this.pnlFormatButtons.Size = new Size(244, 30);
            this.pnlFormatButtons.TabIndex = 0;
            // 
            // btnShowLabelTemplates
            // 
            this.btnShowLabelTemplates.Location = new Point(83, 3);
            this.btnShowLabelTemplates.Name = ResourceStrings.GetString2(183745);
            this.btnShowLabelTemplates.Size = new Size(75, 23);
            this.btnShowLabelTemplates.TabIndex = 0;
            this.btnShowLabelTemplates.Text = ResourceStrings.GetString2(183262);
            this.btnShowLabelTemplates.Click += new EventHandler(this.btnShowLabelTemplates_Click);
            // 
            // btnTests
            // 
            this.btnTests.ButtonText = ResourceStrings.GetString2(18281);
            this.btnTests.Location = new Point(644, 4);
            this.btnTests.Name = ResourceStrings.GetString2(147871);
            this.btnTests.SelectedAmount = 0;
            this.btnTests.Size = new Size(104, 28);
            this.btnTests.TabIndex = 7;
            this.btnTests.TotalAmount = 0;
            // 
            // LabelTestGroupEditForm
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
            this.ClientSize = new Size(847, 637);
            this.MaximumSize = new Size(881, 3000);
            this.MinimumSize = new Size(881, 699);
            this.Name = ResourceStrings.GetString2(183774);
            this.Text = ResourceStrings.GetString2(183825);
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
            ((System.ComponentModel.ISupportInitialize)(this.tbLabelCodeNames.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbNumberOfLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLabelFormat)).EndInit();
            this.gcLabelFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormatView)).EndInit();
            this.pnlFormatView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbFormatView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFormatButtons)).EndInit();
            this.pnlFormatButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
