/*
 * Lets a user build a set of records by picking them in a search lookup's popup grid and listing
 * the picks in a second grid below it. A caller chains WithCaption, WithElementType,
 * WithSelectable, ConfigureLookup and ConfigureGrid, then calls InitializeBindings. Until both
 * Configure methods have run, _gridControl and _lookupControl are null, and members that use them
 * without a null-conditional throw. The lookup's buttons are dispatched by their Tag string to
 * select, delete, reset and edit handlers, which report changes through SelectionChanged with two
 * Id lists. Checkbox picks in the popup are tracked in _selectedRowIndexes and _selectedItemTags;
 * OnPopup resets both on every open, and the Select button consumes them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Localization;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Controls.DevExpressControls.GridControl;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.Entities;

namespace App.Billing
{
    /// <summary>
    /// Makes Multiple Selection from a GridControl of <see cref="LISDTO"/>.
    /// </summary>
    internal class LookupSelectorControl : XtraUserControl
    {

        #region Internal use

        /// <summary>
        /// Set by ConfigureGrid around customGridControl and customGridView; it holds the items
        /// listed below the lookup. Null until ConfigureGrid runs.
        /// </summary>
        private IEntityGrid _lookupControl;
        /// <summary>
        /// Set by ConfigureLookup and bound to searchLookup; it supplies the popup's rows, the
        /// lookup's current value (Owner) and row objects built from Ids. Null until
        /// ConfigureLookup runs.
        /// </summary>
        private IRecordSession _gridControl;
        /// <summary>
        /// Recorded by ConfigureLookup; InitializeBindings uses its Name as the fallback caption.
        /// </summary>
        private Type _entityType;
        private Type _dtoType;
        /// <summary>
        /// Form type that OnEditClick instantiates; while it is null the Edit button does nothing.
        /// </summary>
        private Type _customGridReposType;
        /// <summary>
        /// Integers that store the indexes of the selected rows
        /// </summary>
        private List<int> _selectedRowIndexes;
        /// <summary>
        /// When true, Select replaces the listed items instead of adding to them.
        /// </summary>
        private bool _enableCustomGridMultiSelection;
        private Type _designTimeElementType;
        private bool _useSelectable;
        private IContainer components;
        private CustomGridControl customGridControl;
        private CustomGridView customGridView;
        /// <summary>
        /// Editor at the top of the control: its popup view is grid, and its five buttons carry the
        /// Tags that OnButtonClick switches on.
        /// </summary>
        private SearchLookUpEdit searchLookup;
        /// <summary>
        /// Popup view of searchLookup with checkbox multi-select; its selection changes feed
        /// _selectedRowIndexes and _selectedItemTags.
        /// </summary>
        private GridView grid;
        private PanelControl panelMain;
        private PanelControl panelCaption;
        private PanelControl panelGrid;
        private PanelControl panelTop;
        private PanelControl panelLookup;
        private LabelControl caption;
        private LabelControl lblRequiredFieldMark;
        /// <summary>
        /// Stores the Item Source
        /// </summary>
        private List<LISDTO> _selectedItemTags = new List<LISDTO>();

        #endregion Internal use

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public LookupSelectorControl()
        {
            // Created after InitializeComponent has wired the grid events that read it; OnPopup
            // later swaps in a fresh list on each open.
            InitializeComponent();
            _selectedRowIndexes = new List<int>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Reads and writes the label text directly; InitializeBindings replaces an empty caption
        /// with the entity type name.
        /// </summary>
        [Browsable(true)]
        public string Caption { get => caption.Text; set => caption.Text = value; }

        /// <summary>
        /// Shows or hides the red mark beside the caption; InitializeComponent starts it hidden,
        /// matching the default value.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false)]
        public bool RequiredMarkVisible { get => lblRequiredFieldMark.Visible; set => lblRequiredFieldMark.Visible = value; }

        /// <summary>
        /// Gets or sets the design-time element type.
        /// </summary>
        /// <value>
        /// The design-time element type.
        /// </value>
        public Type DesignTimeElementType
        {
            get
            {
                return _designTimeElementType;
            }

            set
            {
                _designTimeElementType = value;
            }
        }

        /// <summary>
        /// Gets the IDs shown in the selection grid.
        /// </summary>
        /// <value>
        /// The IDs shown in the selection grid.
        /// </value>
        public IEnumerable<int> SelectedRowHandles => _lookupControl.VisibleIds;

        /// <summary>
        /// Gets the selected Items.
        /// </summary>
        /// <value>
        /// The selected Items.
        /// </value>
        public IEnumerable<LISDTO> SelectedItems => _lookupControl.OriginalItems.Cast<LISDTO>();

        /// <summary>
        /// Gets or sets the selected Items.
        /// </summary>
        /// <value>
        /// The selected Items.
        /// </value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<LISDTO> Items
        {
            get
            {
                // The null-conditional makes this null, not an exception, before ConfigureGrid has
                // run.
                return _lookupControl?.OriginalItems.Cast<LISDTO>();
            }

            set
            {
                // A null or empty sequence leaves the grid as it is; this setter only appends and
                // never clears existing items.
                if ((value == null) || !value.Any())
                    return;

                // Items are added one at a time; without ConfigureGrid the null-conditional turns
                // each call into a no-op.
                foreach (LISDTO item in value)
                    _lookupControl?.AddItem(item);
            }

        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the selectable value for selected items.
        /// </summary>
        public bool UseSelectable { get => _useSelectable; set => _useSelectable = value; }

        /// <summary>
        /// Gets or sets the selected item ids.
        /// </summary>
        /// <value>
        /// The selected item ids.
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEnumerable<int> SelectedHandles
        {
            get
            {
                // Projects the listed items to their Id values in grid order; null before
                // ConfigureGrid.
                return _lookupControl?.OriginalItems.Cast<LISDTO>().Select(x => x.Id);
            }

            set
            {
                if ((value == null) || !value.Any())
                    return;

                // Ids become row objects through the lookup binder before being added, so both
                // ConfigureLookup and ConfigureGrid must have run for this setter to work.
                foreach (object row in _gridControl.BuildRows(value))
                    _lookupControl.AddItem(row);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sets the caption.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <returns></returns>
        public LookupSelectorControl WithCaption(string caption)
        {
            this.caption.Text = caption;
            // Returns the control itself so configuration calls can be chained.
            return this;
        }

        /// <summary>
        /// Sets the type of the edit dialog.
        /// </summary>
        /// <param name="customgridReposType">Type of the edit dialog.</param>
        /// <returns></returns>
        public LookupSelectorControl WithElementType(Type customgridReposType)
        {
            // Only stored here; OnEditClick creates an instance and treats it as an EntityEditForm
            // when its direct base type is EntityEditForm, otherwise as a GridForm.
            _customGridReposType = customgridReposType;
            return this;
        }

        /// <summary>
        /// Allows selection of include multiple selection on CustomGrid
        /// </summary>
        /// <param name="enable">Enable multi selection</param>
        /// <returns></returns>
        public LookupSelectorControl WithSelectable(bool enable)
        {
            // Read by OnSelectClick, which clears the listed items before adding when this is
            // true.
            _enableCustomGridMultiSelection = enable;
            return this;
        }

        /// <summary>
        /// Sets the Entity type.
        /// </summary>
        /// <typeparam name="TEntity">The type of the entity.</typeparam>
        /// <param name="service">The entity service action.</param>
        /// <returns></returns>
        public LookupSelectorControl ConfigureLookup<TEntity, TDTO>(Action<LookUpGridBinder<TEntity, TDTO>> service)
                where TEntity : LISEntity where TDTO : LISDTO
        {
            // The callback is required; without it the binder would be created but never
            // configured.
            if (service == null)
                throw new ArgumentNullException("service");

            // The binder is attached to searchLookup and stored before the callback runs, so the
            // callback configures the same instance this control keeps.
            _gridControl = new LookUpGridBinder<TEntity, TDTO>().BindTo(searchLookup);
            service((LookUpGridBinder<TEntity, TDTO>)_gridControl);

            // The type arguments are recorded only after the callback returns; if the callback
            // throws, _gridControl is already set but _entityType is not.
            _entityType = typeof(TEntity);
            _dtoType = typeof(TDTO);
            return this;
        }

        /// <summary>
        /// Wraps customGridControl and customGridView in a new builder, stores it in _lookupControl
        /// and hands it to the callback for setup; throws on a null callback and returns this for
        /// chaining.
        /// </summary>
        public LookupSelectorControl ConfigureGrid<TDTO>(Action<GridBuilder3<TDTO>> service) where TDTO : LISDTO
        {
            if (service == null)
                throw new ArgumentNullException("service");

            _lookupControl = new GridBuilder3<TDTO>().SetGridControl(customGridControl).SetGridView(customGridView);
            service((GridBuilder3<TDTO>)_lookupControl);

            return this;
        }

        /// <summary>
        /// Allow multiple selection without any copies from searchLookup edit.
        /// </summary>
        public void InitializeBindings()
        {
            // The lookup binder is opened before the lower grid is initialized; both fields must
            // already be set, so call this only after ConfigureLookup and ConfigureGrid.
            _gridControl.Open();
            _lookupControl.Initialize();
            // Hides column-removal and column-customization entries in the popup's column menus;
            // calling InitializeBindings twice attaches the handler twice.
            searchLookup.Properties.View.PopupMenuShowing += PopupMenuShowingForEditor;
            // Falls back to the entity type's name, so ConfigureLookup<Invoice, …> with no caption
            // shows Invoice.
            if (string.IsNullOrEmpty(caption.Text))
                caption.Text = _entityType.Name;
        }

        /// <summary>
        /// Clears the current selection.
        /// </summary>
        public void ResetSelection()
        {
            // Clears the lookup's value and empties the lower grid without raising
            // SelectionChanged, unlike the Reset button.
            _gridControl.Detach();
            _lookupControl.ClearAll();
        }

        /// <summary>
        /// Reloads the lookup data.
        /// </summary>
        public void ReloadData()
        {
            // Only the lookup data is reloaded; the listed items are left unchanged.
            _gridControl.Reload();
        }

        /// <summary>
        /// Responsible for the button add click.
        /// The selected item is picked and the grid is refreshed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSelectClick(object sender, EventArgs e)
        {
            // With multi-selection enabled, the list is emptied first, so each Select leaves only
            // the newly picked item.
            if (_enableCustomGridMultiSelection)
                _lookupControl.ClearAll();

            // Owner is the lookup's current value; when it is null nothing is added and no event
            // is raised.
            object selectedItem = _gridControl.Owner;

            if (selectedItem != null)
            {
                _lookupControl.AddItem(selectedItem);
                // The lookup's value is cleared only after it has been copied into the lower grid.
                _gridControl.Detach();

                // Reports the picked Id in the first list and an empty second list; the cast
                // assumes Owner is an LISDTO.
                SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(new List<int> { ((LISDTO)selectedItem).Id }, new List<int>()));
            }
        }

        /// <summary>
        /// Responsible for the button delete click.
        /// The selected item is deleted and the grid is refreshed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            // ToList takes a snapshot of the listed items so the calls below do not change the
            // sequence being read.
            List<object> selectedItems = _lookupControl.Items.ToList();
            // These Ids are reported in the second list, the slot that the Select path leaves
            // empty.
            List<int> removedIds = selectedItems.Cast<LISDTO>().Select(x => x.Id).ToList();
            _lookupControl.AddRange(selectedItems);
            // Refresh redraws the lower grid after the range call.
            _lookupControl.Refresh();
            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(new List<int>(), removedIds));
        }

        /// <summary>
        /// Responsible for the button Reset click.
        /// All the selected items are removed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnResetClick(object sender, EventArgs e)
        {
            _lookupControl.ClearAll();
            // Both lists are empty, so handlers learn that a reset happened but not which Ids were
            // dropped.
            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(new List<int>(), new List<int>()));
        }

        /// <summary>
        /// Being async void, this handler returns to OnButtonClick at its first await while the
        /// reload continues on the UI context.
        /// </summary>
        private async void OnEditClick(object sender, EventArgs e)
        {
            // A null form type returns before any dialog opens and before SelectionChanged is
            // raised.
            if (_customGridReposType == null)
                return;

            // Only types whose direct base is EntityEditForm take this branch; every other type is
            // cast to GridForm below.
            if (_customGridReposType.BaseType == typeof(EntityEditForm))
            {
                // The dialog is disposed when the using block ends, which is after the awaited
                // reload has finished.
                using (EntityEditForm searchPopup = (EntityEditForm)Activator.CreateInstance(_customGridReposType))
                {
                    // pass the selected Ids
                    if (_lookupControl.SelectedIds.FirstOrDefault() > 0)
                        searchPopup.DialogHost.ApplyFilter(_lookupControl.SelectedIds.ToList());

                    WinFormsHelpers.ShowDialogTracked(searchPopup, this);

                    // The reload runs only when the form reports a change; otherwise the listed
                    // items are left alone.
                    if (searchPopup.Updated)
                    {
                        // The splash stays up for the whole reload and is closed after the await.
                        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false);
                        await SelectItemsAsync(_lookupControl.SelectedIds);
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            else
            {
                using (GridForm searchPopup = (GridForm)Activator.CreateInstance(_customGridReposType))
                {
                    // pass the selected Ids
                    List<int> selectedIds = _lookupControl.SelectedIds.ToList();
                    // One Id focuses that row, two or more pass the whole list, and an empty list
                    // passes nothing.
                    if (selectedIds.Count == 1)
                        searchPopup.Content.SetSelectedRow(selectedIds[0]);
                    else if (selectedIds.Count > 1)
                        searchPopup.Content.SetSelectedIds(selectedIds);

                    WinFormsHelpers.ShowDialogTracked(searchPopup, this);

                    // Unlike the EntityEditForm branch, this reload runs every time, whatever
                    // happened in the dialog.
                    SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false);
                    await SelectItemsAsync(_lookupControl.SelectedIds);
                    SplashHelper.CloseSplash(true);
                }
            }

            // Raised after either branch with two empty lists.
            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(new List<int>(), new List<int>()));
        }

        /// <summary>
        /// Selects the edit items.
        /// </summary>
        /// <param name="entities">The edit entities.</param>
        /// <returns></returns>
        private async Task SelectItemsAsync(IEnumerable<int> entities)
        {
            // Steps in order: reload the lookup data, remove the given Ids through the binder,
            // then build rows for the same Ids from the reloaded data and save them into the lower
            // grid.
            _gridControl.Reload();

            await _gridControl.RemoveAsync(entities);

            IEnumerable<object> selectedItems = _gridControl.BuildRows(entities);

            await _lookupControl.SaveAsync(selectedItems);
        }

        /// <summary>
        /// Called when [add value].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AddNewValueEventArgs"/> instance containing the event data.</param>
        private void OnAddNewValue(object sender, AddNewValueEventArgs e)
        {
            // Null entries and repeated references are dropped because grid_SelectionChanged
            // appends the whole selection on every change: checking row A then row B leaves A, A,
            // B in the tags, and Distinct reduces that to A, B.
            List<LISDTO> currentSelection = _selectedItemTags.Where(x => x != null).Distinct().ToList();
            List<int> currentSelectedIds = currentSelection.Cast<LISDTO>().Select(x => x.Id).ToList();
            // The collected items are removed from the lower grid, the lookup's value is cleared
            // and the tags are emptied, then their Ids are reported in the first list.
            _lookupControl.RemoveItems(currentSelection);
            _gridControl.Detach();
            _selectedItemTags.Clear();
            SelectionChanged?.Invoke(sender, new CollectionChangedEventArgs(currentSelectedIds, new List<int>()));
        }

        private void OnButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The Tag strings must match those given to the buttons in InitializeComponent; the
            // dropdown button's Tag is null, so it falls through to default.
            switch ((string)e.Button.Tag)
            {
                case "Delete":
                    OnDeleteClick(sender, e);
                    break;
                case "Select":
                    OnSelectClick(sender, e);
                    // Called with null event data right after OnSelectClick; OnAddNewValue never
                    // reads e.
                    OnAddNewValue(sender, null);
                    break;
                case "Reset":
                    OnResetClick(sender, e);
                    break;
                case "Edit":
                    // Returns at OnEditClick's first await, while the edit work continues
                    // afterwards.
                    OnEditClick(sender, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Highlights the selected entries in grid control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RowStyleEventArgs"/> instance containing the event data.</param>
        private void OnSelectedGridRowStyle(object sender, RowStyleEventArgs e)
        {
            CustomGridView view = sender as CustomGridView;
            // Only rows selected in the lower grid get the highlight colours; all other rows get
            // the translucent white below.
            if (view.IsRowSelected(e.RowHandle))
            {
                int parentRow = view.GetParentRowHandle(e.RowHandle);

                AppearanceObject appearance = e.Appearance;
                // A data row whose parent is a group row turns light blue when that group is also
                // selected; every other selected row, group rows included, is dark blue.
                switch (!view.IsGroupRow(e.RowHandle) && view.IsGroupRow(parentRow))
                {
                    case true:
                        appearance.BackColor = view.IsRowSelected(parentRow) ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196);
                        break;
                    default:
                        appearance.BackColor = Color.FromArgb(1, 129, 196);
                        break;
                }

                e.Appearance.ForeColor = Color.White;
                // HighPriority with white text keeps these colours above the odd/even row
                // appearance.
                e.HighPriority = true;
            }
            else
                e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        /// <summary>
        /// Highlights the selected entries in the lookup popup control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RowStyleEventArgs"/> instance containing the event data.</param>
        private void OnLookupRowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;

            if (view.IsRowSelected(e.RowHandle))
            {
                int parentRow = view.GetParentRowHandle(e.RowHandle);

                AppearanceObject appearance = e.Appearance;
                switch (!view.IsGroupRow(e.RowHandle) && view.IsGroupRow(parentRow))
                {
                    case true:
                        appearance.BackColor = view.IsRowSelected(parentRow) ? Color.LightSkyBlue : Color.FromArgb(1, 129, 196);
                        break;
                    default:
                        appearance.BackColor = Color.FromArgb(1, 129, 196);
                        break;
                }
                e.Appearance.ForeColor = Color.White;
                e.HighPriority = true;
            }
            else if (view.IsRowLoaded(e.RowHandle))
            {
                // The Id cell is read as a nullable int, so a row without an Id value is left
                // uncoloured.
                int? id = (int?)view.GetRowCellValue(e.RowHandle, "Id");

                if (id.HasValue && SelectedRowHandles.Contains(id.Value))
                {
                    e.Appearance.BackColor = Color.FromArgb(150, Color.Gold);
                    e.HighPriority = true;
                }
            }
            else
                e.Appearance.BackColor = Color.FromArgb(150, Color.White);
        }

        /// <summary>
        /// Sets the popup form properties.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnPopup(object sender, EventArgs e)
        {
            // Runs each time the popup opens; the layout changes below apply only when the window
            // is a search-lookup popup form.
            IPopupControl pwnd = sender as IPopupControl;

            if (pwnd != null)
            {
                var pl = pwnd.PopupWindow as PopupSearchLookUpEditForm;

                if (pl != null)
                {
                    #region controls setting

                    // Each of the three named controls found anywhere in the popup form is hidden
                    // through its layout item when its parent is a layout control; names not found
                    // are skipped.
                    foreach (string ccontrol in new[] { ResourceStrings.GetString2(388760),
                                    ResourceStrings.GetString2(388773),
                                    ResourceStrings.GetString2(388788)})
                    {
                        Control[] cntrls = pl.Controls.Find(ccontrol, true);
                        if (cntrls.Length > 0)
                        {
                            var lpControl = cntrls[0].Parent as DevExpress.XtraLayout.LayoutControl;
                            if (lpControl != null)
                                lpControl.GetItemByControl(cntrls[0]).Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        }
                    }
                    // Relabels the control in the second item of the popup's action layout group
                    // to Select.
                    SearchEditLookUpPopup searchPopup = pl.ActiveControl as SearchEditLookUpPopup;
                    if (searchPopup != null)
                        ((DevExpress.XtraLayout.LayoutControlItem)searchPopup.lcgAction.Items[1]).Control.Text = "Select";
                    #endregion controls setting
                }
            }

            // Fresh lists on every open, so checks tracked in an earlier popup session never carry
            // over.
            _selectedRowIndexes = new List<int>();
            _selectedItemTags = new List<LISDTO>();
            // Active status is applied to the binder on each open; the null-conditional skips it
            // before ConfigureLookup.
            _gridControl?.SetStatus(EntityStatus.Active);
        }

        private void PopupMenuShowingForEditor(object sender, PopupMenuShowingEventArgs e)
        {
            // Only column-header menus are changed; items are matched by localized caption, so the
            // check follows whichever grid localization is active.
            if (e.MenuType != GridMenuType.Column)
                return;

            foreach (DXMenuItem menuItem in e.Menu.Items)
            {
                menuItem.Visible = !(menuItem.Caption == XtraLocalizer<GridStringId>.Active.GetLocalizedString(GridStringId.MenuColumnRemoveColumn) ||
                                   menuItem.Caption == XtraLocalizer<GridStringId>.Active.GetLocalizedString(GridStringId.MenuColumnColumnCustomization));
            }
        }

        /// <summary>
        /// Loads the lookup data before the popup opens.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private async void OnQueryPopUp(object sender, CancelEventArgs e)
        {
            // Data is fetched whenever the binder is not ready; the event is never cancelled, so
            // the popup can open while loading is still under way.
            if (_gridControl.IsReady)
                return;

            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413136), false, false);
            await _gridControl.SaveAsync();
            SplashHelper.CloseSplash(true);
        }

        private void grid_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Select All and Unselect All are appended to row menus every time such a menu is
            // built.
            if (e.MenuType == GridMenuType.Row)
            {
                DXMenuItem itemSelectAll = new DXMenuItem("Select All", new EventHandler(itemSelectAll_Click), Resources.SelectAll);
                e.Menu.Items.Add(itemSelectAll);

                DXMenuItem itemUnselectAll = new DXMenuItem("Unselect All", new EventHandler(itemUnselectaAll_Click), Resources.UnselectAll);
                int index = e.Menu.Items.Add(itemUnselectAll);
            }
        }

        private void itemSelectAll_Click(object sender, EventArgs e)
        {
            // Acts on the popup grid, not on the lower grid.
            grid.SelectAll();
        }

        private void itemUnselectaAll_Click(object sender, EventArgs e)
        {
            // Deselects every row, so no row stays checked.
            grid.ClearSelection();
        }

        private void grid_ColumnFilterChanged(object sender, EventArgs e)
        {
            // _selectedRowIndexes holds data-source indexes, which stay fixed when the filter
            // changes; they are mapped back to the current row handles and reselected, and
            // Begin/EndSelection batch this into one selection notification.
            grid.BeginSelection();

            foreach (var row in _selectedRowIndexes)
            {
                grid.SelectRow(grid.GetRowHandle(row));
            }

            grid.EndSelection();
        }

        /// <summary>
        /// Handles the SelectionChanged event of the lookup grid view.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.Data.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void grid_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Returns early when the lookup editor is absent.
            if (searchLookup == null) return;

            if (grid.GetSelectedRows().Count() != 0)
            {
                // Appends the whole current selection, minus rows still shown as NotLoadedObject
                // placeholders, to the tags; an empty selection clears them.
                var motherClasses = grid.GetSelectedRows().Select(i => grid?.GetRow(i)).Where(x => !(x is NotLoadedObject)).Cast<LISDTO>().ToList();
                _selectedItemTags.AddRange(motherClasses);
            }

            else
                _selectedItemTags.Clear();

            // ControllerRow is the row handle the change applies to; converting it to a
            // data-source index keeps it stable across filtering.
            int visualRowIndex = grid.GetDataSourceRowIndex(e.ControllerRow);

            // Remove-then-add toggles membership: an index already present is dropped, and a new
            // one is added, so checking data row 4 adds 4 and unchecking it removes 4.
            bool isExist = _selectedRowIndexes.Remove(visualRowIndex);

            if (!isExist) _selectedRowIndexes.Add(visualRowIndex);
        }

        #region Dispose

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned objects are disposed only when disposing is true; the two tracking lists are
            // cleared on both paths.
            if (disposing)
            {
                components?.Dispose();
                _lookupControl?.Dispose();
                _gridControl?.Dispose();
            }

            _selectedRowIndexes?.Clear();
            _selectedItemTags?.Clear();
            base.Dispose(disposing);
        }

        #endregion Dispose

        /// <summary>
        /// Raised by the button handlers with two Id lists: the Select path fills the first list
        /// and Delete fills the second.
        /// </summary>
        public event EventHandler<CollectionChangedEventArgs> SelectionChanged;

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree, with panelTop (caption row and lookup) docked above panelGrid
        /// (lower grid) inside panelMain, and wires the event handlers; the five lookup buttons get
        /// the Tags null, Select, Delete, Edit and Reset, in that order.
        /// </summary>
        private void InitializeComponent()
        {
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions3 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject10 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject11 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject12 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions4 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject13 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject14 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject15 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject16 = new SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions5 = new EditorButtonImageOptions();
            SerializableAppearanceObject serializableAppearanceObject17 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject18 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject19 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject20 = new SerializableAppearanceObject();
            customGridControl = new CustomGridControl();
            customGridView = new CustomGridView();
            panelMain = new PanelControl();
            panelGrid = new PanelControl();
            panelTop = new PanelControl();
            panelLookup = new PanelControl();
            searchLookup = new SearchLookUpEdit();
            grid = new GridView();
            panelCaption = new PanelControl();
            lblRequiredFieldMark = new LabelControl();
            caption = new LabelControl();
            ((ISupportInitialize)customGridControl).BeginInit();
            ((ISupportInitialize)customGridView).BeginInit();
            ((ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((ISupportInitialize)panelGrid).BeginInit();
            panelGrid.SuspendLayout();
            ((ISupportInitialize)panelTop).BeginInit();
            panelTop.SuspendLayout();
            ((ISupportInitialize)panelLookup).BeginInit();
            panelLookup.SuspendLayout();
            ((ISupportInitialize)searchLookup.Properties).BeginInit();
            ((ISupportInitialize)grid).BeginInit();
            ((ISupportInitialize)panelCaption).BeginInit();
            panelCaption.SuspendLayout();
            SuspendLayout();
            // 
            // customGridControl
            // 
            customGridControl.Dock = DockStyle.Fill;
            customGridControl.Location = new Point(0, 0);
            customGridControl.MainView = customGridView;
            customGridControl.Name = ResourceStrings.GetString2(326055);
            customGridControl.Padding = new Padding(0, 3, 0, 0);
            customGridControl.Size = new Size(345, 195);
            customGridControl.TabIndex = 1;
            customGridControl.TabStop = false;
            customGridControl.ViewCollection.AddRange(new BaseView[] { customGridView });
            // 
            // customGridView
            // 
            customGridView.Appearance.EvenRow.BackColor = SystemColors.Control;
            customGridView.Appearance.EvenRow.Options.UseBackColor = true;
            customGridView.Appearance.GroupPanel.BackColor = Color.WhiteSmoke;
            customGridView.Appearance.GroupPanel.GradientMode = LinearGradientMode.Vertical;
            customGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            customGridView.Appearance.HeaderPanel.BackColor = Color.White;
            customGridView.Appearance.OddRow.BackColor = Color.White;
            customGridView.Appearance.OddRow.Options.UseBackColor = true;
            customGridView.GridControl = customGridControl;
            customGridView.Name = ResourceStrings.GetString2(263636);
            customGridView.OptionsSelection.MultiSelect = true;
            customGridView.OptionsView.EnableAppearanceEvenRow = true;
            customGridView.OptionsView.EnableAppearanceOddRow = true;
            customGridView.OptionsView.ShowGroupPanel = false;
            customGridView.RowStyle += new RowStyleEventHandler(OnSelectedGridRowStyle);
            // 
            // panelMain
            // 
            panelMain.Appearance.BackColor = Color.Transparent;
            panelMain.Appearance.Options.UseBackColor = true;
            panelMain.Controls.Add(panelGrid);
            panelMain.Controls.Add(panelTop);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Name = ResourceStrings.GetString2(14564);
            panelMain.Size = new Size(349, 241);
            panelMain.TabIndex = 22;
            // 
            // panelGrid
            // 
            panelGrid.BorderStyle = BorderStyles.NoBorder;
            panelGrid.Controls.Add(customGridControl);
            panelGrid.Dock = DockStyle.Fill;
            panelGrid.Location = new Point(2, 44);
            panelGrid.Name = ResourceStrings.GetString2(166330);
            panelGrid.Size = new Size(345, 195);
            panelGrid.TabIndex = 26;
            // 
            // panelTop
            // 
            panelTop.BorderStyle = BorderStyles.NoBorder;
            panelTop.Controls.Add(panelLookup);
            panelTop.Controls.Add(panelCaption);
            panelTop.Dock = DockStyle.Top;
            panelTop.Location = new Point(2, 2);
            panelTop.Name = ResourceStrings.GetString2(109167);
            panelTop.Size = new Size(345, 42);
            panelTop.TabIndex = 25;
            // 
            // panelLookup
            // 
            panelLookup.BorderStyle = BorderStyles.NoBorder;
            panelLookup.Controls.Add(searchLookup);
            panelLookup.Dock = DockStyle.Fill;
            panelLookup.Location = new Point(0, 20);
            panelLookup.Name = ResourceStrings.GetString2(366297);
            panelLookup.Size = new Size(345, 22);
            panelLookup.TabIndex = 26;
            // 
            // searchLookup
            // 
            searchLookup.Dock = DockStyle.Fill;
            searchLookup.Location = new Point(0, 0);
            searchLookup.Name = ResourceStrings.GetString2(366320);
            searchLookup.Properties.Appearance.BackColor = Color.White;
            searchLookup.Properties.Appearance.Options.UseBackColor = true;
            editorButtonImageOptions1.Image = Resources.Down_Dark;
            serializableAppearanceObject1.BackColor = Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject2.BackColor = Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject3.BackColor = Color.Transparent;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject4.BackColor = Color.Transparent;
            serializableAppearanceObject4.Options.UseBackColor = true;
            editorButtonImageOptions2.Image = Resources.Add;
            serializableAppearanceObject5.BackColor = Color.Transparent;
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject6.BackColor = Color.Transparent;
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject7.BackColor = Color.Transparent;
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject8.BackColor = Color.Transparent;
            serializableAppearanceObject8.Options.UseBackColor = true;
            editorButtonImageOptions3.Image = Resources.Minus;
            serializableAppearanceObject9.BackColor = Color.Transparent;
            serializableAppearanceObject9.Options.UseBackColor = true;
            serializableAppearanceObject10.BackColor = Color.Transparent;
            serializableAppearanceObject10.Options.UseBackColor = true;
            serializableAppearanceObject11.BackColor = Color.Transparent;
            serializableAppearanceObject11.Options.UseBackColor = true;
            serializableAppearanceObject12.BackColor = Color.Transparent;
            serializableAppearanceObject12.Options.UseBackColor = true;
            editorButtonImageOptions4.Image = Resources.Edit_Black;
            serializableAppearanceObject13.BackColor = Color.Transparent;
            serializableAppearanceObject13.Options.UseBackColor = true;
            serializableAppearanceObject14.BackColor = Color.Transparent;
            serializableAppearanceObject14.Options.UseBackColor = true;
            serializableAppearanceObject15.BackColor = Color.Transparent;
            serializableAppearanceObject15.Options.UseBackColor = true;
            serializableAppearanceObject16.BackColor = Color.Transparent;
            serializableAppearanceObject16.Options.UseBackColor = true;
            editorButtonImageOptions5.Image = Resources.reset_oclimg16;
            serializableAppearanceObject17.BackColor = Color.Transparent;
            serializableAppearanceObject17.Options.UseBackColor = true;
            serializableAppearanceObject18.BackColor = Color.Transparent;
            serializableAppearanceObject18.Options.UseBackColor = true;
            serializableAppearanceObject19.BackColor = Color.Transparent;
            serializableAppearanceObject19.Options.UseBackColor = true;
            serializableAppearanceObject20.BackColor = Color.Transparent;
            serializableAppearanceObject20.Options.UseBackColor = true;
            searchLookup.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ResourceStrings.GetString2(388623), "Select", null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new KeyShortcut(Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, "Delete", "Delete", null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions4, new KeyShortcut(Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, "Edit", "Edit", null, ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions5, new KeyShortcut(Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, ResourceStrings.GetString2(158215), "Reset", null, ToolTipAnchor.Default)});
            searchLookup.Properties.ButtonsStyle = BorderStyles.UltraFlat;
            searchLookup.Properties.NullText = "";
            searchLookup.Properties.PopupBorderStyle = PopupBorderStyles.Simple;
            searchLookup.Properties.PopupView = grid;
            searchLookup.Properties.ShowAddNewButton = true;
            searchLookup.Properties.UseCtrlScroll = true;
            searchLookup.Properties.Popup += new EventHandler(OnPopup);
            searchLookup.RightToLeft = RightToLeft.No;
            searchLookup.Size = new Size(345, 22);
            searchLookup.TabIndex = 0;
            searchLookup.AddNewValue += new AddNewValueEventHandler(OnAddNewValue);
            searchLookup.QueryPopUp += new CancelEventHandler(OnQueryPopUp);
            searchLookup.ButtonClick += new ButtonPressedEventHandler(OnButtonClick);
            // 
            // grid
            // 
            grid.Appearance.EvenRow.BackColor = SystemColors.Control;
            grid.Appearance.EvenRow.Options.UseBackColor = true;
            grid.Appearance.GroupPanel.BackColor = Color.WhiteSmoke;
            grid.Appearance.GroupPanel.GradientMode = LinearGradientMode.Vertical;
            grid.Appearance.GroupPanel.Options.UseBackColor = true;
            grid.Appearance.HeaderPanel.BackColor = Color.White;
            grid.Appearance.OddRow.BackColor = Color.White;
            grid.Appearance.OddRow.Options.UseBackColor = true;
            grid.BorderStyle = BorderStyles.Flat;
            grid.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            grid.Name = ResourceStrings.GetString2(366345);
            grid.OptionsBehavior.AllowIncrementalSearch = true;
            grid.OptionsFind.FindDelay = 100;
            grid.OptionsFind.SearchInPreview = true;
            grid.OptionsFind.ShowCloseButton = false;
            grid.OptionsSelection.CheckBoxSelectorColumnWidth = 20;
            grid.OptionsSelection.EnableAppearanceFocusedCell = true;
            grid.OptionsSelection.MultiSelect = true;
            grid.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            grid.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.False;
            grid.OptionsView.EnableAppearanceEvenRow = true;
            grid.OptionsView.EnableAppearanceOddRow = true;
            grid.OptionsView.ShowAutoFilterRow = true;
            grid.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            grid.OptionsView.ShowGroupPanel = false;
            grid.RowStyle += new RowStyleEventHandler(OnLookupRowStyle);
            grid.PopupMenuShowing += new PopupMenuShowingEventHandler(grid_PopupMenuShowing);
            grid.SelectionChanged += new SelectionChangedEventHandler(grid_SelectionChanged);
            grid.ColumnFilterChanged += new EventHandler(grid_ColumnFilterChanged);
            // 
            // panelCaption
            // 
            panelCaption.Appearance.BackColor = Color.Transparent;
            panelCaption.Appearance.Options.UseBackColor = true;
            panelCaption.BorderStyle = BorderStyles.NoBorder;
            panelCaption.Controls.Add(lblRequiredFieldMark);
            panelCaption.Controls.Add(caption);
            panelCaption.Dock = DockStyle.Top;
            panelCaption.Location = new Point(0, 0);
            panelCaption.Name = ResourceStrings.GetString2(366627);
            panelCaption.Padding = new Padding(6, 3, 3, 3);
            panelCaption.Size = new Size(345, 20);
            panelCaption.TabIndex = 24;
            // 
            // lblRequiredFieldMark
            // 
            lblRequiredFieldMark.Appearance.Font = new Font(ResourceStrings.GetString2(89793), 9F);
            lblRequiredFieldMark.Appearance.ForeColor = Color.Red;
            lblRequiredFieldMark.Appearance.Options.UseFont = true;
            lblRequiredFieldMark.Appearance.Options.UseForeColor = true;
            lblRequiredFieldMark.Dock = DockStyle.Left;
            lblRequiredFieldMark.Location = new Point(63, 3);
            lblRequiredFieldMark.Name = ResourceStrings.GetString2(366662);
            lblRequiredFieldMark.Padding = new Padding(3, 0, 0, 0);
            lblRequiredFieldMark.Size = new Size(14, 14);
            lblRequiredFieldMark.TabIndex = 2;
            lblRequiredFieldMark.Text = ResourceStrings.GetString2(366681);
            lblRequiredFieldMark.Visible = false;
            // 
            // caption
            // 
            caption.Appearance.FontSizeDelta = 1;
            caption.Appearance.Options.UseFont = true;
            caption.Dock = DockStyle.Left;
            caption.Location = new Point(6, 3);
            caption.Margin = new Padding(0);
            caption.Name = ResourceStrings.GetString2(366686);
            caption.Size = new Size(57, 14);
            caption.TabIndex = 3;
            caption.Text = ResourceStrings.GetString2(245686);
            // 
            // LookupSelectorControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(panelMain);
            Name = ResourceStrings.GetString2(388801);
            Size = new Size(349, 241);
            ((ISupportInitialize)customGridControl).EndInit();
            ((ISupportInitialize)customGridView).EndInit();
            ((ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            ((ISupportInitialize)panelGrid).EndInit();
            panelGrid.ResumeLayout(false);
            ((ISupportInitialize)panelTop).EndInit();
            panelTop.ResumeLayout(false);
            ((ISupportInitialize)panelLookup).EndInit();
            panelLookup.ResumeLayout(false);
            ((ISupportInitialize)searchLookup.Properties).EndInit();
            ((ISupportInitialize)grid).EndInit();
            ((ISupportInitialize)panelCaption).EndInit();
            panelCaption.ResumeLayout(false);
            panelCaption.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Component Designer generated code

        #endregion Methods
    }
}
