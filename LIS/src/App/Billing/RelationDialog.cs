/*
 * Runs a two-grid picker dialog in which items move between a source grid and a target grid, while
 * an IRelationEngine does all the moving, ordering and loading. One of the three ShowBrowser
 * methods must run before the form loads. Each builds an engine over the dialog's grids and drag
 * manager, lets the caller configure its query, routes the engine's validation level to the order
 * buttons through UpdateButtonStates and stores it in the engine field. After that, every button
 * and toolbar click calls one engine method, and Load awaits the engine's RunAsync behind an
 * optional splash. OnFormClosing either enforces a minimum selection or asks the engine whether
 * Cancel may close, and Dispose disposes the engine with the form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressFormRelation.Engines;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing
{
    /// <summary>
    /// Clase genérica que permite seleccionar una coleccción de objetos relacionados
    /// </summary>
    internal class RelationDialog : ScannerForm
    {
        #region Fields
        /// <summary>
        /// Set only by the ShowBrowser methods and null until one of them runs. The click handlers,
        /// IsBusy and Load use it without a check, while OnFormClosing and Dispose test it for null
        /// first.
        /// </summary>
        private IRelationEngine engine;
        /// <summary>
        /// Minimum count of active items needed to close with OK. Only ShowBrowserWithLimit assigns
        /// it, so a fresh dialog built through the other two methods keeps 0 and closes through the
        /// engine's IsComplete path instead.
        /// </summary>
        private int messageOnError;
        /// <summary>
        /// Read only inside the minimum-selection branch of OnFormClosing, where true lets Cancel
        /// close the dialog without the message.
        /// </summary>
        private bool closeOnOK;
        private bool isEditable;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl pnlMain;
        private DevExpress.XtraEditors.PanelControl pnlRelation;
        private DevExpress.XtraEditors.PanelControl pnlTargetCanvas;
        private DevExpress.XtraEditors.PanelControl pnlMoveButtons;
        private DevExpress.XtraEditors.PanelControl pnlSourceCanvas;
        private DevExpress.XtraEditors.PanelControl pnlFooter;
        private DevExpress.XtraEditors.PanelControl pnlOrderButtons;
        private DevExpress.XtraEditors.PanelControl pnlTargetToolbar;
        /// <summary>
        /// Public so callers can reach the source view directly. ApplyFilter, ClearFilters and both
        /// tooltip handlers work on this view as well.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView SourceGridView;
        private DevExpress.XtraEditors.PanelControl pnlSourceSpacer;
        private DevExpress.XtraEditors.PanelControl pnlSourceToolbar;
        private DevExpress.XtraGrid.Views.Grid.GridView targetGridView;
        private DevExpress.XtraEditors.ControlNavigator targetNavigator;
        private DevExpress.XtraEditors.ControlNavigator sourceNavigator;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnAccept;
        private DevExpress.XtraEditors.SimpleButton btnRemoveAll;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnAddAll;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        /// <summary>
        /// Carries the drag-drop behaviours that InitializeComponent attaches to both grid views,
        /// and every engine built by a ShowBrowser method receives it.
        /// </summary>
        public DevExpress.Utils.Behaviors.BehaviorManager DragBehaviorManager;
        private DevExpress.Utils.DragDrop.DragDropEvents targetDragDropEvents;
        private DevExpress.Utils.DragDrop.DragDropEvents sourceDragDropEvents;
        private DevExpress.XtraEditors.PanelControl pnlTargetGrid;
        private DevExpress.XtraEditors.PanelControl pnlSourceGrid;
        private DevExpress.Utils.DefaultToolTipController toolTipController;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit sourceTextEdit;
        /// <summary>
        /// Passed to each engine together with TargetGrid, so the engine fills and reads both grids
        /// itself.
        /// </summary>
        protected DevExpress.XtraGrid.GridControl SourceGrid;
        protected DevExpress.XtraGrid.GridControl TargetGrid;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit targetTextEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit targetSpinEdit;
        private DevExpress.XtraBars.StandaloneBarDockControl sourceDockControl;
        private DevExpress.XtraBars.BarManager sourceBarManager;
        private DevExpress.XtraBars.Bar sourceBar;
        private DevExpress.XtraBars.BarButtonItem btnSourceRefresh;
        private DevExpress.XtraBars.BarButtonItem btnSourceSwap;
        private DevExpress.XtraBars.BarButtonItem btnSourceReset;
        private DevExpress.XtraBars.BarDockControl sourceDockTop;
        private DevExpress.XtraBars.BarDockControl sourceDockBottom;
        private DevExpress.XtraBars.BarDockControl sourceDockLeft;
        private DevExpress.XtraBars.BarDockControl sourceDockRight;
        private DevExpress.XtraBars.StandaloneBarDockControl sourceRecordDockControl;
        private DevExpress.XtraBars.BarManager sourceRecordBarManager;
        private DevExpress.XtraBars.Bar sourceRecordBar;
        private DevExpress.XtraBars.BarButtonItem btnSourcePrint;
        private DevExpress.XtraBars.BarButtonItem btnSourceMaximize;
        private DevExpress.XtraBars.BarButtonItem btnSourceUnselectAll;
        private DevExpress.XtraBars.BarButtonItem btnSourceSelectAll;
        private DevExpress.XtraBars.BarDockControl sourceRecordDockTop;
        private DevExpress.XtraBars.BarDockControl sourceRecordDockBottom;
        private DevExpress.XtraBars.BarDockControl sourceRecordDockLeft;
        private DevExpress.XtraBars.BarDockControl sourceRecordDockRight;
        private DevExpress.XtraBars.BarButtonItem btnSourceEdit;
        private DevExpress.XtraBars.StandaloneBarDockControl targetDockControl;
        private DevExpress.XtraBars.BarManager targetBarManager;
        private DevExpress.XtraBars.Bar targetBar;
        private DevExpress.XtraBars.BarButtonItem btnTargetRefresh;
        private DevExpress.XtraBars.BarButtonItem btnTargetSwap;
        private DevExpress.XtraBars.BarButtonItem btnTargetReset;
        private DevExpress.XtraBars.BarDockControl targetDockTop;
        private DevExpress.XtraBars.BarDockControl targetDockBottom;
        private DevExpress.XtraBars.BarDockControl targetDockLeft;
        private DevExpress.XtraBars.BarDockControl targetDockRight;
        private DevExpress.XtraBars.StandaloneBarDockControl targetRecordDockControl;
        private DevExpress.XtraBars.BarManager targetRecordBarManager;
        private DevExpress.XtraBars.Bar targetRecordBar;
        private DevExpress.XtraBars.BarButtonItem btnTargetPrint;
        private DevExpress.XtraBars.BarButtonItem btnTargetMaximize;
        private DevExpress.XtraBars.BarButtonItem btnTargetUnselectAll;
        private DevExpress.XtraBars.BarButtonItem btnTargetSelectAll;
        private DevExpress.XtraBars.BarButtonItem btnTargetEdit;
        private DevExpress.XtraBars.BarDockControl targetRecordDockTop;
        private DevExpress.XtraBars.BarDockControl targetRecordDockBottom;
        private DevExpress.XtraBars.BarDockControl targetRecordDockLeft;
        private DevExpress.XtraBars.BarDockControl targetRecordDockRight;
        /// <summary>
        /// Read only by RelationDialog_Load, where it decides whether the splash is shown and
        /// closed. It defaults to true, and OnFormClosing does not consult it.
        /// </summary>
        private bool allowCancel = true;
        #endregion

        #region Constructors
        /// <summary>
        /// Only builds the controls; no engine exists yet, so the dialog cannot load or handle
        /// clicks until a ShowBrowser method supplies one.
        /// </summary>
        public RelationDialog()
        {
            InitializeComponent();

            // The designer builds the form without running it, so the runtime-only setup below is
            // skipped there.
            if (DesignMode)
            {
                return;
            }

            // The maximize items have no click handler and are kept hidden.
            btnSourceMaximize.Visibility = BarItemVisibility.Never;
            btnTargetMaximize.Visibility = BarItemVisibility.Never;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only, and the value goes straight to the engine's DeleteRelation. Setting it
        /// before a ShowBrowser method has stored the engine throws a NullReferenceException.
        /// </summary>
        public int RequiredCount
        {
            set
            {
                engine.DeleteRelation(value);
            }
        }

        /// <summary>
        /// Returns the engine stored by the last ShowBrowser call, or null before any.
        /// OnFormClosing reads the active item count through it.
        /// </summary>
        public IRelationEngine Browser
        {
            get
            {
                return this.engine;
            }
        }

        /// <summary>
        /// Must be set before the form loads to matter, because Load reads it before and after
        /// awaiting the engine.
        /// </summary>
        public bool AllowCancel
        {
            get { return this.allowCancel; }
            set { this.allowCancel = value; }
        }

        public bool IsEditable
        {
            get { return this.isEditable; }
            set { this.isEditable = value; }
        }

        /// <summary>
        /// Reads the engine directly, so it must not be used before one of the ShowBrowser methods
        /// has run.
        /// </summary>
        public bool IsBusy => this.engine.IsLoaded;
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds a TwoGridTransfer rather than a RelationForm and passes no callback for the order
        /// panel, so the engine cannot show that panel through SetOrderButtonsVisible. It also
        /// skips Reindex.
        /// </summary>
        internal IRelationEngine ShowBrowser<TDto, TForm>(
            string caption,
            Action<IDtoQuery2<TDto>> configure)
            where TDto : LISDTO
            where TForm : Form
        {
            // This overload has no repository and hooks none of the move events, so the Primary
            // and Secondary events never fire for it.
            var transfer = new TwoGridTransfer<TDto, TForm>(
                this.SourceGrid,
                this.TargetGrid,
                this.DragBehaviorManager, this);

            // configure receives the engine typed as IDtoQuery2<TDto> and runs before the caption,
            // the tooltips and the level subscription are set.
            configure(transfer);

            this.Text = caption;
            this.SetToolTips(caption);

            // From here on the engine drives btnUp and btnDown by reporting validation levels to
            // UpdateButtonStates.
            transfer.SubscribeLevel(this.UpdateButtonStates);

            this.engine = transfer;

            return this.engine;
        }

        /// <summary>
        /// Works like ShowBrowserWithLimit but passes suppressValidation through to the engine and
        /// sets no minimum. Its closing rule therefore comes from the engine's IsComplete as long
        /// as messageOnError is still 0.
        /// </summary>
        internal IRelationEngine ShowBrowserForSource<TDto, TForm>(
            IDtoRepository<TDto> repository,
            string caption,
            Action<IDtoQuery2<TDto>> configure,
            bool suppressValidation = false)
            where TDto : LISDTO
            where TForm : Form
        {
            // The grid wiring is built first, and configure then sets up the query on it. Reindex
            // must come after configure so it sees the configured columns.
            var form = new RelationForm<TDto, TForm>(
                repository,
                this.SourceGrid,
                this.TargetGrid,
                this.DragBehaviorManager, this,
                this.SetOrderButtonsVisible,
                suppressValidation);

            configure(form);

            form.Reindex();

            // The engine's four move events are relayed as the dialog's Primary and Secondary
            // events, so callers subscribe to the dialog rather than the engine.
            form.RelationMoved          += new EventHandler<MoveRelationEventArgs>(this.Engine_RelationMoved);
            form.RelationMoving         += new EventHandler<MovingRelationEventArgs>(this.Engine_RelationMoving);
            form.RelationMoveCompleted  += new EventHandler<MoveRelationEventArgs>(this.Engine_RelationMoveCompleted);
            form.RelationMoveStarting   += new EventHandler<MovingRelationEventArgs>(this.Engine_RelationMoveStarting);

            this.Text = caption;
            this.SetToolTips(caption);

            form.SubscribeLevel(this.UpdateButtonStates);

            // The engine is stored last, so Browser and the button handlers see it only once it is
            // fully set up.
            this.engine = form;

            return this.engine;
        }

        /// <summary>
        /// Builds a RelationForm with validation on and records the minimum and closeOnOK for
        /// OnFormClosing. For example, minimumSelection 3 with closeOnOK false means OK with two
        /// active items shows the message and stays open, and Cancel shows it as well.
        /// </summary>
        internal IRelationEngine ShowBrowserWithLimit<TDto, TForm>(
            IDtoRepository<TDto> repository,
            string caption,
            Action<IDtoQuery2<TDto>> configure,
            int minimumSelection,
            bool closeOnOK)
            where TDto : LISDTO
            where TForm : Form
        {
            var form = new RelationForm<TDto, TForm>(
                repository,
                this.SourceGrid,
                this.TargetGrid,
                this.DragBehaviorManager, this,
                this.SetOrderButtonsVisible,
                false);

            configure(form);

            // A value of zero or less turns the minimum-selection check off in OnFormClosing.
            this.messageOnError = minimumSelection;
            // Both values are stored here but read only when the form tries to close.
            this.closeOnOK = closeOnOK;

            // Reindex again follows configure, so it works on the configured columns.
            form.Reindex();

            form.RelationMoved          += new EventHandler<MoveRelationEventArgs>(this.Engine_RelationMoved);
            form.RelationMoving         += new EventHandler<MovingRelationEventArgs>(this.Engine_RelationMoving);
            form.RelationMoveCompleted  += new EventHandler<MoveRelationEventArgs>(this.Engine_RelationMoveCompleted);
            form.RelationMoveStarting   += new EventHandler<MovingRelationEventArgs>(this.Engine_RelationMoveStarting);

            this.Text = caption;
            this.SetToolTips(caption);

            form.SubscribeLevel(this.UpdateButtonStates);

            this.engine = form;

            return this.engine;
        }

        /// <summary>
        /// Raised with the dialog as sender whenever the engine raises RelationMoving. The same
        /// args instance is forwarded, so whatever a handler sets on it is what the engine sees
        /// afterwards.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> PrimaryRelationMoving;

        /// <summary>
        /// Forwarded from the engine's RelationMoved with the dialog as sender.
        /// </summary>
        public event EventHandler<MoveRelationEventArgs> PrimaryRelationMoved;

        /// <summary>
        /// Forwarded from the engine's RelationMoveStarting.
        /// </summary>
        public event EventHandler<MovingRelationEventArgs> SecondaryRelationMoving;

        /// <summary>
        /// Forwarded from the engine's RelationMoveCompleted.
        /// </summary>
        public event EventHandler<MoveRelationEventArgs> SecondaryRelationMoved;
        #endregion

        /// <summary>
        /// With no subscriber the null-conditional call does nothing, and the engine event goes no
        /// further.
        /// </summary>
        private void Engine_RelationMoved(object sender, MoveRelationEventArgs e)
        { PrimaryRelationMoved?.Invoke(this, e); }

        private void Engine_RelationMoving(object sender, MovingRelationEventArgs e)
        { PrimaryRelationMoving?.Invoke(this, e); }

        /// <summary>
        /// The Completed and Starting events map to the Secondary events, while Moved and Moving
        /// map to the Primary ones.
        /// </summary>
        private void Engine_RelationMoveCompleted(object sender, MoveRelationEventArgs e)
        { SecondaryRelationMoved?.Invoke(this, e); }

        private void Engine_RelationMoveStarting(object sender, MovingRelationEventArgs e)
        { SecondaryRelationMoving?.Invoke(this, e); }

        /// <summary>
        /// Puts one condition on fieldName in both views. The filter text is three resource
        /// fragments with the field name and the integer's ToString between them, so a value of 7
        /// is inserted as 7.
        /// </summary>
        public void ApplyFilter(string fieldName, int value)
        {
            // The filter panel is hidden so the user cannot see or clear the filter this sets.
            this.SourceGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.targetGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

            string filter = ResourceStrings.GetString2(360084) + fieldName + ResourceStrings.GetString2(360103) + value.ToString() + ResourceStrings.GetString2(360110);

            // Earlier column filters are dropped, so only the new condition applies. fieldName
            // must name a column in both views.
            this.SourceGridView.ClearColumnsFilter();
            this.targetGridView.ClearColumnsFilter();

            this.SourceGridView.Columns[fieldName].FilterInfo = new ColumnFilterInfo(filter);
            this.targetGridView.Columns[fieldName].FilterInfo = new ColumnFilterInfo(filter);
        }

        /// <summary>
        /// Undoes ApplyFilter in each view on its own. The filter panels that ApplyFilter hid stay
        /// hidden afterwards.
        /// </summary>
        public void ClearFilters()
        {
            // Selection is cleared only when a filter was actually removed; with no filter active,
            // the selection is kept.
            if (this.SourceGridView.ActiveFilter.Count > 0)
            {
                this.SourceGridView.ClearColumnsFilter();
                this.SourceGridView.ClearSelection();
            }
            if (this.targetGridView.ActiveFilter.Count > 0)
            {
                this.targetGridView.ClearColumnsFilter();
                this.targetGridView.ClearSelection();
            }
        }

        /// <summary>
        /// The up and down buttons are enabled only at the Warning level.
        /// </summary>
        public void UpdateButtonStates(ValidationLevel level)
        {
            // Any other level disables both buttons.
            bool enabled = (level == ValidationLevel.Warning);

            this.btnUp.Enabled = enabled;
            this.btnDown.Enabled = enabled;
        }

        /// <summary>
        /// Once hidden, the source edit item can no longer reach the engine's QueueAction with Off,
        /// while the target edit item still calls it with On.
        /// </summary>
        public void HideEditItem()
        {
            // Hides only the source-side edit item; the target-side one stays.
            this.btnSourceEdit.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Passed to RelationForm as a callback, so the engine decides whether the order panel
        /// appears.
        /// </summary>
        private void SetOrderButtonsVisible(bool visible)
        {
            // The visibility change alone does not resize the grids; ResizeFitFormControls reads
            // this flag the next time layout runs.
            this.pnlOrderButtons.Visible = visible;
        }

        /// <summary>
        /// Each move button calls one engine method with no argument. The engine, which holds both
        /// grids, decides which rows move.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            this.engine.Start();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.engine.Stop();
        }

        /// <summary>
        /// Redo is the same call OnFormClosing makes before letting a Cancel close when no minimum
        /// is set.
        /// </summary>
        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            this.engine.Redo();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            this.engine.Undo();
        }

        /// <summary>
        /// The up and down buttons can be clicked only after UpdateButtonStates has enabled them
        /// for the Warning level.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            this.engine.Rebuild();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            this.engine.Connect();
        }

        /// <summary>
        /// Each ShowBrowser method calls this right after setting the caption. The eight footer and
        /// move buttons get texts from fixed resource ids, and then both grids get new controllers
        /// whose handlers supply the auto-filter tooltip.
        /// </summary>
        public void SetToolTips(string toolTips)
        {
            this.toolTipController.SetToolTip(this.btnAccept, ResourceStrings.GetString2(275328));
            this.toolTipController.SetToolTip(this.btnCancel, ResourceStrings.GetString2(106295));
            this.toolTipController.SetToolTip(this.btnAddAll, ResourceStrings.GetString2(360115));
            this.toolTipController.SetToolTip(this.btnAdd, ResourceStrings.GetString2(360150));
            this.toolTipController.SetToolTip(this.btnRemoveAll, ResourceStrings.GetString2(360195));
            this.toolTipController.SetToolTip(this.btnRemove, ResourceStrings.GetString2(360228));
            this.toolTipController.SetToolTip(this.btnUp, ResourceStrings.GetString2(360271));
            this.toolTipController.SetToolTip(this.btnDown, ResourceStrings.GetString2(360310));

            // New controllers are made on every call, so calling this again replaces the grids'
            // earlier controllers.
            ToolTipController sourceToolTips = new ToolTipController();
            ToolTipController targetToolTips = new ToolTipController();

            sourceToolTips.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(SourceToolTip_GetActiveObjectInfo);
            targetToolTips.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(TargetToolTip_GetActiveObjectInfo);

            this.SourceGrid.ToolTipController = sourceToolTips;
            this.TargetGrid.ToolTipController = targetToolTips;
        }

        /// <summary>
        /// The controller calls this on mouse movement over the source grid. Leaving e.Info unset,
        /// as for every row other than the auto-filter row, shows no tooltip.
        /// </summary>
        private void SourceToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo info = this.SourceGridView.CalcHitInfo(e.ControlMousePosition);

            // Only the auto-filter row gets a tooltip. The id is built from the row handle and the
            // column, so the tooltip refreshes when the mouse moves to another column.
            if (info.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                string tooltip = LIS.Properties.Resources.SearchCriteriaTooltip;

                string id = string.Format(ResourceStrings.GetString2(6451), info.RowHandle, info.Column);

                e.Info = new ToolTipControlInfo(id, tooltip);
            }
        }

        private void TargetToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo info = this.SourceGridView.CalcHitInfo(e.ControlMousePosition);

            if (info.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
            {
                string tooltip = LIS.Properties.Resources.SearchCriteriaTooltip;

                string id = string.Format(ResourceStrings.GetString2(6451), info.RowHandle, info.Column);

                e.Info = new ToolTipControlInfo(id, tooltip);
            }
        }

        /// <summary>
        /// Pintamos las columnas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_RowStyle(object sender, RowStyleEventArgs e)
        {
            // A selected row inside a selected group gets the lighter blue, so it stands apart
            // from the group header. Every other selected row gets the dark blue.
            if (sender is GridView vThis)
            {
                if (vThis.IsRowSelected(e.RowHandle))
                {
                    int parentRow = vThis.GetParentRowHandle(e.RowHandle);

                    // For example, a data row whose parent group row is also selected gets
                    // LightSkyBlue. A selected group row, or a selected row whose group is not
                    // selected, gets RGB 1, 129, 196. When rows are not grouped the parent is not
                    // a group row, so every selected row takes the dark blue.
                    e.Appearance.BackColor =
                        (!vThis.IsGroupRow(e.RowHandle)
                        && vThis.IsGroupRow(parentRow)
                        && vThis.IsRowSelected(parentRow)
                        ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196));

                    e.Appearance.ForeColor = Color.White;
                    // HighPriority lets the selection colours win over the odd-row appearance set
                    // in the designer.
                    e.HighPriority = true;
                    return;
                }
            }
            // Unselected rows get a semi-transparent white with alpha 150, so the odd-row shading
            // still shows through.
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        /// <summary>
        /// The two print items call different engine methods, Disconnect here and Flush for the
        /// target.
        /// </summary>
        private void btnSourcePrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.Disconnect();
        }

        private void btnTargetPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.Flush();
        }

        /// <summary>
        /// On the toolbars, source items pass ToggleState2.Off and target items pass On, so one
        /// engine method serves both grids and uses the argument to tell them apart.
        /// </summary>
        private void btnSourceSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.ApplyAction(ToggleState2.Off);
        }

        private void btnSourceUnselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.ReverseAction(ToggleState2.Off);
        }

        private void btnTargetSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.ApplyAction(ToggleState2.On);
        }

        private void btnTargetUnselectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.ReverseAction(ToggleState2.On);
        }

        private void btnSourceEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.QueueAction(ToggleState2.Off);
        }

        private void btnTargetEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.QueueAction(ToggleState2.On);
        }

        /// <summary>
        /// Both refresh items call the same Normalize with no side argument, so they have the same
        /// effect.
        /// </summary>
        private void btnSourceRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.Normalize();
        }

        private void btnTargetRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.Normalize();
        }

        private void btnSourceReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.RemoveAction(ToggleState2.Off);
        }

        private void btnTargetReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.RemoveAction(ToggleState2.On);
        }

        /// <summary>
        /// Unlike the other toolbar pairs, the two swap items call different engine methods:
        /// SkipAction with Off here and ProcessAction with On for the target.
        /// </summary>
        private void btnSourceSwap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.SkipAction(ToggleState2.Off);
        }

        private void btnTargetSwap_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.engine.ProcessAction(ToggleState2.On);
        }

        /// <summary>
        /// Fires on every client-size change, so the equal split between the grids is kept while
        /// the form is resized.
        /// </summary>
        private void RelationDialog_Resize(object sender, EventArgs e)
        {
            this.ResizeFitFormControls();
        }

        /// <summary>
        /// Splits the free width between the two grids. pnlSourceCanvas is docked Left and the
        /// target canvas fills the rest. For example, 970 wide with the order buttons hidden gives
        /// (970 - 0 - 41) / 2 = 464; with them shown it gives (970 - 33 - 41) / 2 = 448. Integer
        /// division drops the odd pixel, which goes to the target side.
        /// </summary>
        private void ResizeFitFormControls()
        {
            // The order panel sits inside the target canvas, but its width is subtracted here so
            // the two grids, not the two canvases, come out equal. The target canvas fills the
            // rest, order panel included.
            int btnsWidth = (pnlOrderButtons.Visible) ? this.pnlOrderButtons.Width : 0;
            int width = (this.ClientRectangle.Width - btnsWidth - this.pnlMoveButtons.Width) / 2;
            this.pnlSourceCanvas.Width = width;
        }

        /// <summary>
        /// Layout runs again once the form is shown, because SetOrderButtonsVisible may have
        /// changed the order panel after construction.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.ResizeFitFormControls();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // base.OnFormClosing may already have disposed the form, and then the engine must not
            // be touched.
            if (this.IsDisposed)
            {
                return;
            }

            // For example, with minimum 2 and closeOnOK false and one active item, OK shows
            // MinimunSelection formatted with 2 and the dialog stays open, OK with two or more
            // active items closes it, and Cancel is refused.
            if (this.messageOnError > 0)
            {
                // With a minimum set, Cancel is refused unless closeOnOK is true, and OK is
                // refused while fewer than messageOnError items are active; either case shows the
                // message and keeps the dialog open. Browser is null until one of the ShowBrowser
                // methods has run, which skips the count check.
                if ((this.DialogResult == DialogResult.Cancel && !this.closeOnOK) || this.Browser != null && this.Browser.GetActive<LISDTO>().Count() < this.messageOnError && this.DialogResult == DialogResult.OK)
                {
                    MessageDialogs.ShowMessage(string.Format(LIS.Properties.Resources.MinimunSelection, this.messageOnError), ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                    e.Cancel = true;
                }
            }
            else if (this.DialogResult == DialogResult.Cancel && this.engine != null)
            {
                // Without a minimum, Cancel closes only when the engine reports IsComplete; Redo
                // runs first so the engine is reset before the form goes away, otherwise the close
                // is cancelled.
                var success = this.engine.IsComplete();
                if (success)
                {
                    this.engine.Redo();
                }
                e.Cancel = !success;
            }
        }

        /// <summary>
        /// Runs with no engine check, so one of the ShowBrowser methods must have assigned the
        /// engine before the form loads.
        /// </summary>
        private async void RelationDialog_Load(object sender, EventArgs e)
        {
            // IsBusy reads the engine's IsLoaded, so data that is already loaded is not fetched
            // again.
            if (this.IsBusy)
            {
                return;
            }

            // The splash opens and closes under the same allowCancel test. Changing the flag while
            // RunAsync is pending would leave the two unpaired.
            if (this.allowCancel)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(393883), false, false, ParentFormState.Locked);
            }

            // The form stays responsive while the engine loads; the splash locks the parent
            // meanwhile.
            await this.engine.RunAsync();

            if (this.allowCancel)
            {
                SplashHelper.CloseSplash(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The engine is owned by this dialog and is disposed with it. It may be null if no
            // ShowBrowser method was called.
            if (disposing)
            {
                components?.Dispose();
                engine?.Dispose();
            }

            // base.Dispose runs after the engine and components are released, so the form's own
            // controls are torn down last.
            base.Dispose(disposing);
        }

        #region designer

        /// <summary>
        /// Designer layout. The source canvas is docked left, the move buttons come next, and the
        /// target canvas fills the rest with the hidden order panel on its left. Four bar managers
        /// each own one standalone toolbar. Both grid views get Grid_RowStyle, multi-select, an
        /// auto-filter row and a drag-drop behaviour. Accept and Cancel close the form only through
        /// their DialogResult values, which OnFormClosing inspects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new DevExpress.XtraEditors.PanelControl();
            this.pnlRelation = new DevExpress.XtraEditors.PanelControl();
            this.pnlTargetCanvas = new DevExpress.XtraEditors.PanelControl();
            this.pnlTargetGrid = new DevExpress.XtraEditors.PanelControl();
            this.TargetGrid = new DevExpress.XtraGrid.GridControl();
            this.targetGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.targetTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.targetSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.pnlTargetToolbar = new DevExpress.XtraEditors.PanelControl();
            this.targetRecordDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.targetBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.targetBar = new DevExpress.XtraBars.Bar();
            this.btnTargetRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetSwap = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetReset = new DevExpress.XtraBars.BarButtonItem();
            this.targetDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.targetDockTop = new DevExpress.XtraBars.BarDockControl();
            this.targetDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.targetDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.targetDockRight = new DevExpress.XtraBars.BarDockControl();
            this.sourceRecordDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.sourceDockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.targetNavigator = new DevExpress.XtraEditors.ControlNavigator();
            this.pnlOrderButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.pnlMoveButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.pnlSourceCanvas = new DevExpress.XtraEditors.PanelControl();
            this.pnlSourceGrid = new DevExpress.XtraEditors.PanelControl();
            this.SourceGrid = new DevExpress.XtraGrid.GridControl();
            this.SourceGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.sourceTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnlSourceToolbar = new DevExpress.XtraEditors.PanelControl();
            this.sourceNavigator = new DevExpress.XtraEditors.ControlNavigator();
            this.pnlSourceSpacer = new DevExpress.XtraEditors.PanelControl();
            this.pnlFooter = new DevExpress.XtraEditors.PanelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnAccept = new DevExpress.XtraEditors.SimpleButton();
            this.targetRecordBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.targetRecordBar = new DevExpress.XtraBars.Bar();
            this.btnTargetPrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetMaximize = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetUnselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnTargetEdit = new DevExpress.XtraBars.BarButtonItem();
            this.targetRecordDockTop = new DevExpress.XtraBars.BarDockControl();
            this.targetRecordDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.targetRecordDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.targetRecordDockRight = new DevExpress.XtraBars.BarDockControl();
            this.sourceBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.sourceBar = new DevExpress.XtraBars.Bar();
            this.btnSourceRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceSwap = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceReset = new DevExpress.XtraBars.BarButtonItem();
            this.sourceDockTop = new DevExpress.XtraBars.BarDockControl();
            this.sourceDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.sourceDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.sourceDockRight = new DevExpress.XtraBars.BarDockControl();
            this.sourceRecordBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.sourceRecordBar = new DevExpress.XtraBars.Bar();
            this.btnSourcePrint = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceMaximize = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceUnselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnSourceEdit = new DevExpress.XtraBars.BarButtonItem();
            this.sourceRecordDockTop = new DevExpress.XtraBars.BarDockControl();
            this.sourceRecordDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.sourceRecordDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.sourceRecordDockRight = new DevExpress.XtraBars.BarDockControl();
            this.DragBehaviorManager = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
            this.targetDragDropEvents = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            this.sourceDragDropEvents = new DevExpress.Utils.DragDrop.DragDropEvents(this.components);
            this.toolTipController = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRelation)).BeginInit();
            this.pnlRelation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetCanvas)).BeginInit();
            this.pnlTargetCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetGrid)).BeginInit();
            this.pnlTargetGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TargetGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetToolbar)).BeginInit();
            this.pnlTargetToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrderButtons)).BeginInit();
            this.pnlOrderButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMoveButtons)).BeginInit();
            this.pnlMoveButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceCanvas)).BeginInit();
            this.pnlSourceCanvas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceGrid)).BeginInit();
            this.pnlSourceGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceToolbar)).BeginInit();
            this.pnlSourceToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).BeginInit();
            this.pnlFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetRecordBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceRecordBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DragBehaviorManager)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.toolTipController.SetAllowHtmlText(this.HeaderPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(970, 4);
            // 
            // pnlMain
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlMain, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.pnlRelation);
            this.pnlMain.Controls.Add(this.pnlFooter);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = ResourceStrings.GetString2(164953);
            this.pnlMain.Size = new System.Drawing.Size(970, 503);
            this.pnlMain.TabIndex = 1;
            // 
            // pnlRelation
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlRelation, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlRelation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRelation.Controls.Add(this.pnlTargetCanvas);
            this.pnlRelation.Controls.Add(this.pnlMoveButtons);
            this.pnlRelation.Controls.Add(this.pnlSourceCanvas);
            this.pnlRelation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRelation.Location = new System.Drawing.Point(0, 0);
            this.pnlRelation.Name = ResourceStrings.GetString2(255694);
            this.pnlRelation.Size = new System.Drawing.Size(970, 473);
            this.pnlRelation.TabIndex = 1;
            // 
            // pnlTargetCanvas
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlTargetCanvas, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlTargetCanvas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTargetCanvas.Controls.Add(this.pnlTargetGrid);
            this.pnlTargetCanvas.Controls.Add(this.pnlTargetToolbar);
            this.pnlTargetCanvas.Controls.Add(this.pnlOrderButtons);
            this.pnlTargetCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTargetCanvas.Location = new System.Drawing.Point(506, 0);
            this.pnlTargetCanvas.Name = ResourceStrings.GetString2(360353);
            this.pnlTargetCanvas.Size = new System.Drawing.Size(464, 473);
            this.pnlTargetCanvas.TabIndex = 2;
            // 
            // pnlTargetGrid
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlTargetGrid, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlTargetGrid.Controls.Add(this.TargetGrid);
            this.pnlTargetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTargetGrid.Location = new System.Drawing.Point(33, 30);
            this.pnlTargetGrid.Name = ResourceStrings.GetString2(360388);
            this.pnlTargetGrid.Size = new System.Drawing.Size(431, 443);
            this.pnlTargetGrid.TabIndex = 4;
            // 
            // TargetGrid
            // 
            this.TargetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TargetGrid.Location = new System.Drawing.Point(2, 2);
            this.TargetGrid.MainView = this.targetGridView;
            this.TargetGrid.Name = ResourceStrings.GetString2(360431);
            this.TargetGrid.Padding = new System.Windows.Forms.Padding(1);
            this.TargetGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.targetTextEdit,
            this.targetSpinEdit});
            this.TargetGrid.ShowOnlyPredefinedDetails = true;
            this.TargetGrid.Size = new System.Drawing.Size(427, 439);
            this.TargetGrid.TabIndex = 3;
            this.TargetGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.targetGridView});
            // 
            // targetGridView
            // 
            this.targetGridView.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.targetGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.DragBehaviorManager.SetBehaviors(this.targetGridView, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, this.targetDragDropEvents)});
            this.targetGridView.GridControl = this.TargetGrid;
            this.targetGridView.Name = ResourceStrings.GetString2(360464);
            this.targetGridView.OptionsCustomization.AllowGroup = false;
            this.targetGridView.OptionsCustomization.AllowSort = false;
            this.targetGridView.OptionsSelection.MultiSelect = true;
            this.targetGridView.OptionsView.EnableAppearanceOddRow = true;
            this.targetGridView.OptionsView.ShowAutoFilterRow = true;
            this.targetGridView.OptionsView.ShowGroupPanel = false;
            this.targetGridView.OptionsView.ShowIndicator = false;
            this.targetGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.targetGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.Grid_RowStyle);
            // 
            // targetTextEdit
            // 
            this.targetTextEdit.AutoHeight = false;
            this.targetTextEdit.Name = ResourceStrings.GetString2(360491);
            // 
            // targetSpinEdit
            // 
            this.targetSpinEdit.AutoHeight = false;
            this.targetSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.targetSpinEdit.IsFloatValue = false;
            this.targetSpinEdit.Mask.EditMask = ResourceStrings.GetString2(149460);
            this.targetSpinEdit.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.targetSpinEdit.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.targetSpinEdit.Name = ResourceStrings.GetString2(360538);
            // 
            // pnlTargetToolbar
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlTargetToolbar, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlTargetToolbar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTargetToolbar.Controls.Add(this.targetRecordDockControl);
            this.pnlTargetToolbar.Controls.Add(this.targetNavigator);
            this.pnlTargetToolbar.Controls.Add(this.targetDockControl);
            this.pnlTargetToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTargetToolbar.Location = new System.Drawing.Point(33, 0);
            this.pnlTargetToolbar.Name = ResourceStrings.GetString2(360585);
            this.pnlTargetToolbar.Size = new System.Drawing.Size(431, 30);
            this.pnlTargetToolbar.TabIndex = 1;
            // 
            // targetRecordDockControl
            // 
            this.targetRecordDockControl.CausesValidation = false;
            this.targetRecordDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetRecordDockControl.Location = new System.Drawing.Point(282, 0);
            this.targetRecordDockControl.Manager = this.sourceRecordBarManager;
            this.targetRecordDockControl.Name = ResourceStrings.GetString2(360626);
            this.targetRecordDockControl.Size = new System.Drawing.Size(169, 30);
            this.targetRecordDockControl.Text = ResourceStrings.GetString2(209232);
            // 
            // targetBarManager
            // 
            this.targetBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.targetBar});
            this.targetBarManager.DockControls.Add(this.targetDockTop);
            this.targetBarManager.DockControls.Add(this.targetDockBottom);
            this.targetBarManager.DockControls.Add(this.targetDockLeft);
            this.targetBarManager.DockControls.Add(this.targetDockRight);
            this.targetBarManager.DockControls.Add(this.targetDockControl);
            this.targetBarManager.DockControls.Add(this.sourceRecordDockControl);
            this.targetBarManager.DockControls.Add(this.sourceDockControl);
            this.targetBarManager.DockControls.Add(this.targetRecordDockControl);
            this.targetBarManager.Form = this;
            this.targetBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnTargetRefresh,
            this.btnTargetSwap,
            this.btnTargetReset});
            this.targetBarManager.MaxItemId = 54;
            // 
            // targetBar
            // 
            this.targetBar.BarName = ResourceStrings.GetString2(360687);
            this.targetBar.DockCol = 0;
            this.targetBar.DockRow = 0;
            this.targetBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.targetBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.targetBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetSwap),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetReset)});
            this.targetBar.OptionsBar.AllowQuickCustomization = false;
            this.targetBar.OptionsBar.DrawDragBorder = false;
            this.targetBar.StandaloneBarDockControl = this.targetDockControl;
            this.targetBar.Text = ResourceStrings.GetString2(360687);
            // 
            // btnTargetRefresh
            // 
            this.btnTargetRefresh.Caption = ResourceStrings.GetString2(316406);
            this.btnTargetRefresh.Id = 51;
            this.btnTargetRefresh.ImageOptions.Image = LIS.Properties.Resources.refresh_page_option;
            this.btnTargetRefresh.Name = ResourceStrings.GetString2(360718);
            this.btnTargetRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetRefresh_ItemClick);
            // 
            // btnTargetSwap
            // 
            this.btnTargetSwap.Caption = ResourceStrings.GetString2(221224);
            this.btnTargetSwap.Id = 52;
            this.btnTargetSwap.ImageOptions.Image = LIS.Properties.Resources.two_arrows_pointing_right_and_left;
            this.btnTargetSwap.Name = ResourceStrings.GetString2(360747);
            this.btnTargetSwap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetSwap_ItemClick);
            // 
            // btnTargetReset
            // 
            this.btnTargetReset.Caption = ResourceStrings.GetString2(316419);
            this.btnTargetReset.Id = 53;
            this.btnTargetReset.ImageOptions.Image = LIS.Properties.Resources.reset_16_v5;
            this.btnTargetReset.Name = ResourceStrings.GetString2(360772);
            this.btnTargetReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetReset_ItemClick);
            // 
            // targetDockControl
            // 
            this.targetDockControl.CausesValidation = false;
            this.targetDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetDockControl.Location = new System.Drawing.Point(0, 0);
            this.targetDockControl.Manager = this.sourceRecordBarManager;
            this.targetDockControl.Name = ResourceStrings.GetString2(360799);
            this.targetDockControl.Size = new System.Drawing.Size(92, 30);
            this.targetDockControl.Text = ResourceStrings.GetString2(209232);
            // 
            // targetDockTop
            // 
            this.targetDockTop.CausesValidation = false;
            this.targetDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.targetDockTop.Location = new System.Drawing.Point(0, 0);
            this.targetDockTop.Manager = this.targetBarManager;
            this.targetDockTop.Size = new System.Drawing.Size(970, 0);
            // 
            // targetDockBottom
            // 
            this.targetDockBottom.CausesValidation = false;
            this.targetDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.targetDockBottom.Location = new System.Drawing.Point(0, 503);
            this.targetDockBottom.Manager = this.targetBarManager;
            this.targetDockBottom.Size = new System.Drawing.Size(970, 0);
            // 
            // targetDockLeft
            // 
            this.targetDockLeft.CausesValidation = false;
            this.targetDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetDockLeft.Location = new System.Drawing.Point(0, 0);
            this.targetDockLeft.Manager = this.targetBarManager;
            this.targetDockLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // targetDockRight
            // 
            this.targetDockRight.CausesValidation = false;
            this.targetDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.targetDockRight.Location = new System.Drawing.Point(970, 0);
            this.targetDockRight.Manager = this.targetBarManager;
            this.targetDockRight.Size = new System.Drawing.Size(0, 503);
            // 
            // sourceRecordDockControl
            // 
            this.sourceRecordDockControl.CausesValidation = false;
            this.sourceRecordDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceRecordDockControl.Location = new System.Drawing.Point(282, 0);
            this.sourceRecordDockControl.Manager = this.sourceRecordBarManager;
            this.sourceRecordDockControl.Name = ResourceStrings.GetString2(360860);
            this.sourceRecordDockControl.Size = new System.Drawing.Size(169, 30);
            this.sourceRecordDockControl.Text = ResourceStrings.GetString2(209232);
            // 
            // sourceDockControl
            // 
            this.sourceDockControl.CausesValidation = false;
            this.sourceDockControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceDockControl.Location = new System.Drawing.Point(0, 0);
            this.sourceDockControl.Manager = this.sourceRecordBarManager;
            this.sourceDockControl.Name = ResourceStrings.GetString2(360919);
            this.sourceDockControl.Size = new System.Drawing.Size(92, 30);
            this.sourceDockControl.Text = ResourceStrings.GetString2(209232);
            // 
            // targetNavigator
            // 
            this.targetNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.targetNavigator.Buttons.Append.Visible = false;
            this.targetNavigator.Buttons.CancelEdit.Visible = false;
            this.targetNavigator.Buttons.Edit.Visible = false;
            this.targetNavigator.Buttons.EndEdit.Visible = false;
            this.targetNavigator.Buttons.Remove.Visible = false;
            this.targetNavigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetNavigator.Location = new System.Drawing.Point(92, 0);
            this.targetNavigator.Name = ResourceStrings.GetString2(359789);
            this.targetNavigator.NavigatableControl = this.TargetGrid;
            this.targetNavigator.Size = new System.Drawing.Size(190, 30);
            this.targetNavigator.TabIndex = 9;
            this.targetNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // pnlOrderButtons
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlOrderButtons, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlOrderButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOrderButtons.Controls.Add(this.btnDown);
            this.pnlOrderButtons.Controls.Add(this.btnUp);
            this.pnlOrderButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlOrderButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlOrderButtons.Name = ResourceStrings.GetString2(360978);
            this.pnlOrderButtons.Size = new System.Drawing.Size(33, 473);
            this.pnlOrderButtons.TabIndex = 2;
            this.pnlOrderButtons.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.ImageOptions.Image = LIS.Properties.Resources.ArrowDown_img16;
            this.btnDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnDown.Location = new System.Drawing.Point(0, 254);
            this.btnDown.Name = ResourceStrings.GetString2(221517);
            this.btnDown.Size = new System.Drawing.Size(25, 25);
            this.btnDown.TabIndex = 1;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.ImageOptions.Image = LIS.Properties.Resources.ArrowUp_img16;
            this.btnUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnUp.Location = new System.Drawing.Point(0, 216);
            this.btnUp.Name = ResourceStrings.GetString2(221542);
            this.btnUp.Size = new System.Drawing.Size(25, 25);
            this.btnUp.TabIndex = 0;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // pnlMoveButtons
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlMoveButtons, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlMoveButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMoveButtons.Controls.Add(this.btnRemoveAll);
            this.pnlMoveButtons.Controls.Add(this.btnRemove);
            this.pnlMoveButtons.Controls.Add(this.btnAdd);
            this.pnlMoveButtons.Controls.Add(this.btnAddAll);
            this.pnlMoveButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMoveButtons.Location = new System.Drawing.Point(465, 0);
            this.pnlMoveButtons.Name = ResourceStrings.GetString2(361025);
            this.pnlMoveButtons.Size = new System.Drawing.Size(41, 473);
            this.pnlMoveButtons.TabIndex = 1;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.ImageOptions.Image = LIS.Properties.Resources.ShiftDoubleLeft;
            this.btnRemoveAll.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnRemoveAll.Location = new System.Drawing.Point(8, 283);
            this.btnRemoveAll.Name = ResourceStrings.GetString2(361068);
            this.btnRemoveAll.Size = new System.Drawing.Size(25, 25);
            this.btnRemoveAll.TabIndex = 3;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.ImageOptions.Image = LIS.Properties.Resources.ShiftLeft;
            this.btnRemove.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnRemove.Location = new System.Drawing.Point(8, 254);
            this.btnRemove.Name = ResourceStrings.GetString2(361093);
            this.btnRemove.Size = new System.Drawing.Size(25, 25);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ImageOptions.Image = LIS.Properties.Resources.ShiftRight;
            this.btnAdd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.btnAdd.Location = new System.Drawing.Point(8, 216);
            this.btnAdd.Name = ResourceStrings.GetString2(361118);
            this.btnAdd.Size = new System.Drawing.Size(25, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnAddAll
            // 
            this.btnAddAll.ImageOptions.Image = LIS.Properties.Resources.ShiftDoubleRight;
            this.btnAddAll.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAddAll.Location = new System.Drawing.Point(8, 187);
            this.btnAddAll.Name = ResourceStrings.GetString2(361145);
            this.btnAddAll.Size = new System.Drawing.Size(25, 25);
            this.btnAddAll.TabIndex = 0;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // pnlSourceCanvas
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlSourceCanvas, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlSourceCanvas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSourceCanvas.Controls.Add(this.pnlSourceGrid);
            this.pnlSourceCanvas.Controls.Add(this.pnlSourceToolbar);
            this.pnlSourceCanvas.Controls.Add(this.pnlSourceSpacer);
            this.pnlSourceCanvas.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSourceCanvas.Location = new System.Drawing.Point(0, 0);
            this.pnlSourceCanvas.Name = ResourceStrings.GetString2(158801);
            this.pnlSourceCanvas.Size = new System.Drawing.Size(465, 473);
            this.pnlSourceCanvas.TabIndex = 0;
            // 
            // pnlSourceGrid
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlSourceGrid, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlSourceGrid.Controls.Add(this.SourceGrid);
            this.pnlSourceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSourceGrid.Location = new System.Drawing.Point(35, 30);
            this.pnlSourceGrid.Name = ResourceStrings.GetString2(361172);
            this.pnlSourceGrid.Padding = new System.Windows.Forms.Padding(1);
            this.pnlSourceGrid.Size = new System.Drawing.Size(430, 443);
            this.pnlSourceGrid.TabIndex = 4;
            // 
            // SourceGrid
            // 
            this.SourceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SourceGrid.Location = new System.Drawing.Point(3, 3);
            this.SourceGrid.MainView = this.SourceGridView;
            this.SourceGrid.Name = ResourceStrings.GetString2(361213);
            this.SourceGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.sourceTextEdit});
            this.SourceGrid.ShowOnlyPredefinedDetails = true;
            this.SourceGrid.Size = new System.Drawing.Size(424, 437);
            this.SourceGrid.TabIndex = 3;
            this.SourceGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SourceGridView});
            // 
            // SourceGridView
            // 
            this.SourceGridView.Appearance.OddRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SourceGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.DragBehaviorManager.SetBehaviors(this.SourceGridView, new DevExpress.Utils.Behaviors.Behavior[] {
            DevExpress.Utils.DragDrop.DragDropBehavior.Create(typeof(DevExpress.XtraGrid.Extensions.ColumnViewDragDropSource), true, true, true, this.sourceDragDropEvents)});
            this.SourceGridView.GridControl = this.SourceGrid;
            this.SourceGridView.Name = ResourceStrings.GetString2(361244);
            this.SourceGridView.OptionsCustomization.AllowGroup = false;
            this.SourceGridView.OptionsSelection.MultiSelect = true;
            this.SourceGridView.OptionsView.EnableAppearanceOddRow = true;
            this.SourceGridView.OptionsView.ShowAutoFilterRow = true;
            this.SourceGridView.OptionsView.ShowGroupPanel = false;
            this.SourceGridView.OptionsView.ShowIndicator = false;
            this.SourceGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.SourceGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.Grid_RowStyle);
            // 
            // sourceTextEdit
            // 
            this.sourceTextEdit.AutoHeight = false;
            this.sourceTextEdit.Name = ResourceStrings.GetString2(235284);
            // 
            // pnlSourceToolbar
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlSourceToolbar, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlSourceToolbar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSourceToolbar.Controls.Add(this.sourceRecordDockControl);
            this.pnlSourceToolbar.Controls.Add(this.sourceNavigator);
            this.pnlSourceToolbar.Controls.Add(this.sourceDockControl);
            this.pnlSourceToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSourceToolbar.Location = new System.Drawing.Point(35, 0);
            this.pnlSourceToolbar.Name = ResourceStrings.GetString2(361269);
            this.pnlSourceToolbar.Size = new System.Drawing.Size(430, 30);
            this.pnlSourceToolbar.TabIndex = 1;
            // 
            // sourceNavigator
            // 
            this.sourceNavigator.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.sourceNavigator.Buttons.Append.Visible = false;
            this.sourceNavigator.Buttons.CancelEdit.Visible = false;
            this.sourceNavigator.Buttons.Edit.Visible = false;
            this.sourceNavigator.Buttons.EndEdit.Visible = false;
            this.sourceNavigator.Buttons.Remove.Visible = false;
            this.sourceNavigator.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceNavigator.Location = new System.Drawing.Point(92, 0);
            this.sourceNavigator.Name = ResourceStrings.GetString2(359756);
            this.sourceNavigator.NavigatableControl = this.SourceGrid;
            this.sourceNavigator.Size = new System.Drawing.Size(190, 30);
            this.sourceNavigator.TabIndex = 9;
            this.sourceNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            // 
            // pnlSourceSpacer
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlSourceSpacer, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlSourceSpacer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSourceSpacer.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSourceSpacer.Location = new System.Drawing.Point(0, 0);
            this.pnlSourceSpacer.Name = ResourceStrings.GetString2(361308);
            this.pnlSourceSpacer.Size = new System.Drawing.Size(35, 473);
            this.pnlSourceSpacer.TabIndex = 2;
            this.pnlSourceSpacer.Visible = false;
            // 
            // pnlFooter
            // 
            this.toolTipController.SetAllowHtmlText(this.pnlFooter, DevExpress.Utils.DefaultBoolean.Default);
            this.pnlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnAccept);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 473);
            this.pnlFooter.Name = ResourceStrings.GetString2(343464);
            this.pnlFooter.Size = new System.Drawing.Size(970, 30);
            this.pnlFooter.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ImageOptions.Image = LIS.Properties.Resources.cancel_oclimg16;
            this.btnCancel.Location = new System.Drawing.Point(871, 6);
            this.btnCancel.Name = ResourceStrings.GetString2(106276);
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = ResourceStrings.GetString2(106295);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.btnAccept.Location = new System.Drawing.Point(770, 6);
            this.btnAccept.Name = ResourceStrings.GetString2(106261);
            this.btnAccept.Size = new System.Drawing.Size(95, 23);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = ResourceStrings.GetString2(69289);
            // 
            // targetRecordBarManager
            // 
            this.targetRecordBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.targetRecordBar});
            this.targetRecordBarManager.DockControls.Add(this.targetRecordDockTop);
            this.targetRecordBarManager.DockControls.Add(this.targetRecordDockBottom);
            this.targetRecordBarManager.DockControls.Add(this.targetRecordDockLeft);
            this.targetRecordBarManager.DockControls.Add(this.targetRecordDockRight);
            this.targetRecordBarManager.DockControls.Add(this.targetRecordDockControl);
            this.targetRecordBarManager.DockControls.Add(this.targetDockControl);
            this.targetRecordBarManager.DockControls.Add(this.sourceDockControl);
            this.targetRecordBarManager.DockControls.Add(this.sourceRecordDockControl);
            this.targetRecordBarManager.Form = this;
            this.targetRecordBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnTargetPrint,
            this.btnTargetMaximize,
            this.btnTargetUnselectAll,
            this.btnTargetSelectAll,
            this.btnTargetEdit});
            this.targetRecordBarManager.MaxItemId = 56;
            // 
            // targetRecordBar
            // 
            this.targetRecordBar.BarName = ResourceStrings.GetString2(361353);
            this.targetRecordBar.DockCol = 0;
            this.targetRecordBar.DockRow = 0;
            this.targetRecordBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.targetRecordBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.targetRecordBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetMaximize),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetUnselectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTargetEdit)});
            this.targetRecordBar.OptionsBar.AllowQuickCustomization = false;
            this.targetRecordBar.OptionsBar.DrawDragBorder = false;
            this.targetRecordBar.StandaloneBarDockControl = this.targetRecordDockControl;
            this.targetRecordBar.Text = ResourceStrings.GetString2(361353);
            // 
            // btnTargetPrint
            // 
            this.btnTargetPrint.Caption = ResourceStrings.GetString2(94435);
            this.btnTargetPrint.Id = 51;
            this.btnTargetPrint.ImageOptions.Image = LIS.Properties.Resources.print_interface_symbol_of_a_printer_machine;
            this.btnTargetPrint.Name = ResourceStrings.GetString2(361390);
            this.btnTargetPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetPrint_ItemClick);
            // 
            // btnTargetMaximize
            // 
            this.btnTargetMaximize.Caption = ResourceStrings.GetString2(359512);
            this.btnTargetMaximize.Id = 52;
            this.btnTargetMaximize.ImageOptions.Image = LIS.Properties.Resources.maximize_16;
            this.btnTargetMaximize.Name = ResourceStrings.GetString2(361417);
            // 
            // btnTargetSelectAll
            // 
            this.btnTargetSelectAll.Caption = ResourceStrings.GetString2(152543);
            this.btnTargetSelectAll.Id = 54;
            this.btnTargetSelectAll.ImageOptions.Image = LIS.Properties.Resources.select_all_16;
            this.btnTargetSelectAll.Name = ResourceStrings.GetString2(361454);
            this.btnTargetSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetSelectAll_ItemClick);
            // 
            // btnTargetUnselectAll
            // 
            this.btnTargetUnselectAll.Caption = ResourceStrings.GetString2(152593);
            this.btnTargetUnselectAll.Id = 53;
            this.btnTargetUnselectAll.ImageOptions.Image = LIS.Properties.Resources.Unselect_16;
            this.btnTargetUnselectAll.Name = ResourceStrings.GetString2(361489);
            this.btnTargetUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetUnselectAll_ItemClick);
            // 
            // btnTargetEdit
            // 
            this.btnTargetEdit.Caption = ResourceStrings.GetString2(161678);
            this.btnTargetEdit.Id = 55;
            this.btnTargetEdit.ImageOptions.Image = LIS.Properties.Resources.pencil;
            this.btnTargetEdit.Name = ResourceStrings.GetString2(361528);
            this.btnTargetEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTargetEdit_ItemClick);
            // 
            // targetRecordDockTop
            // 
            this.targetRecordDockTop.CausesValidation = false;
            this.targetRecordDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.targetRecordDockTop.Location = new System.Drawing.Point(0, 0);
            this.targetRecordDockTop.Manager = this.targetRecordBarManager;
            this.targetRecordDockTop.Size = new System.Drawing.Size(970, 0);
            // 
            // targetRecordDockBottom
            // 
            this.targetRecordDockBottom.CausesValidation = false;
            this.targetRecordDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.targetRecordDockBottom.Location = new System.Drawing.Point(0, 503);
            this.targetRecordDockBottom.Manager = this.targetRecordBarManager;
            this.targetRecordDockBottom.Size = new System.Drawing.Size(970, 0);
            // 
            // targetRecordDockLeft
            // 
            this.targetRecordDockLeft.CausesValidation = false;
            this.targetRecordDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.targetRecordDockLeft.Location = new System.Drawing.Point(0, 0);
            this.targetRecordDockLeft.Manager = this.targetRecordBarManager;
            this.targetRecordDockLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // targetRecordDockRight
            // 
            this.targetRecordDockRight.CausesValidation = false;
            this.targetRecordDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.targetRecordDockRight.Location = new System.Drawing.Point(970, 0);
            this.targetRecordDockRight.Manager = this.targetRecordBarManager;
            this.targetRecordDockRight.Size = new System.Drawing.Size(0, 503);
            // 
            // sourceBarManager
            // 
            this.sourceBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.sourceBar});
            this.sourceBarManager.DockControls.Add(this.sourceDockTop);
            this.sourceBarManager.DockControls.Add(this.sourceDockBottom);
            this.sourceBarManager.DockControls.Add(this.sourceDockLeft);
            this.sourceBarManager.DockControls.Add(this.sourceDockRight);
            this.sourceBarManager.DockControls.Add(this.sourceDockControl);
            this.sourceBarManager.DockControls.Add(this.sourceRecordDockControl);
            this.sourceBarManager.DockControls.Add(this.targetDockControl);
            this.sourceBarManager.Form = this;
            this.sourceBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSourceRefresh,
            this.btnSourceSwap,
            this.btnSourceReset});
            this.sourceBarManager.MaxItemId = 54;
            // 
            // sourceBar
            // 
            this.sourceBar.BarName = ResourceStrings.GetString2(361561);
            this.sourceBar.DockCol = 0;
            this.sourceBar.DockRow = 0;
            this.sourceBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.sourceBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.sourceBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceSwap),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceReset)});
            this.sourceBar.OptionsBar.AllowQuickCustomization = false;
            this.sourceBar.OptionsBar.DrawDragBorder = false;
            this.sourceBar.StandaloneBarDockControl = this.sourceDockControl;
            this.sourceBar.Text = ResourceStrings.GetString2(361561);
            // 
            // btnSourceRefresh
            // 
            this.btnSourceRefresh.Caption = ResourceStrings.GetString2(316406);
            this.btnSourceRefresh.Id = 51;
            this.btnSourceRefresh.ImageOptions.Image = LIS.Properties.Resources.refresh_page_option;
            this.btnSourceRefresh.Name = ResourceStrings.GetString2(361590);
            this.btnSourceRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceRefresh_ItemClick);
            // 
            // btnSourceSwap
            // 
            this.btnSourceSwap.Caption = ResourceStrings.GetString2(221224);
            this.btnSourceSwap.Id = 52;
            this.btnSourceSwap.ImageOptions.Image = LIS.Properties.Resources.two_arrows_pointing_right_and_left;
            this.btnSourceSwap.Name = ResourceStrings.GetString2(361617);
            this.btnSourceSwap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceSwap_ItemClick);
            // 
            // btnSourceReset
            // 
            this.btnSourceReset.Caption = ResourceStrings.GetString2(316419);
            this.btnSourceReset.Id = 53;
            this.btnSourceReset.ImageOptions.Image = LIS.Properties.Resources.reset_16_v5;
            this.btnSourceReset.Name = ResourceStrings.GetString2(361640);
            this.btnSourceReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceReset_ItemClick);
            // 
            // sourceDockTop
            // 
            this.sourceDockTop.CausesValidation = false;
            this.sourceDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceDockTop.Location = new System.Drawing.Point(0, 0);
            this.sourceDockTop.Manager = this.sourceBarManager;
            this.sourceDockTop.Size = new System.Drawing.Size(970, 0);
            // 
            // sourceDockBottom
            // 
            this.sourceDockBottom.CausesValidation = false;
            this.sourceDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sourceDockBottom.Location = new System.Drawing.Point(0, 503);
            this.sourceDockBottom.Manager = this.sourceBarManager;
            this.sourceDockBottom.Size = new System.Drawing.Size(970, 0);
            // 
            // sourceDockLeft
            // 
            this.sourceDockLeft.CausesValidation = false;
            this.sourceDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceDockLeft.Location = new System.Drawing.Point(0, 0);
            this.sourceDockLeft.Manager = this.sourceBarManager;
            this.sourceDockLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // sourceDockRight
            // 
            this.sourceDockRight.CausesValidation = false;
            this.sourceDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.sourceDockRight.Location = new System.Drawing.Point(970, 0);
            this.sourceDockRight.Manager = this.sourceBarManager;
            this.sourceDockRight.Size = new System.Drawing.Size(0, 503);
            // 
            // sourceRecordBarManager
            // 
            this.sourceRecordBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.sourceRecordBar});
            this.sourceRecordBarManager.DockControls.Add(this.sourceRecordDockTop);
            this.sourceRecordBarManager.DockControls.Add(this.sourceRecordDockBottom);
            this.sourceRecordBarManager.DockControls.Add(this.sourceRecordDockLeft);
            this.sourceRecordBarManager.DockControls.Add(this.sourceRecordDockRight);
            this.sourceRecordBarManager.DockControls.Add(this.sourceRecordDockControl);
            this.sourceRecordBarManager.DockControls.Add(this.targetRecordDockControl);
            this.sourceRecordBarManager.DockControls.Add(this.targetDockControl);
            this.sourceRecordBarManager.DockControls.Add(this.sourceDockControl);
            this.sourceRecordBarManager.Form = this;
            this.sourceRecordBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSourcePrint,
            this.btnSourceUnselectAll,
            this.btnSourceSelectAll,
            this.btnSourceMaximize,
            this.btnSourceEdit});
            this.sourceRecordBarManager.MaxItemId = 56;
            // 
            // sourceRecordBar
            // 
            this.sourceRecordBar.BarName = ResourceStrings.GetString2(361665);
            this.sourceRecordBar.DockCol = 0;
            this.sourceRecordBar.DockRow = 0;
            this.sourceRecordBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.sourceRecordBar.FloatLocation = new System.Drawing.Point(797, 260);
            this.sourceRecordBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourcePrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceMaximize),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceUnselectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSourceEdit)});
            this.sourceRecordBar.OptionsBar.AllowQuickCustomization = false;
            this.sourceRecordBar.OptionsBar.DrawDragBorder = false;
            this.sourceRecordBar.StandaloneBarDockControl = this.sourceRecordDockControl;
            this.sourceRecordBar.Text = ResourceStrings.GetString2(361665);
            // 
            // btnSourcePrint
            // 
            this.btnSourcePrint.Caption = ResourceStrings.GetString2(94435);
            this.btnSourcePrint.Id = 51;
            this.btnSourcePrint.ImageOptions.Image = LIS.Properties.Resources.print_interface_symbol_of_a_printer_machine;
            this.btnSourcePrint.Name = ResourceStrings.GetString2(361700);
            this.btnSourcePrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourcePrint_ItemClick);
            // 
            // btnSourceMaximize
            // 
            this.btnSourceMaximize.Caption = ResourceStrings.GetString2(39484);
            this.btnSourceMaximize.Id = 54;
            this.btnSourceMaximize.ImageOptions.Image = LIS.Properties.Resources.maximize_16;
            this.btnSourceMaximize.Name = ResourceStrings.GetString2(361725);
            // 
            // btnSourceSelectAll
            // 
            this.btnSourceSelectAll.Caption = ResourceStrings.GetString2(152543);
            this.btnSourceSelectAll.Id = 53;
            this.btnSourceSelectAll.ImageOptions.Image = LIS.Properties.Resources.select_all_16;
            this.btnSourceSelectAll.Name = ResourceStrings.GetString2(361760);
            this.btnSourceSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceSelectAll_ItemClick);
            // 
            // btnSourceUnselectAll
            // 
            this.btnSourceUnselectAll.Caption = ResourceStrings.GetString2(152593);
            this.btnSourceUnselectAll.Id = 52;
            this.btnSourceUnselectAll.ImageOptions.Image = LIS.Properties.Resources.Unselect_16;
            this.btnSourceUnselectAll.Name = ResourceStrings.GetString2(361793);
            this.btnSourceUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceUnselectAll_ItemClick);
            // 
            // btnSourceEdit
            // 
            this.btnSourceEdit.Caption = ResourceStrings.GetString2(161678);
            this.btnSourceEdit.Id = 55;
            this.btnSourceEdit.ImageOptions.Image = LIS.Properties.Resources.pencil;
            this.btnSourceEdit.Name = ResourceStrings.GetString2(361830);
            this.btnSourceEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSourceEdit_ItemClick);
            // 
            // sourceRecordDockTop
            // 
            this.sourceRecordDockTop.CausesValidation = false;
            this.sourceRecordDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceRecordDockTop.Location = new System.Drawing.Point(0, 0);
            this.sourceRecordDockTop.Manager = this.sourceRecordBarManager;
            this.sourceRecordDockTop.Size = new System.Drawing.Size(970, 0);
            // 
            // sourceRecordDockBottom
            // 
            this.sourceRecordDockBottom.CausesValidation = false;
            this.sourceRecordDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sourceRecordDockBottom.Location = new System.Drawing.Point(0, 503);
            this.sourceRecordDockBottom.Manager = this.sourceRecordBarManager;
            this.sourceRecordDockBottom.Size = new System.Drawing.Size(970, 0);
            // 
            // sourceRecordDockLeft
            // 
            this.sourceRecordDockLeft.CausesValidation = false;
            this.sourceRecordDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.sourceRecordDockLeft.Location = new System.Drawing.Point(0, 0);
            this.sourceRecordDockLeft.Manager = this.sourceRecordBarManager;
            this.sourceRecordDockLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // sourceRecordDockRight
            // 
            this.sourceRecordDockRight.CausesValidation = false;
            this.sourceRecordDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.sourceRecordDockRight.Location = new System.Drawing.Point(970, 0);
            this.sourceRecordDockRight.Manager = this.sourceRecordBarManager;
            this.sourceRecordDockRight.Size = new System.Drawing.Size(0, 503);
            // 
            // RelationDialog
            // 
            this.toolTipController.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(970, 503);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.targetDockLeft);
            this.Controls.Add(this.targetDockRight);
            this.Controls.Add(this.targetDockBottom);
            this.Controls.Add(this.targetDockTop);
            this.Controls.Add(this.targetRecordDockLeft);
            this.Controls.Add(this.targetRecordDockRight);
            this.Controls.Add(this.targetRecordDockBottom);
            this.Controls.Add(this.targetRecordDockTop);
            this.Controls.Add(this.sourceDockLeft);
            this.Controls.Add(this.sourceDockRight);
            this.Controls.Add(this.sourceDockBottom);
            this.Controls.Add(this.sourceDockTop);
            this.Controls.Add(this.sourceRecordDockLeft);
            this.Controls.Add(this.sourceRecordDockRight);
            this.Controls.Add(this.sourceRecordDockBottom);
            this.Controls.Add(this.sourceRecordDockTop);
            this.MinimizeBox = false;
            this.Name = ResourceStrings.GetString2(361861);
            this.Resizable = false;
            this.Text = ResourceStrings.GetString2(361861);
            this.Load += new System.EventHandler(this.RelationDialog_Load);
            this.Resize += new System.EventHandler(this.RelationDialog_Resize);
            this.Controls.SetChildIndex(this.sourceRecordDockTop, 0);
            this.Controls.SetChildIndex(this.sourceRecordDockBottom, 0);
            this.Controls.SetChildIndex(this.sourceRecordDockRight, 0);
            this.Controls.SetChildIndex(this.sourceRecordDockLeft, 0);
            this.Controls.SetChildIndex(this.sourceDockTop, 0);
            this.Controls.SetChildIndex(this.sourceDockBottom, 0);
            this.Controls.SetChildIndex(this.sourceDockRight, 0);
            this.Controls.SetChildIndex(this.sourceDockLeft, 0);
            this.Controls.SetChildIndex(this.targetRecordDockTop, 0);
            this.Controls.SetChildIndex(this.targetRecordDockBottom, 0);
            this.Controls.SetChildIndex(this.targetRecordDockRight, 0);
            this.Controls.SetChildIndex(this.targetRecordDockLeft, 0);
            this.Controls.SetChildIndex(this.targetDockTop, 0);
            this.Controls.SetChildIndex(this.targetDockBottom, 0);
            this.Controls.SetChildIndex(this.targetDockRight, 0);
            this.Controls.SetChildIndex(this.targetDockLeft, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRelation)).EndInit();
            this.pnlRelation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetCanvas)).EndInit();
            this.pnlTargetCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetGrid)).EndInit();
            this.pnlTargetGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TargetGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTargetToolbar)).EndInit();
            this.pnlTargetToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.targetBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOrderButtons)).EndInit();
            this.pnlOrderButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMoveButtons)).EndInit();
            this.pnlMoveButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceCanvas)).EndInit();
            this.pnlSourceCanvas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceGrid)).EndInit();
            this.pnlSourceGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SourceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceToolbar)).EndInit();
            this.pnlSourceToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.targetRecordBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceRecordBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DragBehaviorManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
