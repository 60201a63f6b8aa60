/*
 * Runs a two-grid dialog whose actions are all handed to an IRelationDiagram engine that
 * ShowSearchDialog builds and stores in Engine. ShowSearchDialog must run before the form loads,
 * because Load, IsBusy and most button handlers use Engine without a null check. Grid selection
 * changes and async loads both lead to UpdateShiftButtons. The engine's four relation events are
 * raised again as the form's own events. Each grid's filter is saved when the dialog is set up so
 * RestoreFilters can put it back. OnFormClosing can veto closing based on the selected count or
 * the engine's undo state, and Dispose releases the engine.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Controls.FullRelations;
    using LIS.Properties;
    using MIVITIX.Core.DataTransferObjects;

    internal partial class RelationSearchForm : ScannerForm
    {
        /// <summary>
        /// Set only at the end of ShowSearchDialog and null until then.
        /// </summary>
        public IRelationDiagram Engine { get; private set; }
        public bool IsBusy
        {
            // Mirrors the engine's read-only flag, so Engine must already be set when this is
            // read.
            get { return Engine.IsReadOnly; }
        }

        public int RowLimit
        {
            // Write-only; the value is passed to Engine.ShowRelation and dropped while Engine is
            // still null.
            set { Engine?.ShowRelation(value); }
        }

        public bool ShowLoadingForm
        {
            get => showLoadingForm;
            // Load reads this before showing the splash and again before closing it, so it must
            // not change during a load or the two calls would not pair up.
            set => showLoadingForm = value;
        }

        public RelationSearchForm()
        {
            InitializeComponent();

            // In the designer both maximize buttons stay visible; at run time neither toolbar
            // shows them.
            if (DesignMode) { return; }

            btnMaximizeLeft.Visibility = BarItemVisibility.Never;
            btnMaximizeRight.Visibility = BarItemVisibility.Never;
        }
        public void SetToolTips(string caption)
        {
            // Fixed tooltips for the buttons, then a fresh tooltip controller for each grid so the
            // auto-filter row can show the search hint; each call replaces the grids' previous
            // controllers.
            tooltipController.SetToolTip(btnSaveRight, Resources.Accept);
            tooltipController.SetToolTip(btnCloseRight, Resources.Close);
            tooltipController.SetToolTip(btnShiftDoubleRight, "Buscar Por ");
            tooltipController.SetToolTip(btnShiftRight, "Buscar Por ");
            tooltipController.SetToolTip(btnShiftDoubleLeft, "Buscar Por ");
            tooltipController.SetToolTip(btnShiftLeft, "Buscar Por ");
            tooltipController.SetToolTip(btnUp, "Buscar Por ");
            tooltipController.SetToolTip(btnDown, "Buscar Por ");
            var gridToolTipController0 = new DevExpress.Utils.ToolTipController();
            var gridToolTipController1 = new DevExpress.Utils.ToolTipController();
            gridToolTipController0.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.LeftGridToolTip_GetActiveObjectInfo);
            gridToolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.RightGridToolTip_GetActiveObjectInfo);
            this.LeftGridControl.ToolTipController = gridToolTipController0;
            this.RightGridControl.ToolTipController = gridToolTipController1;
        }
        public void UpdateButtonsState(ListMode mode)
        {
            // Up and down are enabled only in Single mode; every other ListMode disables both.
            bool enabled
                = mode == ListMode.Single;
            this.btnDown.Enabled = enabled;
            this.btnUp.Enabled = enabled;
        }

        private void ResizePanels()
        {
            // The left half takes half of what remains after the fixed strips, and the right panel
            // fills the rest. With a 970 client width, hidden vertical buttons and the 41-wide
            // icon strip, (970 - 0 - 41) / 2 = 464; with the 33-wide buttons shown, (970 - 33 -
            // 41) / 2 = 448.
            int buttonsWidth = threeDVerticalButtons.Visible ? threeDVerticalButtons.Width : 0;
            int newWidth
                = (ClientRectangle.Width - buttonsWidth - panelIconsRight.Width) / 2;
            panelRightGlobal.Width = newWidth;
        }

        private void UpdateShiftButtons()
        {
            // Collects the row objects behind the left selection; rows the grid has not loaded yet
            // come back as NotLoadedObject placeholders.
            var selectedRows
                = LeftGridView.GetSelectedRows().Select(rowHandle => LeftGridView.GetRow(rowHandle));

            var fakeEnumerable = selectedRows.Where(c => c is NotLoadedObject);

            // Moving right is blocked while any selected left row is still a placeholder; an empty
            // selection leaves the button enabled.
            btnShiftRight.Enabled = !fakeEnumerable.Any();

            IEnumerable<object> fakeEnumerable2 = RightGridView.GetSelectedRows().Select(rowHandle => RightGridView.GetRow(rowHandle))
                .Where(row => row is NotLoadedObject);

            // The same check runs on the right grid and drives the move-left button.
            btnShiftLeft.Enabled = !fakeEnumerable2.Any();
        }

        /// <summary>
        /// Passed to RelationGridForm as a callback so the engine can show or hide the up/down
        /// strip; ResizePanels then accounts for its width.
        /// </summary>
        private void SetVerticalButtonsVisible(bool visible)
        {
            threeDVerticalButtons.Visible = visible;
        }

        private void btnShiftDoubleLeft_Click(object sender, EventArgs e)
        {
            // The designer hides this button and its double-right partner, so their handlers run
            // only if code makes them visible.
            Engine.ZoomIn();
        }

        private void btnShiftDoubleRight_Click(object sender, EventArgs e)
        {
            Engine.Reload();
        }

        private void btnEditLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The left toolbar always passes ViewMode.Standard and the right toolbar
            // ViewMode.Compact to the same engine calls.
            Engine.ExpandItem(ViewMode.Standard);
        }

        private void btnEditRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.ExpandItem(ViewMode.Compact);
        }

        private void btnPrintLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.SaveLayout();
        }

        private void btnRefreshLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both refresh buttons commit through the engine, so left and right act the same here.
            Engine.Commit();
        }

        private void btnResetLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.CollapseItem(ViewMode.Standard);
        }

        private void btnSwapLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The left swap button removes with Standard, while the right swap button calls
            // MoveItem with Compact.
            Engine.RemoveItem(ViewMode.Standard);
        }

        private void btnShiftLeft_Click(object sender, EventArgs e)
        {
            Engine.ClearSelection2();
        }

        private void btnShiftRight_Click(object sender, EventArgs e)
        {
            Engine.Refresh();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            Engine.ResetLayout();
        }

        private void btnPrintRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The right print button loads the layout, while the left one saves it.
            Engine.LoadLayout();
        }

        private void btnRefreshRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.Commit();
        }

        private void btnResetRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.CollapseItem(ViewMode.Compact);
        }

        private void btnSwapRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.MoveItem(ViewMode.Compact);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Engine.ZoomOut();
        }

        private void btnSelectAllLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.SelectItem(ViewMode.Standard);
        }

        private void btnSelectAllRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.SelectItem(ViewMode.Compact);
        }

        private void btnUnselectLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both unselect buttons call HighlightItem rather than clearing the grid selection.
            Engine.HighlightItem(ViewMode.Standard);
        }

        private void btnUnselectRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            Engine.HighlightItem(ViewMode.Compact);
        }

        private void OnRelationDropped(object sender, MoveRelationEventArgs e)
        {
            // Each relay below raises a form event with the form as sender: dropped becomes
            // RelationMovedSource, and dragging becomes RelationMovingSource.
            RelationMovedSource?.Invoke(this, e);
        }

        private void OnRelationMoved(object sender, MoveRelationEventArgs e)
        {
            RelationMoved?.Invoke(this, e);
        }

        private void OnRelationDragging(object sender, MovingRelationEventArgs e)
        {
            RelationMovingSource?.Invoke(this, e);
        }

        private void OnRelationMoving(object sender, MovingRelationEventArgs e)
        {
            RelationMoving?.Invoke(this, e);
        }

        /// <summary>
        /// This is async void, so an exception thrown by SaveAsync is not observed by the caller.
        /// If the await throws, the splash is still closed before the exception propagates.
        /// </summary>
        private async void RelationSearchForm_Load(object sender, EventArgs e)
        {
            // Skips loading while the engine is read-only, leaving no splash and no save.
            if (IsBusy) return;

            // The splash locks the parent form until the finally block closes it.
            if (ShowLoadingForm)
                SplashHelper.ShowSplashForm(this, true, true, Resources.Loading, Resources.LoadingData, false, false, ParentFormState.Locked);
            try
            {
                await Engine.SaveAsync();
            }
            finally
            {
                if (ShowLoadingForm)
                    SplashHelper.CloseSplash(true);
            }
        }

        private void RelationSearchForm_Resize(object sender, EventArgs e)
        {
            // Recomputes the split each time the form is resized.
            ResizePanels();
        }

        private void Grid_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Selected data rows under a selected group row get light sky blue, and every other
            // selected row gets the darker blue. HighPriority lets this override the odd-row
            // shading set in the designer.
            if (sender is GridView grid && grid.IsRowSelected(e.RowHandle))
            {
                var parentRowHandle = grid.GetParentRowHandle(e.RowHandle);
                e.Appearance.BackColor = !grid.IsGroupRow(e.RowHandle)
                                         && grid.IsGroupRow(parentRowHandle)
                                         && grid.IsRowSelected(parentRowHandle)
                                      ? Color.LightSkyBlue
                                      : Color.FromArgb(1, 129, 196);

                e.Appearance.ForeColor = Color.White;
                e.HighPriority = true;
                return;
            }

            // Unselected rows get white at alpha 150 of 255, so they are drawn partly transparent.
            e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }
        private void LeftGridToolTip_GetActiveObjectInfo(object sender,
            ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // A hint is shown only over the auto-filter row; elsewhere e.Info stays unset and no
            // tooltip appears. The object text combines the row handle and column, so each filter
            // cell counts as its own tooltip target.
            GridHitInfo info = this.LeftGridView.CalcHitInfo(e.ControlMousePosition);
            if (info.RowHandle == GridControl.AutoFilterRowHandle)
            {
                var tooptipText = Resources.SearchCriteriaTooltip;

                string objectInfo = string.Format("Row Handle: {0}; Column Name: {1}", info.RowHandle, info.Column);
                e.Info = new DevExpress.Utils.ToolTipControlInfo(objectInfo, tooptipText);
            }
        }
        private void RightGridToolTip_GetActiveObjectInfo(object sender,
            ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Same logic as the left handler, applied to the right grid.
            GridHitInfo info = this.RightGridView.CalcHitInfo(e.ControlMousePosition);
            if (info.RowHandle == GridControl.AutoFilterRowHandle)
            {
                var tooptipText = Resources.SearchCriteriaTooltip;

                string objectInfo = string.Format("Row Handle: {0}; Column Name: {1}", info.RowHandle, info.Column);
                e.Info = new DevExpress.Utils.ToolTipControlInfo(objectInfo, tooptipText);
            }
        }

        internal IRelationDiagram ShowSearchDialog<T, TGrid, TForm>(IEnumerable<int> selection,
            string title,
            Action<IDtoQuery<T, TGrid>> configure,
            bool firstSelectedOnLoadEnabled = false)
            where T : LISDTO
            where TGrid : LISDTO
            where TForm : Form
        {
            // The engine gets both grids, the drag behaviors, this form and the vertical-button
            // callback. The caller's configure step must run before Validate.
            RelationGridForm<T, TGrid, TForm> relationGrid = new RelationGridForm<T, TGrid, TForm>(selection, LeftGridControl, RightGridControl, ViewBehaviors, this,
                SetVerticalButtonsVisible, firstSelectedOnLoadEnabled);
            configure(relationGrid);
            relationGrid.Validate();
            // Each call adds another set of grid handlers; the type arguments only select a
            // generic instance, and every handler just refreshes the shift buttons.
            LeftGridView.AsyncCompleted += LeftGridView_AsyncCompleted<T, TGrid, TForm>;
            LeftGridView.SelectionChanged += LeftGridView_SelectionChanged<T, TGrid, TForm>;
            RightGridView.AsyncCompleted += RightGridView_AsyncCompleted<T, TGrid, TForm>;
            RightGridView.SelectionChanged += RightGridView_SelectionChanged<T, TGrid, TForm>;
            LeftGridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;
            RightGridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Indicator;

            // Captured after configure, so any filter set up by the caller is what RestoreFilters
            // brings back.
            this.savedCriteriaLeft = this.LeftGridView.ActiveFilterCriteria;
            this.savedCriteriaRight = this.RightGridView.ActiveFilterCriteria;
            // The find panel searches only filterable columns, joined with semicolons; for
            // example, filterable Code and Name give "Code;Name".
            this.LeftGridView.OptionsFind.FindFilterColumns =
                string.Join(";", this.LeftGridView.Columns.Where(column => column.OptionsFilter.AllowFilter).Select(column => column.FieldName));
            this.RightGridView.OptionsFind.FindFilterColumns =
                string.Join(";", this.RightGridView.Columns.Where(column => column.OptionsFilter.AllowFilter).Select(column => column.FieldName));
            relationGrid.RelationMoved += OnRelationMoved;
            relationGrid.RelationMoving += OnRelationMoving;
            relationGrid.RelationDropped += OnRelationDropped;
            relationGrid.RelationDragging += OnRelationDragging;

            this.Text = title;
            SetToolTips(title);
            // Lets the engine push ListMode changes into UpdateButtonsState.
            relationGrid.SubscribeRelations(UpdateButtonsState);
            // Engine is assigned only after all wiring is done, so IsBusy and the handlers see a
            // fully configured engine.
            Engine = relationGrid;
            return Engine;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Resized again once shown, when the client width is final.
            ResizePanels();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // If the base handler disposed the form, no checks are made.
            if (IsDisposed) return;

            // With a minimum set, && binds tighter than ||. Cancel is refused unless allowCancel
            // is set, and OK is refused while fewer ids are selected. For example, with a minimum
            // of 2 and one selected id, OK shows the message and keeps the form open.
            if (m_minumSelectForOk > 0)
            {
                if (DialogResult == DialogResult.Cancel && !allowCancel
                    || Engine != null
                    && Engine.GetSelectedIds().Count() < m_minumSelectForOk
                    && DialogResult == DialogResult.OK)
                {
                    var msg = string.Format(Resources.MinimunSelection, m_minumSelectForOk);
                    MessageDialogs.ShowMessage(msg, ReviewStage.Submitted, MessageBoxButtons.OK, "", null);
                    e.Cancel = true;
                }
            }
            else if (DialogResult == DialogResult.Cancel)
            {
                if (Engine != null)
                {
                    // Without a minimum, Cancel closes only if the engine reports it can undo;
                    // with no engine, or on any other result, the close goes through.
                    e.Cancel = !Engine.CanUndo();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The engine is disposed along with the designer components; both calls allow
                // null.
                components?.Dispose();
                Engine?.Dispose();
            }

            base.Dispose(disposing);
        }

        public void ReloadEngine()
        {
            // Only reapplies the engine's filter; the grid criteria are left untouched.
            Engine.ApplyFilter();
        }
        public void RestoreFilters()
        {
            // Puts back the criteria saved in ShowSearchDialog; before that call both fields are
            // still null.
            LeftGridView.ActiveFilterCriteria = savedCriteriaLeft;
            RightGridView.ActiveFilterCriteria = savedCriteriaRight;
        }
        public void ResetFilters()
        {
            // The engine filter is always reset. Column filters and selection are cleared only on
            // a grid that has an active filter; otherwise that grid keeps its selection.
            Engine.ResetFilter();
            if (this.LeftGridView.ActiveFilter.Count > 0)
            {
                LeftGridView.ClearColumnsFilter();
                LeftGridView.ClearSelection();
            }
            if (this.RightGridView.ActiveFilter.Count > 0)
            {
                RightGridView.ClearColumnsFilter();
                RightGridView.ClearSelection();
            }
        }

        private void LeftGridView_AsyncCompleted<T, TGrid, TForm>(object sender, EventArgs e)
            where T : LISDTO
            where TGrid : LISDTO
            where TForm : Form
        {
            // All four generic grid handlers ignore their type arguments and event data and
            // reevaluate both shift buttons.
            UpdateShiftButtons();
        }

        private void LeftGridView_SelectionChanged<T, TGrid, TForm>(object sender, SelectionChangedEventArgs e)
            where T : LISDTO
            where TGrid : LISDTO
            where TForm : Form
        {
            UpdateShiftButtons();
        }

        private void RightGridView_AsyncCompleted<T, TGrid, TForm>(object sender, EventArgs e)
            where T : LISDTO
            where TGrid : LISDTO
            where TForm : Form
        {
            UpdateShiftButtons();
        }

        private void RightGridView_SelectionChanged<T, TGrid, TForm>(object sender, SelectionChangedEventArgs e)
            where T : LISDTO
            where TGrid : LISDTO
            where TForm : Form
        {
            UpdateShiftButtons();
        }
    }
}
