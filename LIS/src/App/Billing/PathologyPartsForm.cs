/*
 * A dialog that loads the pathology parts for one id through a service, shows them in a master
 * grid whose detail level lists each part's images as cards, and lets the user insert, edit,
 * delete and reorder them. Every change goes through the ObservableCollection bound to the grid,
 * and its CollectionChanged handler sends that change to the server; each server call creates and
 * disposes its own service instance on a worker thread. In read-only mode the same grid becomes a
 * picker: SelectedParts, IsDefaultMode and SelectAllImages can be read once the import button has
 * closed the dialog with OK. Instances come from CreateAsync, which loads the data before
 * returning the form.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Both constructors are private, so CreateAsync is the only way to get an instance.
    /// </summary>
    internal class PathologyPartsForm : ScannerForm
    {
        #region Constructors

        /// <summary>
        /// Builds the designer controls; the int overload chains here so the controls exist before
        /// any field is set.
        /// </summary>
        private PathologyPartsForm()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// partId is used both to load the list in GetParts and as the owner id handed to the part
        /// editor when inserting.
        /// </summary>
        private PathologyPartsForm(int partId)
            : this()
        {
            _partId = partId;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Falls back to true when the radio group holds no bool value, matching its default.
        /// </summary>
        public bool IsDefaultMode { get { return rgDeleteImages.EditValue as bool? ?? true; } }
        /// <summary>
        /// Mirrors the override checkbox, whose change handler also sets Selected on every image of
        /// every part.
        /// </summary>
        public bool SelectAllImages { get { return cbOverride.Checked; } }
        public IList<PathologyPartDTO> SelectedParts
        {
            get
            {
                // Rows come back in selection order, not in Sort order.
                IList<PathologyPartDTO> res = gvResult.GetSelectedRows().Select(i => gvResult.GetRow(i)).Cast<PathologyPartDTO>().ToList();
                return res;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The form can only be built this way: InitializeData must finish before it is shown,
        /// because _parts is null until then and every button handler uses it. isReadOnly turns on
        /// the import layout (panel2) and hides the edit buttons (panel3).
        /// </summary>
        async public static Task<PathologyPartsForm> CreateAsync(int pathologyId, bool isReadOnly = false)
        {
            PathologyPartsForm res = new PathologyPartsForm(pathologyId);
            // viewMode has to be set before InitializeData, which calls UpdateButtons.
            res.viewMode = isReadOnly;
            await res.InitializeData();
            res.panel2.Visible = isReadOnly;
            res.panel3.Visible = !isReadOnly;
            return res;
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Id whose parts are listed, passed to GetAll and to new PathologyPartForm instances.
        /// </summary>
        private readonly int _partId;
        /// <summary>
        /// Grid data source; a row handle is used directly as an index into it, so its order must
        /// match the grid's row order.
        /// </summary>
        private ObservableCollection<PathologyPartDTO> _parts;
        /// <summary>
        /// True for the read-only import layout; UpdateButtons reads it to choose which buttons can
        /// be enabled.
        /// </summary>
        private bool viewMode = false;
        /// <summary>
        /// One-permit semaphore held only around UpdatePartPosition; adds, removes and edits do not
        /// take it.
        /// </summary>
        private readonly SemaphoreSlim _positionLock = new SemaphoreSlim(1, 1);

        private System.ComponentModel.IContainer components = null;
        private PanelControl panel3;
        private PanelControl panel1;
        private PanelControl panel2;
        private PanelControl panelGrid;
        private PanelControl panelMove;
        private SimpleButton btnDelete;
        private SimpleButton btnInsert;
        private SimpleButton btnEdit;
        private SimpleButton btnMoveDown;
        private SimpleButton btnMoveUp;
        private GridControl gcResults;
        private LayoutView lvImages;
        private LayoutViewColumn colImage;
        private RepositoryItemPictureEdit repositoryItemImage;
        private LayoutViewField layoutViewField_colImage;
        private LayoutViewColumn colText;
        private LayoutViewField layoutViewField_colText;
        private LayoutViewColumn colSelected;
        private RepositoryItemCheckEdit repositoryItemSelected;
        private LayoutViewField layoutViewField_colSelected;
        private LayoutViewCard layoutViewCard1;
        private GridView gvResult;
        private GridColumn colOrder;
        private GridColumn colDescription;
        private RepositoryItemRichTextEdit repositoryItemRichText;
        private GridColumn colSort;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private CheckEdit cbOverride;
        private RadioGroup rgDeleteImages;
        private SimpleButton btnCancel;
        private SimpleButton btnImport;
        private GroupControl groupControl1;

        #endregion

        #region Private Methods

        async private Task InitializeData()
        {
            // The designer leaves the image view non-editable; enabling it here lets the Selected
            // checkbox on each image card be toggled.
            lvImages.OptionsBehavior.Editable = true;
            gvResult.MasterRowGetChildList += gridView1_MasterRowGetChildList;
            List<PathologyPartDTO> parts = await GetParts();
            // The list is ordered by Sort once at load; after that the list order is what the grid
            // shows, and the move handlers keep Sort in step with it.
            _parts = new ObservableCollection<PathologyPartDTO>(parts.OrderBy(i => i.Sort));
            // The handler is attached only after the initial items are loaded, so loading triggers
            // no server calls.
            _parts.CollectionChanged += Parts_CollectionChanged;
            gcResults.DataSource = _parts;
            // Nothing is selected yet, so the count is 0 and Delete, Edit, Import and both move
            // buttons start disabled.
            UpdateButtons();
        }

        /// <summary>
        /// ToList runs inside the using block, so all rows are read before the service is disposed.
        /// </summary>
        private Task<List<PathologyPartDTO>> GetParts()
        {
            return Task.Run(() =>
            {
                using (PathologyPartServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
                {
                    return services.GetAll(_partId).ToList();
                }
            });
        }

        /// <summary>
        /// Returns the key the server assigns: the new part's id and the ids of its images.
        /// </summary>
        async private Task<PathologyPartKeyDTO> AddPart(PathologyPartDTO part)
        {
            return await Task.Run(() =>
            {
                using (PathologyPartServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
                {
                    return services.AddPart(part);
                }
            });
        }
        /// <summary>
        /// The caller uses only ImageIds from the returned key, because the part already has its
        /// Id.
        /// </summary>
        async private Task<PathologyPartKeyDTO> EditPart(PathologyPartDTO part)
        {
            return await Task.Run(() =>
            {
                using (PathologyPartServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
                {
                    return services.EditPart(part);
                }
            });
        }
        async private Task RemovePart(PathologyPartDTO part)
        {
            await Task.Run(() =>
            {
                using (PathologyPartServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
                {
                    services.DeletePart(part);
                }
            });
        }
        /// <summary>
        /// Both parts' new Sort values are sent in a single service call, so the pair is written
        /// together.
        /// </summary>
        async private Task UpdatePartPosition(int partIdX, int newSortX, int partIdY, int newSortY)
        {
            await Task.Run(() =>
            {
                using (PathologyPartServices services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PathologyPartServices>())
                {
                    services.UpdatePartPosition(partIdX, newSortX, partIdY, newSortY);
                }
            });
        }

        /// <summary>
        /// Persists each change made to _parts to the server as it happens, so the grid and the
        /// database stay in step. Each action handles exactly one item: the Single calls throw if a
        /// change carries more than one.
        /// </summary>
        async private void Parts_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                    // Move has already happened when this runs, so OldStartingIndex now holds the
                    // neighbour and NewStartingIndex the moved part. Swapping their Sort values
                    // keeps Sort in list order; with sorts 3 and 4, the part moved up takes 3 and
                    // the other takes 4.
                    PathologyPartDTO x = _parts[e.OldStartingIndex], y = _parts[e.NewStartingIndex];
                    int sortX = x.Sort, sortY = y.Sort;
                    // The local Sort values are updated before the server call, so a following
                    // move reads the swapped values; server calls run one at a time in order.
                    x.Sort = sortY;
                    y.Sort = sortX;
                    await _positionLock.WaitAsync();
                    try
                    {
                        await UpdatePartPosition(x.Id, sortY, y.Id, sortX);
                    }
                    finally
                    {
                        _positionLock.Release();
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    // The part has already left _parts when this runs, so the grid no longer shows
                    // it while the server delete is in progress.
                    await RemovePart(e.OldItems.Cast<PathologyPartDTO>().Single());
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    var added = e.NewItems.Cast<PathologyPartDTO>().Single();
                    PathologyPartKeyDTO key = await AddPart(added);
                    // The new part only gets its server Id here; until this await finishes it has
                    // none, and a Move or Edit started before then works with the unassigned Id.
                    added.Id = key.PartId;
                    // Image ids are matched by position, so the server must return them in the
                    // same order as part.Images. Zip stops at the shorter list, and extra images
                    // keep their Id.
                    UpdateImagesIds(added, key.ImageIds);
                    // Collapsing drops the open detail view, so its image list is rebuilt from the
                    // changed part when it is next expanded.
                    gvResult.CollapseAllDetails();
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // Raised by the indexer assignment in btnEdit_Click; NewItems holds the part
                    // returned by the editor, which replaces the old object in the list.
                    var y2 = e.NewItems.Cast<PathologyPartDTO>().Single();
                    PathologyPartKeyDTO key2 = await EditPart(y2);
                    // The edited part's image ids are matched by position in the same way as for
                    // an added part.
                    UpdateImagesIds(y2, key2.ImageIds);
                    gvResult.CollapseAllDetails();
                    break;
            }
        }
        /// <summary>
        /// Copies server-assigned ids onto the part's images in order; an empty id list leaves
        /// every image unchanged.
        /// </summary>
        private void UpdateImagesIds(PathologyPartDTO part, IEnumerable<int> imageIds)
        {
            foreach (var (img, id) in part.Images.Zip(imageIds, (i, d) => (i, d)))
                img.Id = id;
        }
        /// <summary>
        /// Supplies the image cards for the expanded part. A copy of the image list is handed over,
        /// so the detail view does not follow later changes to part.Images until it is rebuilt.
        /// </summary>
        private void gridView1_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            // An invalid row handle yields null; returning leaves ChildList unset, so that row
            // shows no image cards.
            var row = gvResult.GetRow(e.RowHandle) as PathologyPartDTO;
            if (row == null)
                return;
            e.ChildList = row.Images.ToList();
        }
        private void btnInsert_Click(object sender, EventArgs e)
        {
            // The next Sort is one past the current maximum, or 1 for an empty list; with sorts 1,
            // 2, 5 a new part gets 6.
            int sort = _parts.Any() ? _parts.Max(i => i.Sort) + 1 : 1;
            // The editor receives the owner id and the proposed Sort; the part it returns on OK is
            // appended.
            using (PathologyPartForm form = new PathologyPartForm(_partId, sort))
                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    _parts.Add(form.Part);
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Relies on the Edit button being enabled only with exactly one row selected. The row
            // handle is used as an index into _parts, which holds while the grid stays unsorted
            // and unfiltered (sorting is turned off on the visible columns).
            int r = gvResult.GetSelectedRows().Single();
            // The editor opens on the existing part; on OK, writing its result back at index r
            // raises a Replace change, which saves the edit.
            using (PathologyPartForm form = new PathologyPartForm(_parts[r]))
                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    _parts[r] = form.Part;
        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Only Cancel stops the delete; any other result from the confirmation goes on to
            // remove the parts.
            if (MessageDialogs.ShowMessage(ResourceStrings.GetString2(220611), "", ResourceStrings.GetString2(137237), ResourceStrings.GetString2(106295), ReviewStage.Approved, MessageBoxButtons.OKCancel, "", this, SwitchState.Off) == DialogResult.Cancel)
                return;
            List<PathologyPartDTO> selectedParts = new List<PathologyPartDTO>();

            // The selection is copied first because each Remove changes the list and the row
            // handles, so removing while walking the selection would reach the wrong rows.
            foreach (var r in gvResult.GetSelectedRows())
                selectedParts.Add(_parts[r]);
            // Each Remove raises its own change, so three selected parts lead to three delete
            // calls; each handler returns at its first await, so the deletes start without waiting
            // for one another.
            foreach (PathologyPartDTO part in selectedParts)
                _parts.Remove(part);
        }
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Single throws unless exactly one row is selected; the move buttons are enabled only
            // in that case.
            int r = gvResult.GetSelectedRows().Single();
            // The first row cannot move up; without this guard Move would be called with index -1.
            if (r <= 0)
                return;
            // With r = 2, the part at index 2 goes to index 1, and the Move handler then swaps its
            // Sort with the part that now sits at index 2.
            _parts.Move(r, r - 1);
        }
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int r = gvResult.GetSelectedRows().Single();
            // Index of the last row; with 4 parts it is 3, so a move down from row 3 is ignored.
            int count = _parts.Count() - 1;
            // The last row cannot move down.
            if (r == count)
                return;
            _parts.Move(r, r + 1);
        }
        private void gvResult_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateButtons();
        }
        /// <summary>
        /// Changing image flags raises no collection change, so nothing is sent to the server here.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the flag on every image of every part, not only the parts that are selected.
            var images = _parts.SelectMany(part => part.Images); 
            foreach(var image in images)
                image.Selected = cbOverride.Checked;
            // Open image cards show the old check state until the detail is collapsed and the view
            // refreshed.
            gvResult.CollapseAllDetails();
            lvImages.RefreshData();
        }
        /// <summary>
        /// With three rows selected in edit mode, the count is 3: Insert and Delete are enabled,
        /// while Edit and both move buttons are disabled because more than one row is selected.
        /// </summary>
        private void UpdateButtons()
        {
            // Insert, Edit and Delete work only in edit mode and Import only in view mode, while
            // moving is allowed in both modes whenever one row is selected.
            int count = gvResult.SelectedRowsCount;
            bool hasManyItems = count > 0;
            bool hasSingleItem = count == 1;
            btnInsert.Enabled = !viewMode;
            btnDelete.Enabled = !viewMode && hasManyItems;
            btnEdit.Enabled = !viewMode && hasSingleItem;
            btnImport.Enabled = viewMode && hasManyItems;

            btnMoveDown.Enabled = hasSingleItem;
            btnMoveUp.Enabled = hasSingleItem;
            // The override checkbox sits on the import panel, which CreateAsync shows only in
            // read-only mode.
            cbOverride.Enabled = viewMode;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer layout, including settings the code relies on. The main grid is not editable
        /// and selects rows through a multi-select checkbox column, which feeds GetSelectedRows.
        /// Sorting is off on the visible columns, and only one master row can be expanded at a
        /// time. The image layout view is the detail level, filled by MasterRowGetChildList. Import
        /// closes the dialog with OK and Cancel with Cancel. The radio group starts at true, with
        /// true and false items. Equal minimum and maximum sizes fix the form at 834 by 512.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PathologyPartsForm));
            this.lvImages = new LayoutView();
            this.colImage = new LayoutViewColumn();
            this.repositoryItemImage = new RepositoryItemPictureEdit();
            this.layoutViewField_colImage = new LayoutViewField();
            this.colText = new LayoutViewColumn();
            this.layoutViewField_colText = new LayoutViewField();
            this.colSelected = new LayoutViewColumn();
            this.repositoryItemSelected = new RepositoryItemCheckEdit();
            this.layoutViewField_colSelected = new LayoutViewField();
            this.gcResults = new GridControl();
            this.gvResult = new GridView();
            this.colOrder = new GridColumn();
            this.colDescription = new GridColumn();
            this.repositoryItemRichText = new RepositoryItemRichTextEdit();
            this.colSort = new GridColumn();
            this.repositoryItemPictureEdit1 = new RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit3 = new RepositoryItemPictureEdit();
            this.layoutViewCard1 = new LayoutViewCard();
            this.panel3 = new PanelControl();
            this.btnInsert = new SimpleButton();
            this.btnEdit = new SimpleButton();
            this.btnDelete = new SimpleButton();
            this.panel1 = new PanelControl();
            this.panelGrid = new PanelControl();
            this.panelMove = new PanelControl();
            this.btnMoveDown = new SimpleButton();
            this.btnMoveUp = new SimpleButton();
            this.panel2 = new PanelControl();
            this.groupControl1 = new GroupControl();
            this.rgDeleteImages = new RadioGroup();
            this.cbOverride = new CheckEdit();
            this.btnCancel = new SimpleButton();
            this.btnImport = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResults)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMove)).BeginInit();
            this.panelMove.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgDeleteImages.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOverride.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(800, 4);
            // 
            // lvImages
            // 
            this.lvImages.BorderStyle = BorderStyles.NoBorder;
            this.lvImages.CardMinSize = new Size(219, 179);
            this.lvImages.Columns.AddRange(new LayoutViewColumn[] {
            this.colImage,
            this.colText,
            this.colSelected});
            this.lvImages.GridControl = this.gcResults;
            this.lvImages.Name = ResourceStrings.GetString2(220642);
            this.lvImages.OptionsBehavior.AllowExpandCollapse = false;
            this.lvImages.OptionsBehavior.Editable = false;
            this.lvImages.OptionsCustomization.AllowFilter = false;
            this.lvImages.OptionsCustomization.AllowSort = false;
            this.lvImages.OptionsCustomization.ShowGroupCardCaptions = false;
            this.lvImages.OptionsCustomization.ShowGroupCardIndents = false;
            this.lvImages.OptionsCustomization.ShowGroupCards = false;
            this.lvImages.OptionsCustomization.ShowGroupFields = false;
            this.lvImages.OptionsCustomization.ShowGroupHiddenItems = false;
            this.lvImages.OptionsCustomization.ShowGroupLayout = false;
            this.lvImages.OptionsCustomization.ShowGroupLayoutTreeView = false;
            this.lvImages.OptionsCustomization.ShowGroupView = false;
            this.lvImages.OptionsCustomization.ShowResetShrinkButtons = false;
            this.lvImages.OptionsCustomization.ShowSaveLoadLayoutButtons = false;
            this.lvImages.OptionsSelection.MultiSelect = true;
            this.lvImages.OptionsView.ShowCardCaption = false;
            this.lvImages.OptionsView.ShowCardExpandButton = false;
            this.lvImages.OptionsView.ShowHeaderPanel = false;
            this.lvImages.OptionsView.ViewMode = LayoutViewMode.Row;
            this.lvImages.TemplateCard = this.layoutViewCard1;
            // 
            // colImage
            // 
            this.colImage.ColumnEdit = this.repositoryItemImage;
            this.colImage.FieldName = ResourceStrings.GetString2(220122);
            this.colImage.LayoutViewField = this.layoutViewField_colImage;
            this.colImage.Name = ResourceStrings.GetString2(220665);
            // 
            // repositoryItemImage
            // 
            this.repositoryItemImage.ExportMode = ExportMode.DisplayText;
            this.repositoryItemImage.Name = ResourceStrings.GetString2(220696);
            this.repositoryItemImage.PictureStoreMode = PictureStoreMode.ByteArray;
            this.repositoryItemImage.ShowMenu = false;
            this.repositoryItemImage.SizeMode = PictureSizeMode.Stretch;
            // 
            // layoutViewField_colImage
            // 
            this.layoutViewField_colImage.EditorPreferredWidth = 195;
            this.layoutViewField_colImage.Location = new Point(0, 24);
            this.layoutViewField_colImage.Name = ResourceStrings.GetString2(220749);
            this.layoutViewField_colImage.Size = new Size(199, 26);
            this.layoutViewField_colImage.StartNewLine = true;
            this.layoutViewField_colImage.TextSize = new Size(0, 0);
            this.layoutViewField_colImage.TextVisible = false;
            // 
            // colText
            // 
            this.colText.Caption = ResourceStrings.GetString2(220812);
            this.colText.FieldName = ResourceStrings.GetString2(160931);
            this.colText.LayoutViewField = this.layoutViewField_colText;
            this.colText.Name = ResourceStrings.GetString2(220812);
            // 
            // layoutViewField_colText
            // 
            this.layoutViewField_colText.EditorPreferredWidth = 171;
            this.layoutViewField_colText.Location = new Point(24, 0);
            this.layoutViewField_colText.Name = ResourceStrings.GetString2(220847);
            this.layoutViewField_colText.Size = new Size(175, 24);
            this.layoutViewField_colText.TextSize = new Size(0, 0);
            this.layoutViewField_colText.TextVisible = false;
            // 
            // colSelected
            // 
            this.colSelected.Caption = ResourceStrings.GetString2(220918);
            this.colSelected.ColumnEdit = this.repositoryItemSelected;
            this.colSelected.FieldName = ResourceStrings.GetString2(220953);
            this.colSelected.LayoutViewField = this.layoutViewField_colSelected;
            this.colSelected.Name = ResourceStrings.GetString2(220918);
            // 
            // repositoryItemSelected
            // 
            this.repositoryItemSelected.AutoHeight = false;
            this.repositoryItemSelected.Name = ResourceStrings.GetString2(208888);
            // 
            // layoutViewField_colSelected
            // 
            this.layoutViewField_colSelected.EditorPreferredWidth = 20;
            this.layoutViewField_colSelected.ImageOptions.Alignment = ContentAlignment.MiddleCenter;
            this.layoutViewField_colSelected.Location = new Point(0, 0);
            this.layoutViewField_colSelected.Name = ResourceStrings.GetString2(220970);
            this.layoutViewField_colSelected.Size = new Size(24, 24);
            this.layoutViewField_colSelected.TextSize = new Size(0, 0);
            this.layoutViewField_colSelected.TextVisible = false;
            // 
            // gcResults
            // 
            this.gcResults.Dock = DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.lvImages;
            gridLevelNode1.RelationName = ResourceStrings.GetString2(221037);
            this.gcResults.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gcResults.Location = new Point(0, 0);
            this.gcResults.MainView = this.gvResult;
            this.gcResults.Name = ResourceStrings.GetString2(221056);
            this.gcResults.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemImage,
            this.repositoryItemRichText,
            this.repositoryItemSelected});
            this.gcResults.Size = new Size(753, 308);
            this.gcResults.TabIndex = 3;
            this.gcResults.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResult,
            this.lvImages});
            // 
            // gvResult
            // 
            this.gvResult.ChildGridLevelName = ResourceStrings.GetString2(221089);
            this.gvResult.Columns.AddRange(new GridColumn[] {
            this.colOrder,
            this.colDescription,
            this.colSort});
            this.gvResult.GridControl = this.gcResults;
            this.gvResult.Name = ResourceStrings.GetString2(221102);
            this.gvResult.OptionsBehavior.Editable = false;
            this.gvResult.OptionsCustomization.AllowRowSizing = true;
            this.gvResult.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.gvResult.OptionsDetail.ShowDetailTabs = false;
            this.gvResult.OptionsDetail.ShowEmbeddedDetailIndent = DefaultBoolean.True;
            this.gvResult.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvResult.OptionsSelection.MultiSelect = true;
            this.gvResult.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            this.gvResult.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            this.gvResult.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DefaultBoolean.True;
            this.gvResult.OptionsSelection.ShowCheckBoxSelectorInPrintExport = DefaultBoolean.True;
            this.gvResult.OptionsSelection.UseIndicatorForSelection = false;
            this.gvResult.OptionsView.RowAutoHeight = true;
            this.gvResult.OptionsView.ShowGroupPanel = false;
            this.gvResult.RowHeight = 30;
            this.gvResult.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvResult_SelectionChanged);
            // 
            // colOrder
            // 
            this.colOrder.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colOrder.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            this.colOrder.AppearanceHeader.Options.UseTextOptions = true;
            this.colOrder.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.colOrder.FieldName = ResourceStrings.GetString2(160893);
            this.colOrder.Name = ResourceStrings.GetString2(221129);
            this.colOrder.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colOrder.Visible = true;
            this.colOrder.VisibleIndex = 1;
            this.colOrder.Width = 62;
            // 
            // colDescription
            // 
            this.colDescription.AppearanceCell.Options.UseTextOptions = true;
            this.colDescription.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.colDescription.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            this.colDescription.ColumnEdit = this.repositoryItemRichText;
            this.colDescription.FieldName = ResourceStrings.GetString2(105570);
            this.colDescription.Name = ResourceStrings.GetString2(221140);
            this.colDescription.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 914;
            // 
            // repositoryItemRichText
            // 
            this.repositoryItemRichText.Name = ResourceStrings.GetString2(221169);
            this.repositoryItemRichText.ShowCaretInReadOnly = false;
            // 
            // colSort
            // 
            this.colSort.FieldName = ResourceStrings.GetString2(221224);
            this.colSort.Name = ResourceStrings.GetString2(221233);
            this.colSort.SortMode = ColumnSortMode.Value;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = ResourceStrings.GetString2(220164);
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = ResourceStrings.GetString2(221248);
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = ResourceStrings.GetString2(221301);
            // 
            // layoutViewCard1
            // 
            this.layoutViewCard1.CustomizationFormText = ResourceStrings.GetString2(221354);
            this.layoutViewCard1.GroupBordersVisible = false;
            this.layoutViewCard1.HeaderButtonsLocation = GroupElementLocation.AfterText;
            this.layoutViewCard1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutViewField_colImage,
            this.layoutViewField_colText,
            this.layoutViewField_colSelected});
            this.layoutViewCard1.Name = ResourceStrings.GetString2(221379);
            this.layoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.layoutViewCard1.Text = ResourceStrings.GetString2(221354);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.btnInsert);
            this.panel3.Controls.Add(this.btnEdit);
            this.panel3.Controls.Add(this.btnDelete);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 4);
            this.panel3.Name = ResourceStrings.GetString2(158335);
            this.panel3.Size = new Size(800, 40);
            this.panel3.TabIndex = 1;
            // 
            // btnInsert
            // 
            this.btnInsert.ImageOptions.Image = LIS.Properties.Resources.Add;
            this.btnInsert.Location = new Point(695, 8);
            this.btnInsert.Name = ResourceStrings.GetString2(221424);
            this.btnInsert.Size = new Size(102, 23);
            this.btnInsert.TabIndex = 2;
            this.btnInsert.Text = ResourceStrings.GetString2(221445);
            this.btnInsert.Click += new EventHandler(this.btnInsert_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.ImageOptions.Image = LIS.Properties.Resources.edit_oclimg16;
            this.btnEdit.Location = new Point(587, 8);
            this.btnEdit.Name = ResourceStrings.GetString2(221464);
            this.btnEdit.Size = new Size(102, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = ResourceStrings.GetString2(83627);
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.ImageOptions.Image = LIS.Properties.Resources.Delete_img16;
            this.btnDelete.Location = new Point(479, 8);
            this.btnDelete.Name = ResourceStrings.GetString2(221479);
            this.btnDelete.Size = new Size(102, 23);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = ResourceStrings.GetString2(84108);
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelGrid);
            this.panel1.Controls.Add(this.panelMove);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 44);
            this.panel1.Name = ResourceStrings.GetString2(133505);
            this.panel1.Size = new Size(800, 312);
            this.panel1.TabIndex = 2;
            // 
            // panelGrid
            // 
            this.panelGrid.BorderStyle = BorderStyles.NoBorder;
            this.panelGrid.Controls.Add(this.gcResults);
            this.panelGrid.Dock = DockStyle.Fill;
            this.panelGrid.Location = new Point(45, 2);
            this.panelGrid.Name = ResourceStrings.GetString2(160553);
            this.panelGrid.Size = new Size(753, 308);
            this.panelGrid.TabIndex = 1;
            // 
            // panelMove
            // 
            this.panelMove.BorderStyle = BorderStyles.NoBorder;
            this.panelMove.Controls.Add(this.btnMoveDown);
            this.panelMove.Controls.Add(this.btnMoveUp);
            this.panelMove.Dock = DockStyle.Left;
            this.panelMove.Location = new Point(2, 2);
            this.panelMove.Name = ResourceStrings.GetString2(221498);
            this.panelMove.Size = new Size(43, 308);
            this.panelMove.TabIndex = 0;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.ImageOptions.Image = LIS.Properties.Resources.ArrowDown_img16;
            this.btnMoveDown.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.btnMoveDown.Location = new Point(9, 151);
            this.btnMoveDown.Name = ResourceStrings.GetString2(221517);
            this.btnMoveDown.Size = new Size(25, 25);
            this.btnMoveDown.TabIndex = 3;
            this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.ImageOptions.Image = LIS.Properties.Resources.ArrowUp_img16;
            this.btnMoveUp.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.btnMoveUp.Location = new Point(9, 113);
            this.btnMoveUp.Name = ResourceStrings.GetString2(221542);
            this.btnMoveUp.Size = new Size(25, 25);
            this.btnMoveUp.TabIndex = 2;
            this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.groupControl1);
            this.panel2.Controls.Add(this.cbOverride);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 356);
            this.panel2.Name = ResourceStrings.GetString2(158352);
            this.panel2.Size = new Size(800, 94);
            this.panel2.TabIndex = 3;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.rgDeleteImages);
            this.groupControl1.Location = new Point(12, 4);
            this.groupControl1.Name = ResourceStrings.GetString2(221563);
            this.groupControl1.Size = new Size(200, 82);
            this.groupControl1.TabIndex = 4;
            this.groupControl1.Text = ResourceStrings.GetString2(221594);
            // 
            // rgDeleteImages
            // 
            this.rgDeleteImages.Dock = DockStyle.Fill;
            this.rgDeleteImages.EditValue = true;
            this.rgDeleteImages.Location = new Point(2, 22);
            this.rgDeleteImages.Name = ResourceStrings.GetString2(221619);
            this.rgDeleteImages.Properties.BorderStyle = BorderStyles.NoBorder;
            this.rgDeleteImages.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(true, ResourceStrings.GetString2(221658)),
            new RadioGroupItem(false, ResourceStrings.GetString2(221675))});
            this.rgDeleteImages.Size = new Size(196, 58);
            this.rgDeleteImages.TabIndex = 2;
            // 
            // cbOverride
            // 
            this.cbOverride.Location = new Point(218, 14);
            this.cbOverride.Name = ResourceStrings.GetString2(221696);
            this.cbOverride.Properties.Caption = ResourceStrings.GetString2(221727);
            this.cbOverride.Size = new Size(127, 19);
            this.cbOverride.TabIndex = 3;
            this.cbOverride.CheckedChanged += new EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.btnCancel.Location = new Point(695, 63);
            this.btnCancel.Name = ResourceStrings.GetString2(175337);
            this.btnCancel.Size = new Size(102, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(98680);
            // 
            // btnImport
            // 
            this.btnImport.DialogResult = DialogResult.OK;
            this.btnImport.ImageOptions.Image = LIS.Properties.Resources.Import;
            this.btnImport.Location = new Point(587, 63);
            this.btnImport.Name = ResourceStrings.GetString2(221754);
            this.btnImport.Size = new Size(102, 23);
            this.btnImport.TabIndex = 0;
            this.btnImport.Text = ResourceStrings.GetString2(221773);
            // 
            // PathologyPartsForm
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
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.IconOptions.Icon = ((Icon)(resources.GetObject(ResourceStrings.GetString2(221786))));
            this.IconOptions.ShowIcon = false;
            this.MaximumSize = new Size(834, 512);
            this.MinimumSize = new Size(834, 512);
            this.Name = ResourceStrings.GetString2(221855);
            this.Text = ResourceStrings.GetString2(221890);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewField_colSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcResults)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMove)).EndInit();
            this.panelMove.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgDeleteImages.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOverride.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
