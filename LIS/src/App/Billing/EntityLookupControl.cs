/*
 * Combines a search lookup editor with a multi-select grid in one user control: the lookup, driven
 * by an IRecordSession built in ConfigureLookup, is where records are picked, and the grid below,
 * driven by an IEntityGrid built in ConfigureGrid, holds the records collected so far. Callers
 * chain the With... and Configure... methods, and both Configure calls must come before
 * Initialize, because many members use the two binders without a null check. Buttons on the lookup
 * editor are routed by their string tags to add, reset, refresh or edit actions. Apart from an
 * edit with no editor type set, these actions raise SelectionChanged afterwards. The popup view's
 * selection is tracked as data source indexes so it can be restored after its column filter
 * changes.
 */
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class EntityLookupControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Declarations
        /// <summary>
        /// Binder for the lower grid (gridControl with gridLookUpView), created by ConfigureGrid
        /// and disposed and nulled in Dispose.
        /// </summary>
        private IEntityGrid gridControlDataBinder;
        /// <summary>
        /// Session behind the lookup editor, created by ConfigureLookup. It supplies the Owner and
        /// Items that the add actions move into the grid, and it builds rows from ids.
        /// </summary>
        private IRecordSession controlEditor;
        /// <summary>
        /// Entity type L from ConfigureLookup. Initialize uses its Name as the caption when the
        /// label is empty.
        /// </summary>
        private Type dgv_Type;
        /// <summary>
        /// DTO type D from ConfigureLookup.
        /// </summary>
        private Type dgv_DtoType;
        private Type dgv_DesignTimeType;
        /// <summary>
        /// Set by WithRefreshOnChange. When true, an add empties the grid first, so the grid then
        /// holds only the newly added record.
        /// </summary>
        private bool admitClickClear = false;
        /// <summary>
        /// Form type that EditData instantiates, set by WithElementType. While it is null, the edit
        /// button does nothing.
        /// </summary>
        private Type gridControlEditorType;

        //data source indexes of the rows selected in the popup view, restored after the column filter changes
        private List<int> selectedRowsInAdmitClickClear;

        /// <summary>
        /// Reads and writes the label above the editor, which the designer sets to "Custom".
        /// </summary>
        [Browsable(true)]
        public string Caption
        {
            get { return this.lbltext.Text; }
            set { this.lbltext.Text = value; }
        }

        /// <summary>
        /// Toggles the red asterisk beside the caption. The label starts hidden, which matches the
        /// default of false.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowRequiredMark
        {
            get { return this.lblisrequired.Visible; }
            set { this.lblisrequired.Visible = value; }
        }

        public Type DesignTimeElementType
        {
            get { return this.dgv_DesignTimeType; }
            set { this.dgv_DesignTimeType = value; }
        }

        /// <summary>
        /// Ids the grid binder reports as visible. gridView1_RowStyle uses them to highlight popup
        /// rows whose AccountNumber is already in the grid.
        /// </summary>
        public IEnumerable<int> SelectedKeys { get { return this.gridControlDataBinder.VisibleIds; } }
        /// <summary>
        /// Unlike AllItems, this reads the binder without a null check, so it needs ConfigureGrid
        /// to have run.
        /// </summary>
        public IEnumerable<LISDTO> SourceItems { get { return this.gridControlDataBinder.OriginalItems.Cast<LISDTO>(); } }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<LISDTO> AllItems
        {
            get
            {
                // A local copy lets the null test and the read use the same reference.
                IEntityGrid localGrid = this.gridControlDataBinder;
                if (localGrid == null)
                {
                    return null;
                }
                else
                {
                    return localGrid.OriginalItems.Cast<LISDTO>();
                }
            }
            set
            {
                // A null or empty value is ignored. A non-empty one is added on top of the
                // existing items, because nothing is cleared first.
                if (value == null || !value.Any())
                {
                    return;
                }
                foreach (LISDTO dto in value)
                {
                    // Without a grid binder, each item is skipped silently instead of failing.
                    if (this.gridControlDataBinder != null)
                    {
                        this.gridControlDataBinder.AddItem(dto);
                    }
                }
            }
        }
        public bool UseSelectable { get; set; } = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEnumerable<int> SelectedIds
        {
            get
            {
                IEntityGrid localGrid = this.gridControlDataBinder;
                if (localGrid == null)
                {
                    return null;
                }
                else
                {
                    // Projects the Id of every item held by the grid, not only the rows selected
                    // in it.
                    return localGrid.OriginalItems.Cast<LISDTO>().Select(c => c.Id);
                }
            }
            set
            {
                if (value == null || !value.Any())
                {
                    return;
                }
                // The lookup session turns the ids into row objects, which are then added to the
                // grid one by one. Both binders must be configured.
                foreach (object item in this.controlEditor.BuildRows(value))
                {
                    this.gridControlDataBinder.AddItem(item);
                }
            }
        }

        public EntityLookupControl WithCaption(string caption)
        {
            this.lbltext.Text = caption;
            return this;
        }

        public EntityLookupControl WithElementType(Type elementType)
        {
            this.gridControlEditorType = elementType;
            return this;
        }

        public EntityLookupControl WithRefreshOnChange(bool refreshOnChange)
        {
            this.admitClickClear = refreshOnChange;
            return this;
        }

        /// <summary>
        /// The callback receives the new binder so the caller can set it up before the types are
        /// recorded. A null callback throws before any state changes.
        /// </summary>
        public EntityLookupControl ConfigureLookup<L, D>(
            Action<LookUpGridBinder<L, D>> gridControlEditor)
            where L : LISEntity
            where D : LISDTO
        {
            if (gridControlEditor == null)
            {
                // The single-string ArgumentNullException constructor treats this text as the
                // parameter name.
                throw new ArgumentNullException("cannot be null");
            }
            // The binder is attached to the lookup editor at creation, so the editor is bound even
            // before the callback runs.
            this.controlEditor = new LookUpGridBinder<L, D>().BindTo(this.gridLookUpEdit);
            gridControlEditor(this.controlEditor as LookUpGridBinder<L, D>);
            this.dgv_Type = typeof(L);
            this.dgv_DtoType = typeof(D);
            return this;

        }
        public EntityLookupControl ConfigureGrid<D>(
            Action<GridBuilder4<D>> gridControlEditor)
            where D : LISDTO
        {
            if (gridControlEditor == null)
            {
                throw new ArgumentNullException("cannot be null");
            }
            // The grid binder is wired to this control's grid and its main view before the caller
            // configures it.
            this.gridControlDataBinder = new GridBuilder4<D>()
                .SetGridControl(this.gridControl)
                .SetGridView(this.gridLookUpView);
            gridControlEditor(this.gridControlDataBinder as GridBuilder4<D>);
            return this;
        }
        #endregion
        #region Constructor
        public EntityLookupControl()
        {
            this.InitializeComponent();
            // The list is created after InitializeComponent. Dispose clears it and sets it to
            // null.
            this.selectedRowsInAdmitClickClear = new List<int>();
        }

        /// <summary>
        /// Requires ConfigureLookup and ConfigureGrid, since it opens the lookup session,
        /// initializes the grid binder and may read dgv_Type.
        /// </summary>
        public void Initialize()
        {

            this.controlEditor.Open();
            this.gridControlDataBinder.Initialize();
            // The designer sets the text to "Custom", so the type name is used only if a caller
            // has set Caption to null or empty.
            if (string.IsNullOrEmpty(this.lbltext.Text))
            {
                this.lbltext.Text = this.dgv_Type.Name;
            }

        }

        /// <summary>
        /// Declared with new, so a call made through a Control reference runs the base Refresh
        /// rather than this one. This version detaches the lookup and empties the grid.
        /// </summary>
        public new void Refresh()
        {
            this.controlEditor.Detach();
            this.gridControlDataBinder.ClearAll();
        }

        private void BtnCheck_Click(object sender, EventArgs e)
        {
            // With refresh-on-change set, the grid is emptied so the record added below replaces
            // the earlier contents.
            if (this.admitClickClear)
            {
                this.gridControlDataBinder.ClearAll();
            }
            // Whatever the lookup session holds as Owner is moved into the grid, and the lookup is
            // then detached.
            object localAddedObject = this.controlEditor.Owner;


            this.gridControlDataBinder.AddItem(localAddedObject);
            this.controlEditor.Detach();
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(sender, new EventArgs());
            }
        }

        private void BtnResetData_Click(object sender, EventArgs e)
        {
            // ToList takes a snapshot of the grid's current items before AddRange and Refresh are
            // called.
            List<object> localItems = this.gridControlDataBinder.Items.ToList();
            this.gridControlDataBinder.AddRange(localItems);
            this.gridControlDataBinder.Refresh();
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(sender, new EventArgs());
            }
        }

        private void BtnRefreshData_Click(object sender, EventArgs e)
        {
            this.Refresh();
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Routes each editor button by its string Tag. A button whose tag matches none of the four
        /// values, such as one with no tag, does nothing here.
        /// </summary>
        private void Btn_AdmitClickOrClear_Click(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string tag = (string)e.Button.Tag;
            if (tag == "ClearDataClick")
            {
                this.BtnResetData_Click(sender, e);
                return;
            }
            if (tag == "Add")
            {
                // SelectionChanged is raised twice on this path: once by BtnCheck_Click after
                // adding the Owner, and once by gridLookUpEdit_AddNewValue after it removes the
                // session's Items from the grid and detaches again.
                this.BtnCheck_Click(sender, e);
                this.gridLookUpEdit_AddNewValue(sender, null);
                return;
            }
            if (tag == "SearchData")
            {
                this.BtnRefreshData_Click(sender, e);
                return;
            }
            if (tag == "AdmitDataClick")
            {
                this.EditData(sender, e);
            }

        }


        private void gridLookUpView_RowStyle(object sender, RowStyleEventArgs e)
        {
            CustomGridView localView = sender as CustomGridView;
            // For a selected data row whose parent group row is also selected, the color is light
            // sky blue. Any other selected row gets the darker blue. HighPriority keeps these
            // colors from being overridden.
            if (localView.IsRowSelected(e.RowHandle))
            {
                int locParentHandle = localView.GetParentRowHandle(e.RowHandle);

                e.Appearance.BackColor = !localView.IsGroupRow(e.RowHandle) && localView.IsGroupRow(locParentHandle) && localView.IsRowSelected(locParentHandle) ? System.Drawing.Color.LightSkyBlue : System.Drawing.Color.FromArgb(1, 129, 196);
                e.Appearance.ForeColor = System.Drawing.Color.White;
                e.HighPriority = true;
                return;
            }

            // Unselected rows get white at alpha 150, so they are partly see-through.
            e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.White);

        }

        private void gridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView localView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            int locParentHandle;
            if (localView.IsRowSelected(e.RowHandle))
            {
                locParentHandle = localView.GetParentRowHandle(e.RowHandle);

                e.Appearance.BackColor = !localView.IsGroupRow(e.RowHandle) && localView.IsGroupRow(locParentHandle) && localView.IsRowSelected(locParentHandle) ? System.Drawing.Color.LightSkyBlue : System.Drawing.Color.FromArgb(1, 129, 196);
                e.Appearance.ForeColor = System.Drawing.Color.White;
                e.HighPriority = true;
                return;
            }

            // The cast gives null when the cell is empty, and that row then skips the gold check.
            // For example, a row with AccountNumber 42 turns gold when 42 is among SelectedKeys.
            Nullable<int> localAccounNumber = (Nullable<int>)localView.GetRowCellValue(e.RowHandle, "AccountNumber");
            if (localAccounNumber != null && this.SelectedKeys.Contains(localAccounNumber.Value))
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.Gold);
                e.HighPriority = true;
                return;
            }
            e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.White);

        }

        private void gridLookUpEdit_Popup(object sender, EventArgs e)
        {
            // Only the search lookup popup form is handled. For any other popup window, the as
            // cast gives null and nothing changes.
            DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm localControl = (((DevExpress.Utils.Win.IPopupControl)sender).PopupWindow) as DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm;
            if (localControl != null)
            {
                ((DevExpress.XtraLayout.LayoutControlItem)((DevExpress.XtraGrid.Editors.SearchEditLookUpPopup)localControl.ActiveControl).lcgAction.Items[1]).Control.Text = "Add";
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// The order matters: the lookup session is reloaded, the ids are removed from it, rows are
        /// built for those same ids, and the rows are saved through the grid binder.
        /// </summary>
        private async Task SyncSelectionAsync(IEnumerable<int> ids)
        {
            this.controlEditor.Reload();
            await this.controlEditor.RemoveAsync(ids);
            IEnumerable<object> locRows = this.controlEditor.BuildRows(ids);
            await this.gridControlDataBinder.SaveAsync(locRows);
        }

        /// <summary>
        /// This saves only when the lookup session reports it is not ready. Otherwise it returns at
        /// once, with the same check as the QueryPopUp handler.
        /// </summary>
        public async Task ReloadAsync()
        {
            if (!this.controlEditor.IsReady)
            {
                await this.controlEditor.SaveAsync();
            }
        }

        public void ClearItems()
        {
            this.controlEditor.Reload();
        }

        /// <summary>
        /// Opens the form type from WithElementType as a modal dialog over the grid's selected ids,
        /// then syncs those ids back into the lookup and the grid.
        /// </summary>
        private async void EditData(object sender, EventArgs e)
        {
            if (this.gridControlEditorType == null)
            {
                return;
            }
            // Only a type whose direct base is EntityEditForm takes this branch. Any other type,
            // including deeper subclasses, is cast to GridForm below.
            if (this.gridControlEditorType.BaseType == typeof(EntityEditForm))
            {
                SplashHelper.ShowSplashControl(this, true, true, "frmRegistration", "Editing Data...", false, false);
                // Activator.CreateInstance needs a public parameterless constructor. The using
                // block disposes the form once syncing finishes.
                using (EntityEditForm localEditor = (EntityEditForm)Activator.CreateInstance(this.gridControlEditorType))
                {
                    List<int> locIds = this.gridControlDataBinder.SelectedIds.ToList();
                    // One id sets the dialog's current page. Two or more apply a filter. With none
                    // selected, the dialog opens unchanged.
                    if (locIds.Count == 1)
                    {
                        localEditor.DialogHost.ChangePage(locIds[0]);
                    }
                    else if (locIds.Count > 1)
                    {
                        localEditor.DialogHost.ApplyFilter(locIds);
                    }
                    // The splash is closed before the modal dialog is shown and reopened
                    // afterwards while the sync runs.
                    SplashHelper.CloseSplash(true);
                    DialogResult locResult = WinFormsHelpers.ShowDialogTracked(localEditor, this);
                    SplashHelper.ShowSplashControl(this, true, true, "frmRegistration", "Data Editing Completed", false, false);

                    // Selected ids are read again here, so the sync uses the selection as it
                    // stands after the dialog closes, not the list captured earlier.
                    await this.SyncSelectionAsync(this.gridControlDataBinder.SelectedIds);
                    SplashHelper.CloseSplash(true);
                }
            }
            else
            {
                SplashHelper.ShowSplashControl(this, true, true, "frmRegistration", "Editing Data...", false, false);
                using (GridForm localEditor2 = (GridForm)Activator.CreateInstance(this.gridControlEditorType))
                {
                    List<int> locIds2 = this.gridControlDataBinder.SelectedIds.ToList();
                    if (locIds2.Count == 1)
                    {
                        localEditor2.Content.SetSelectedRow(locIds2[0]);
                    }
                    else if (locIds2.Count > 1)
                    {
                        localEditor2.Content.SetSelectedIds(locIds2);
                    }
                    SplashHelper.CloseSplash(true);
                    DialogResult locResult2 = WinFormsHelpers.ShowDialogTracked(localEditor2, this);
                    SplashHelper.ShowSplashControl(this, true, true, "frmRegistration", "Data Editing Completed", false, false);

                    await this.SyncSelectionAsync(this.gridControlDataBinder.SelectedIds);
                    SplashHelper.CloseSplash(true);
                }
            }
            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(sender, new EventArgs());
            }
        }
        private void gridLookUpView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {

            // Only the row context menu gets the two entries, and both act on the popup view.
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
            {
                DevExpress.Utils.Menu.DXMenuItem menuSelectAll = new DevExpress.Utils.Menu.DXMenuItem("Select &All", new EventHandler(this.selectAllClick), LIS.Properties.Resources.SelectAll);
                e.Menu.Items.Add(menuSelectAll);

                DevExpress.Utils.Menu.DXMenuItem menuUnselectAll = new DevExpress.Utils.Menu.DXMenuItem("U&nselect All", new EventHandler(this.unSelectAllClick), LIS.Properties.Resources.UnselectAll);
                _ = e.Menu.Items.Add(menuUnselectAll);
            }

        }

        private void selectAllClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView locGDV = this.gridLookUpEditUpEditView1;
            locGDV.SelectAll();
        }


        private void unSelectAllClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView locGDV = this.gridLookUpEditUpEditView1;
            locGDV.ClearSelection();
        }

        private void gridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // Stored data source indexes are turned back into row handles under the new filter and
            // reselected. The Begin/EndSelection pair batches these changes into one update
            // instead of one per row.
            this.gridLookUpEditUpEditView1.BeginSelection();
            foreach (int row in this.selectedRowsInAdmitClickClear)
            {
                int localRow = this.gridLookUpEditUpEditView1.GetRowHandle(row);
                this.gridLookUpEditUpEditView1.SelectRow(localRow);
            }
            this.gridLookUpEditUpEditView1.EndSelection();
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // A refresh action reports no single row, so the tracked indexes are rebuilt from the
            // view. Otherwise the row's index is toggled: removed if already tracked, otherwise
            // added. Data source indexes are used because row handles shift when the filter
            // changes.
            if (e.Action == CollectionChangeAction.Refresh)
            {
                this.selectedRowsInAdmitClickClear.Clear();
                foreach (int handle in this.gridLookUpEditUpEditView1.GetSelectedRows())
                {
                    this.selectedRowsInAdmitClickClear.Add(this.gridLookUpEditUpEditView1.GetDataSourceRowIndex(handle));
                }
                return;
            }
            // For example, if index 5 is already tracked, it is removed. Otherwise it is added.
            int locDataIndex = this.gridLookUpEditUpEditView1.GetDataSourceRowIndex(e.ControllerRow);
            if (!this.selectedRowsInAdmitClickClear.Remove(locDataIndex))
            {
                this.selectedRowsInAdmitClickClear.Add(locDataIndex);
            }

        }


        #endregion
    }
}
