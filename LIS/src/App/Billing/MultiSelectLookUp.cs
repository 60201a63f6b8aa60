/*
 * Combines a search lookup editor, whose drop-down shows the grv_Repo view, with a grid of chosen
 * items, and exposes both through fluent With*, Add* and Bind* calls that each return the control.
 * BindLookUp creates pop_Popup around txtLookup and BindSelection creates GridIstance around
 * gridControl, and nearly every other member uses these two without a null check, so both binds
 * have to run first. The add, remove, clean and edit buttons change the grid through GridIstance
 * and then raise SelectionChanged, and the add paths first raise a cancellable Selecting. The edit
 * button runs LoadAction or opens an editor form, then reapplies the grid keys asynchronously
 * through pop_Popup and GridIstance behind a splash. The popup's row selection is tracked as
 * data-source indexes in selectedIds so that it can be restored after a filter change.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using LIS.Controls.DevExpressControls.GridControl;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// The LookupSelector user control.
    /// </summary>
    internal class MultiSelectLookUp : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Builder behind the selection grid, created by BindSelection. It stays null until then,
        /// and only the SelectedItems, SelectedKeys and AvailableItems getters and the
        /// SelectedItems setter allow for that.
        /// </summary>
        private IDataSource GridIstance;
        /// <summary>
        /// Builder behind txtLookup's popup, created by BindLookUp and given SelectionChangedGrid
        /// as its callback.
        /// </summary>
        private ISelectionPanel pop_Popup;
        private Type repoType;
        /// <summary>
        /// Set to TLookupSelector in BindLookUp and read by Reload for the fallback title.
        /// </summary>
        private Type type;
        /// <summary>
        /// Read by btn_Edit_Click, which creates it through Activator.CreateInstance, so the type
        /// needs a public parameterless constructor.
        /// </summary>
        private Type editorType;
        /// <summary>
        /// Also read by grv_Repo_ColumnFilterChanged to select the same records again after
        /// filtering.
        /// </summary>
        private List<int> selectedIds;
        /// <summary>
        /// False by default and set only by WithClearSelectionFirst.
        /// </summary>
        private bool AssignMultitpleValue;
        private Type designTimeElementType;

        /// <summary>
        /// The action run by the edit button instead of opening the editor form.
        /// </summary>
        public Action LoadAction;

        private System.ComponentModel.IContainer components;
        private LIS.Controls.DevExpressControls.GridControl.CustomGridControl gridControl;
        /// <summary>
        /// Main view of gridControl; the MultiSelect property reads and writes its selection
        /// option.
        /// </summary>
        private CustomGridView grv_Grid;
        /// <summary>
        /// Its PopupView is grv_Repo, and its Popup, AddNewValue and QueryPopUp events are wired in
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.SearchLookUpEdit txtLookup;
        private DevExpress.XtraGrid.Views.Grid.GridView grv_Repo;
        private DevExpress.XtraEditors.PanelControl pnl_Main;
        private DevExpress.XtraEditors.PanelControl pnl_Title;
        private DevExpress.XtraEditors.PanelControl pnl_Grid;
        private DevExpress.XtraEditors.PanelControl pnl_Header;
        private DevExpress.XtraEditors.PanelControl pnl_Lookup;
        private DevExpress.XtraEditors.LabelControl lbl_title;
        private DevExpress.XtraEditors.LabelControl lbl_Mandatory;
        private DevExpress.XtraEditors.PanelControl pnl_Search;
        private DevExpress.XtraEditors.SimpleButton btn_Add;
        private DevExpress.XtraEditors.SimpleButton btn_Remove;
        private DevExpress.XtraEditors.SimpleButton btn_Clean;
        private DevExpress.XtraEditors.SimpleButton btn_Edit;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        /// <summary>
        /// Layout item that holds btn_Add; SelectionChangedGrid hides it.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem chlook;
        private DevExpress.XtraLayout.LayoutControlItem lci_Edit;
        private DevExpress.XtraLayout.LayoutControlItem lci_Clean;
        private DevExpress.XtraLayout.LayoutControlItem lci_Remove;

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSelectLookUp" /> class.
        /// </summary>
        public MultiSelectLookUp()
        {
            // Must run first, because the property accessors and every handler reach the designer
            // controls it creates.
            this.InitializeComponent();
            // Holds data-source row indexes of the popup view, maintained by
            // grv_Repo_SelectionChanged.
            this.selectedIds = new List<int>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the lookup popup allows multiple selection.
        /// </summary>
        /// <value><c>true</c> if multiple selection is allowed; otherwise, <c>false</c>.</value>
        [DefaultValue(true), Browsable(true)]
        public bool PopupMultiSelect
        {
            // InitializeComponent sets this option to true, which matches the DefaultValue(true)
            // attribute.
            get => this.grv_Repo.OptionsSelection.MultiSelect;
            set => this.grv_Repo.OptionsSelection.MultiSelect = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid of this <see cref="MultiSelectLookUp" /> allows multiple selection.
        /// </summary>
        [DefaultValue(true), Browsable(true)]
        public bool MultiSelect { get => this.grv_Grid.OptionsSelection.MultiSelect; set => this.grv_Grid.OptionsSelection.MultiSelect = value; }

        /// <summary>
        /// Gets or sets the Label of the control.
        /// </summary>
        [Browsable(true)]
        public string Caption
        {
            // The same label is written by WithCaption and read by Reload when it chooses a
            // fallback title.
            get => this.lbl_title.Text;
            set { this.lbl_title.Text = value; }
        }

        /// <summary>
        /// Gets or sets the IsMandatory Indicator.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        public bool RequiredVisible
        {
            get => this.lbl_Mandatory.Visible;
            set { this.lbl_Mandatory.Visible = value; }
        }

        /// <summary>
        /// Gets or sets the design time element type.
        /// </summary>
        public Type DesignTimeElementType
        {
            get => this.designTimeElementType;
            set => this.designTimeElementType = value;
        }

        /// <summary>
        /// Gets the indexes of the grid.
        /// </summary>
        public IEnumerable<int> SelectedIndexes => this.GridIstance.Indexes;

        /// <summary>
        /// Gets the entity collection.
        /// </summary>
        /// <value>The Lookup to edit collection.</value>
        public IEnumerable<LISDTO> Items => this.GridIstance.Columns.Cast<LISDTO>();

        /// <summary>
        /// Gets or sets the LookupTable entity collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<LISDTO> SelectedItems
        {
            // Returns null rather than an empty sequence until BindSelection runs. Cast throws
            // during enumeration if a column item is not a LISDTO.
            get => this.GridIstance?.Columns.Cast<LISDTO>();
            set
            {
                // A null or empty value returns without raising SelectionChanged. Count()
                // enumerates the sequence once, and the foreach enumerates it again.
                if (value == null || value.Count() <= 0)
                {
                    return;
                }

                foreach (var item in value)
                {
                    // When the grid is not bound, the items are skipped, but SelectionChanged is
                    // still raised.
                    this.GridIstance?.AddItem(item);
                }

                // Here the sender is the control itself, whereas the button handlers pass the
                // clicked button as the sender.
                this.SelectionChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the Id collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<int> SelectedKeys
        {
            // Projects each grid item to its Id and is null before BindSelection, just like
            // SelectedItems.
            get => this.GridIstance?.Columns.Cast<LISDTO>().Select(item => item.Id);
            set
            {
                // Same null and empty guard as the SelectedItems setter. Count() enumerates the
                // sequence once, and GetItemsByIds receives it again.
                if (value == null || value.Count() <= 0)
                {
                    return;
                }

                // Requires BindLookUp to have run first, because pop_Popup is used without a null
                // check. Ids with no matching lookup item add nothing.
                foreach (var item in this.pop_Popup.GetItemsByIds(value))
                {
                    // Unlike the SelectedItems setter, GridIstance is used directly here, so
                    // BindSelection must also have run.
                    this.GridIstance.AddItem(item);
                }

                this.SelectionChanged?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gets the lookupTable entity collection.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<LISDTO> AvailableItems => this.GridIstance?.Rows.Cast<LISDTO>();

        /// <summary>
        /// Sets the label.
        /// </summary>
        /// <param name="folder">The folder.</param>
        public MultiSelectLookUp WithCaption(string folder)
        {
            // Same effect as setting Caption, but it returns the control so the call can be
            // chained.
            this.lbl_title.Text = folder;

            return this;
        }

        /// <summary>
        /// Sets the type of the editor form opened by the edit button.
        /// </summary>
        public MultiSelectLookUp WithEditorType(Type schemaType)
        {
            // Only stored. It matters only when no LoadAction is set at the time the edit button
            // is clicked.
            this.editorType = schemaType;

            return this;
        }

        /// <summary>
        /// Sets whether the grid is cleared before a value is added.
        /// </summary>
        public MultiSelectLookUp WithClearSelectionFirst(bool clearSelectionFirst)
        {
            // Read only when the add button is clicked, in txtLookup_EditValueChanged.
            this.AssignMultitpleValue = clearSelectionFirst;

            return this;
        }

        /// <summary>
        /// Gets a value indicating whether the lookup and the grid are bound.
        /// </summary>
        /// <value><c>true</c> if both are bound; otherwise, <c>false</c>.</value>
        public bool IsBound => this.pop_Popup != null && this.GridIstance != null;

        /// <summary>
        /// Adds a right-aligned glyph button to the lookup editor. The key becomes the button's
        /// Tag, which is how repeated calls are recognised.
        /// </summary>
        public MultiSelectLookUp AddLookUpButton(string key, Image image, int index, EventHandler buttonClickHandler, string tooltip = "")
        {
            // A button whose Tag equals the key is already present, so the call returns unchanged.
            // SingleOrDefault throws if two buttons already carry the same key.
            if (this.txtLookup.Properties.Buttons.SingleOrDefault(btn =>
                                                        {
                                                            // Buttons without a string Tag, such as the
                                                            // designer's drop-down button whose tag is null,
                                                            // never match the key.
                                                            if (!(btn.Tag is string elementKey))
                                                                return false;
                                                            return elementKey.Equals(key);
                                                        }
                                                    ) != null)
                return this;
            EditorButtonImageOptions btnloadOptions = new EditorButtonImageOptions()
            {
                Image = image
            };

            // All four states use a transparent background, so only the image shows whether the
            // button is normal, hovered, pressed or disabled.
            var backStyle = new SerializableAppearanceObject { BackColor = System.Drawing.Color.Transparent, Options = { UseBackColor = true } };
            var backStyleDisabled = new SerializableAppearanceObject { BackColor = System.Drawing.Color.Transparent, Options = { UseBackColor = true } };
            var backStyleHover = new SerializableAppearanceObject { BackColor = System.Drawing.Color.Transparent, Options = { UseBackColor = true } };
            var backStylePressed = new SerializableAppearanceObject { BackColor = System.Drawing.Color.Transparent, Options = { UseBackColor = true } };

            EditorButton btn = new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, btnloadOptions, new KeyShortcut(Keys.None), backStyle, backStyleDisabled, backStyleHover, backStylePressed, tooltip, key, null, DevExpress.Utils.ToolTipAnchor.Default);

            // The handler is attached only when a new button is created. A second call with an
            // existing key drops its handler.
            btn.Click += buttonClickHandler;

            // index is the position in the editor's Buttons collection, which already holds the
            // drop-down glyph button.
            this.txtLookup.Properties.Buttons.Insert(index, btn);
            return this;

        }

        public MultiSelectLookUp AddActionButton(string key, Image image, EventHandler buttonClickHandler, string tooltip = "")
        {
            // A SimpleButton with the same Name makes the call a no-op, so repeated calls add the
            // button once.
            if (this.layoutControl.Controls.Cast<System.Windows.Forms.Control>().ToList<System.Windows.Forms.Control>().Any<System.Windows.Forms.Control>(l =>
            {
                DevExpress.XtraEditors.SimpleButton control = l as DevExpress.XtraEditors.SimpleButton;
                return control != null && control.Name == key;
            }))
                return this;
            // The key is used as the control's Name, which the duplicate check above compares
            // against.
            DevExpress.XtraEditors.SimpleButton control1 = new SimpleButton() { Name = key };
            control1.ImageOptions.Image = image;
            control1.ToolTip = tooltip;
            control1.Click += buttonClickHandler;
            // The layout item's name is the key with "Link" appended, so a key "Print" yields
            // "PrintLink".
            DevExpress.XtraLayout.LayoutControlItem layoutControlItem = this.layoutControl.Root.AddItem(control1.Name + "Link", control1);
            layoutControlItem.Control = control1;
            // Same padding as the designer's button items, so the new button lines up with them.
            layoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            return this;
        }

        /// <summary>
        /// Binds the lookup of this instance.
        /// </summary>
        /// <typeparam name="TLookupSelectorRepo">The type of the entity repo.</typeparam>
        /// <typeparam name="TLookupSelector">The type of the entity.</typeparam>
        public MultiSelectLookUp BindLookUp<TLookupSelectorRepo, TLookupSelector>(
            Action<GridLookUpBuilder<TLookupSelectorRepo, TLookupSelector>> afterAssignment,
            Func<TLookupSelector, TLookupSelectorRepo> getEntity)
            where TLookupSelectorRepo : MIVITIX.Core.DataTransferObjects.LISDTO
            where TLookupSelector : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            // Only afterAssignment is checked; getEntity is passed to the builder as given.
            if (afterAssignment == null)
                throw new ArgumentNullException("cannot be null");

            // pop_Popup is assigned before afterAssignment runs, so the callback can use it.
            // repoType and type are set only afterwards.
            this.pop_Popup = new GridLookUpBuilder<TLookupSelectorRepo, TLookupSelector>(getEntity).AttachLookUp(this.txtLookup);
            // From now on the popup builder can call SelectionChangedGrid to report its
            // multi-select settings.
            this.pop_Popup.RegisterSelectionCallback(this.SelectionChangedGrid);
            // The cast always succeeds because pop_Popup was just created from this builder type.
            afterAssignment((GridLookUpBuilder<TLookupSelectorRepo, TLookupSelector>)this.pop_Popup);
            this.repoType = typeof(TLookupSelector);
            this.type = typeof(TLookupSelector);

            return this;
        }

        /// <summary>
        /// Only multi-select combined with CheckBoxRowSelect changes anything, and nothing here
        /// makes chlook visible again once it is hidden.
        /// </summary>
        private void SelectionChangedGrid(bool isMutiSelect, GridMultiSelectMode multiSelectMode = GridMultiSelectMode.RowSelect)
        {
            if (isMutiSelect == true)
            {
                if (multiSelectMode == GridMultiSelectMode.CheckBoxRowSelect)
                {
                    // With checkbox row selection, rows are picked in the popup, so the add
                    // button's layout item is hidden.
                    this.chlook.Visibility = LayoutVisibility.Never;
                    return;
                }
            }
        }

        /// <summary>
        /// Binds the grid of this instance.
        /// </summary>
        /// <typeparam name="TLookupSelectorRepo">The type of the entity.</typeparam>
        public MultiSelectLookUp BindSelection<TLookupSelectorRepo>(Action<GridBuilder<TLookupSelectorRepo>> afterAssignment)
            where TLookupSelectorRepo : MIVITIX.Core.DataTransferObjects.LISDTO
        {
            if (afterAssignment == null)
                throw new ArgumentNullException("cannot be null");

            // GridIstance is set before the callback, which receives the same builder instance.
            this.GridIstance = new GridBuilder<TLookupSelectorRepo>().SetGridControl(this.gridControl).SetGridView(this.grv_Grid);
            // The cast matches the instance created on the line above, so it cannot fail.
            afterAssignment((GridBuilder<TLookupSelectorRepo>)this.GridIstance);

            return this;
        }

        public MultiSelectLookUp WithLoadAction(Action onClickEvent)
        {
            // Writes the same public field that callers can also assign directly.
            this.LoadAction = onClickEvent;

            return this;
        }

        public void Reload()
        {
            // Both BindLookUp and BindSelection must have run. The title falls back to the lookup
            // type's name only while it is empty.
            this.pop_Popup.Initialize();
            this.GridIstance.Reset();

            if (string.IsNullOrEmpty(this.lbl_title.Text))
                this.lbl_title.Text = this.type.Name;
        }

        /// <summary>
        /// Unlike btn_Clean_Click, the popup is cleared before the grid and no SelectionChanged is
        /// raised.
        /// </summary>
        public void ClearSelection()
        {
            this.pop_Popup.Clear();
            this.GridIstance.Refresh();
        }

        /// <summary>
        /// InitializeComponent wires this handler to btn_Add.Click, so it runs on each click of the
        /// add button, with that button as the sender.
        /// </summary>
        private void txtLookup_EditValueChanged(object sender, EventArgs e)
        {
            // Set through WithClearSelectionFirst. When true, the grid is refreshed before the
            // guard event runs.
            if (this.AssignMultitpleValue)
            {
                this.GridIstance.Refresh();
            }

            // The current item is wrapped in a one-element list even when it is null, so Selecting
            // handlers always get exactly one entry.
            var entity = this.pop_Popup.CurrentItem;

            // Handlers of Selecting may set Cancel or change Selected. The grid uses
            // entityGuard.Selected, not the original entity.
            var entityGuard = new SelectionEventArgs2(new object[] { entity }.ToList());
            this.Selecting?.Invoke(this, entityGuard);

            if (entityGuard.Cancel)
                return;

            this.GridIstance.RemoveItems(entityGuard.Selected);

            this.SelectionChanged?.Invoke(sender, new EventArgs());
            // Clearing the lookup after the event lets the same entry be chosen again.
            this.pop_Popup.Clear();
        }

        /// <summary>
        /// Raises SelectionChanged after the rows are added and applied, so handlers see the
        /// updated grid.
        /// </summary>
        private void gridControl_EditValueChanged(object sender, EventArgs e)
        {
            // ToList takes a snapshot of the rows, so AddItems gets a list that does not change
            // while it is read. InitializeComponent wires this handler to btn_Remove.Click.
            var lookupCollection = this.GridIstance.Rows.ToList<object>();
            this.GridIstance.AddItems(lookupCollection);
            this.GridIstance.Apply();

            this.SelectionChanged?.Invoke(sender, new EventArgs());
        }

        private void btn_Clean_Click(object sender, EventArgs e)
        {
            // Both the grid and the lookup are reset before the event, so handlers observe an
            // empty state.
            this.GridIstance.Refresh();
            this.pop_Popup.Clear();

            this.SelectionChanged?.Invoke(sender, new EventArgs());
        }

        private async void btn_Edit_Click(object sender, EventArgs e)
        {
            // A LoadAction set through WithLoadAction always takes precedence, and then editorType
            // is ignored. SelectionChanged is raised in both paths.
            if (this.LoadAction != null)
            {
                // LoadAction runs synchronously, and SelectionChanged follows as soon as it
                // returns.
                this.LoadAction();
            }
            else
            {
                // Without a LoadAction or an editor type, the click does nothing and raises no
                // event.
                if (this.editorType == null)
                    return;

                // Only a type whose direct base is EntityEditForm matches. A deeper subclass skips
                // this block and goes on to the GridForm check.
                if (this.editorType.BaseType == typeof(EntityEditForm))
                {
                    // The using block keeps the form alive until ApplyKeysAsync has completed and
                    // only then disposes it.
                    using (var editForm = (EntityEditForm)Activator.CreateInstance(this.editorType))
                    {
                        // Zero keys opens the form with no entity set. One key selects that entity,
                        // and two or more are applied as a filter.
                        var ids = this.GridIstance.Keys.ToList();
                        if (ids.Count == 1)
                            editForm.SetRowLimit(ids[0]);
                        else if (ids.Count > 1)
                            editForm.DialogHost.ApplyFilter(ids);

                        // Runs after the modal dialog closes. The grid keys are then reapplied
                        // behind a splash that is closed only after the await.
                        WinFormsHelpers.ShowDialogTracked(editForm, this);
                        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false);
                        // The keys are read again after the dialog has closed, not taken from the
                        // ids list built before it opened.
                        await this.ApplyKeysAsync(this.GridIstance.Keys);
                        SplashHelper.CloseSplash(true);
                    }
                }

                // This check is separate from the EntityEditForm one, so both blocks are tested on
                // every click.
                if (this.editorType.BaseType == typeof(GridForm))
                {
                    using (var gridForm = (GridForm)Activator.CreateInstance(this.editorType))
                    {
                        var ids = this.GridIstance.Keys.ToList();
                        // Follows the EntityEditForm branch: keys [7] call SetSelectedId(7), keys
                        // [7, 9] pass both ids to SetSelectedIds, and an empty list leaves the
                        // form's selection unset.
                        if (ids.Count == 1)
                            gridForm.SetSelectedId(ids[0]);
                        else if (ids.Count > 1)
                            gridForm.Content.SetSelectedIds(ids);

                        WinFormsHelpers.ShowDialogTracked(gridForm, this);
                        SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(362115), false, false);
                        await this.ApplyKeysAsync(this.GridIstance.Keys);
                        SplashHelper.CloseSplash(true);
                    }
                }
            }

            // Also raised when editorType is set but derives directly from neither form type, in
            // which case no form opens.
            this.SelectionChanged?.Invoke(sender, new EventArgs());
        }

        private async Task ApplyKeysAsync(IEnumerable<int> ids)
        {
            // Toggle runs before SaveAsync, and the items are read by id only after the save has
            // been awaited. Changing that order returns items from the state before the save.
            this.pop_Popup.Toggle();
            await this.pop_Popup.SaveAsync(ids);
            var items = this.pop_Popup.GetItemsByIds(ids);
            // The grid receives the items resolved from the ids passed in, after the popup has
            // saved them.
            await this.GridIstance.SaveAsync(items);
        }

        /// <summary>
        /// Loads the lookup items with the given ids.
        /// </summary>
        public async Task<IEnumerable<object>> LoadItemsAsync(IEnumerable<int> ids)
        {
            // Uses the same order as ApplyKeysAsync, but only returns the items and leaves the
            // grid unchanged.
            this.pop_Popup.Toggle();
            await this.pop_Popup.SaveAsync(ids);
            return this.pop_Popup.GetItemsByIds(ids);
        }

        /// <summary>
        /// Raised by txtLookup, whose add-new button is turned on by ShowAddNewButton in
        /// InitializeComponent.
        /// </summary>
        private void txtLookup_AddNewValue(object sender, AddNewValueEventArgs e)
        {
            // Every popup entry is offered to Selecting handlers at once. The popup is cleared and
            // refreshed on both the cancel path and the accept path.
            var entityGuard = new SelectionEventArgs2(this.pop_Popup.Entries.ToList());
            this.Selecting?.Invoke(this, entityGuard);

            if (entityGuard.Cancel)
            {
                this.pop_Popup.Clear();
                this.pop_Popup.Refresh();
                return;
            }

            // Only the Selected list left by the handlers goes to the grid, so handlers can narrow
            // the entries offered to them.
            this.GridIstance.RemoveItems(entityGuard.Selected);
            this.pop_Popup.Clear();
            this.pop_Popup.Refresh();
            this.SelectionChanged?.Invoke(sender, new EventArgs());
        }

        /// <summary>
        /// Wired to txtLookup.Properties.Popup, so it runs on each opening of the drop-down.
        /// </summary>
        private void popupControl_Popup(object sender, EventArgs e)
        {
            // Only the search-lookup popup form has the action group changed here. Items[1] is
            // found by position, so the order of that group's items matters.
            if (((DevExpress.Utils.Win.IPopupControl)sender).PopupWindow is DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm popupWindow)
            {
                var searchControl = popupWindow.ActiveControl as DevExpress.XtraGrid.Editors.SearchEditLookUpPopup;
                ((DevExpress.XtraLayout.LayoutControlItem)searchControl.lcgAction.Items[1]).Control.Text = "Add";

                var btnadd = ((DevExpress.XtraLayout.LayoutControlItem)searchControl.lcgAction.Items.FindByName("ButtonAdd")).Control as DevExpress.XtraEditors.SimpleButton;
                if (btnadd != null)
                {
                    // Popup fires every time the drop-down opens. Removing the handler before
                    // adding it keeps exactly one btnAdd_Click subscription on the button.
                    btnadd.Click -= this.btnAdd_Click;
                    btnadd.Click += this.btnAdd_Click;
                }
            }
        }

        /// <summary>
        /// Attached by popupControl_Popup to the popup's own ButtonAdd, not to btn_Add.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            this.pop_Popup.Refresh();
        }

        /// <summary>
        /// Commits the popup and then refreshes the grid, raising no SelectionChanged.
        /// </summary>
        public void ResetSelection()
        {
            this.pop_Popup.Commit();
            this.GridIstance.Refresh();
        }

        public void SetItems(IEnumerable<object> items)
        {
            // Passes the items straight to the popup builder and leaves the grid unchanged.
            this.pop_Popup.SetItems(items);
        }

        /// <summary>
        /// Loads the lookup data when it is not loaded yet.
        /// </summary>
        public async Task CommitAsync()
        {
            // Uses the same IsLoaded guard as the popup opening, so calling it repeatedly loads
            // the data only once.
            if (!this.pop_Popup.IsLoaded)
                await this.pop_Popup.LoadAsync();
        }

        public void DetachGrid()
        {
            // Makes the same Toggle call that starts ApplyKeysAsync and LoadItemsAsync, but
            // without the save that follows there.
            this.pop_Popup.Toggle();
        }

        public void RefreshData2()
        {
            // Refreshes only the selection grid's view, not the popup view.
            this.grv_Grid.RefreshData();
        }

        /// <summary>
        /// Raised by the two setters and by the add, remove, clean and edit handlers, each after
        /// its change to the grid is done.
        /// </summary>
        public event SelectionChangedHandler SelectionChanged;

        /// <summary>
        /// Raised by the two add paths before the grid changes, and handlers can cancel it or
        /// change its Selected list.
        /// </summary>
        public event EventHandler<SelectionEventArgs2> Selecting;

        /// <summary>
        /// When LoadAsync does not complete at once, the handler returns at the await without
        /// setting e.Cancel, so the editor keeps opening the popup while the load is still running.
        /// </summary>
        private async void txtLookup_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The list is loaded only on the first opening, and later openings skip the splash.
            // Each call of this handler is async void, so the splash stays up until LoadAsync
            // completes.
            if (this.pop_Popup.IsLoaded)
                return;

            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413136), false, false);
            await this.pop_Popup.LoadAsync();
            SplashHelper.CloseSplash(true);
        }

        private void grv_Repo_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Only the row menu gains these entries; column and other menus are left as they are.
            if (e.MenuType == GridMenuType.Row)
            {
                var selectAllItem = new DXMenuItem(ResourceStrings.GetString2(152543), new EventHandler(this.SelectAllItem_Click), LIS.Properties.Resources.SelectAll);
                e.Menu.Items.Add(selectAllItem);
                var invertSelectionItem = new DXMenuItem(ResourceStrings.GetString2(366264), new EventHandler(this.InvertSelectionItem_Click), LIS.Properties.Resources.UnselectAll);
                e.Menu.Items.Add(invertSelectionItem);
            }
        }

        private void SelectAllItem_Click(object sender, EventArgs e)
        {
            // The resulting batch change reaches grv_Repo_SelectionChanged, which brings
            // selectedIds up to date.
            this.grv_Repo.SelectAll();
        }

        private void InvertSelectionItem_Click(object sender, EventArgs e)
        {
            // Read the selection before SelectAll, which would overwrite it. For example, with
            // rows {1, 3} selected out of five, the result is {0, 2, 4}.
            int[] selectedRows = this.grv_Repo.GetSelectedRows();
            this.grv_Repo.SelectAll();
            // Batching keeps the unselect loop from redrawing and raising a selection update for
            // each row.
            this.grv_Repo.BeginSelection();
            foreach (int row in selectedRows)
            {
                // GetSelectedRows returns row handles and UnselectRow takes row handles, so no
                // conversion is needed.
                this.grv_Repo.UnselectRow(row);
            }
            this.grv_Repo.EndSelection();
        }

        /// <summary>
        /// After the popup's filter changes, the rows stored in selectedIds are selected again. The
        /// loop runs between BeginSelection and EndSelection so the view applies it as one batch.
        /// </summary>
        private void grv_Repo_ColumnFilterChanged(object sender, EventArgs e)
        {
            this.grv_Repo.BeginSelection();
            foreach (int row in this.selectedIds)
            {
                // GetRowHandle converts the stored data-source index back into the handle the row
                // has under the current sort and filter.
                this.grv_Repo.SelectRow(this.grv_Repo.GetRowHandle(row));
            }
            this.grv_Repo.EndSelection();
        }

        private void grv_Repo_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Toggles the data-source index of the row whose selection changed: an index not in
            // selectedIds is added, one already there is removed. For example, selecting row 5
            // stores 5, and the next change on that row removes it. Data-source indexes are kept
            // rather than row handles so the record stays the same under a different sort or
            // filter.
            // A batch change (select all, invert) has no single row, so the visible rows are read
            // back; rows hidden by the filter keep their stored state.
            if (e.Action == CollectionChangeAction.Refresh)
            {
                for (int i = 0; i < this.grv_Repo.RowCount; i++)
                {
                    int handle = this.grv_Repo.GetVisibleRowHandle(i);
                    int index = this.grv_Repo.GetDataSourceRowIndex(handle);
                    // A handle with no data-source row gives a negative index and is skipped, so
                    // selectedIds holds only record indexes.
                    if (index < 0)
                        continue;
                    // Removing first and adding only when the row is selected keeps each index at
                    // most once. For example, if index 4 is stored and still selected, it is
                    // removed and added back once.
                    this.selectedIds.Remove(index);
                    if (this.grv_Repo.IsRowSelected(handle))
                        this.selectedIds.Add(index);
                }
                return;
            }

            // ControllerRow is the handle of the single row whose selection changed, and it is
            // converted to its data-source index.
            int rowIndex = this.grv_Repo.GetDataSourceRowIndex(e.ControllerRow);
            if (!this.selectedIds.Remove(rowIndex))
            {
                this.selectedIds.Add(rowIndex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base disposal runs in every case, including when disposing is false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the layout, this wires btn_Add to txtLookup_EditValueChanged,
        /// btn_Remove to gridControl_EditValueChanged, and the editor and popup view events to
        /// their handlers. The BeginInit and SuspendLayout calls are paired with EndInit and
        /// ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridControl = new LIS.Controls.DevExpressControls.GridControl.CustomGridControl();
            this.grv_Grid = new CustomGridView();
            this.pnl_Main = new DevExpress.XtraEditors.PanelControl();
            this.pnl_Grid = new DevExpress.XtraEditors.PanelControl();
            this.pnl_Header = new DevExpress.XtraEditors.PanelControl();
            this.pnl_Search = new DevExpress.XtraEditors.PanelControl();
            this.pnl_Lookup = new DevExpress.XtraEditors.PanelControl();
            this.txtLookup = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.grv_Repo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btn_Add = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Remove = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Clean = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Edit = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chlook = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Remove = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Clean = new DevExpress.XtraLayout.LayoutControlItem();
            this.lci_Edit = new DevExpress.XtraLayout.LayoutControlItem();
            this.pnl_Title = new DevExpress.XtraEditors.PanelControl();
            this.lbl_Mandatory = new DevExpress.XtraEditors.LabelControl();
            this.lbl_title = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Main)).BeginInit();
            this.pnl_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Grid)).BeginInit();
            this.pnl_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Header)).BeginInit();
            this.pnl_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Search)).BeginInit();
            this.pnl_Search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Lookup)).BeginInit();
            this.pnl_Lookup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_Repo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chlook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Remove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Clean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Edit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Title)).BeginInit();
            this.pnl_Title.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.grv_Grid;
            this.gridControl.Name = ResourceStrings.GetString2(326055);
            this.gridControl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.gridControl.Size = new System.Drawing.Size(340, 197);
            this.gridControl.TabIndex = 1;
            this.gridControl.TabStop = false;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grv_Grid});
            // 
            // grv_Grid
            // 
            this.grv_Grid.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.grv_Grid.Appearance.EvenRow.Options.UseBackColor = true;
            this.grv_Grid.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grv_Grid.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grv_Grid.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grv_Grid.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.grv_Grid.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.grv_Grid.Appearance.OddRow.Options.UseBackColor = true;
            this.grv_Grid.GridControl = this.gridControl;
            this.grv_Grid.Name = ResourceStrings.GetString2(326078);
            this.grv_Grid.OptionsSelection.MultiSelect = true;
            this.grv_Grid.OptionsView.EnableAppearanceEvenRow = true;
            this.grv_Grid.OptionsView.EnableAppearanceOddRow = true;
            this.grv_Grid.OptionsView.ShowGroupPanel = false;
            // 
            // pnl_Main
            // 
            this.pnl_Main.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Main.Appearance.Options.UseBackColor = true;
            this.pnl_Main.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Main.Controls.Add(this.pnl_Grid);
            this.pnl_Main.Controls.Add(this.pnl_Header);
            this.pnl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Main.Location = new System.Drawing.Point(0, 0);
            this.pnl_Main.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Main.Name = ResourceStrings.GetString2(14564);
            this.pnl_Main.Size = new System.Drawing.Size(344, 246);
            this.pnl_Main.TabIndex = 22;
            // 
            // pnl_Grid
            // 
            this.pnl_Grid.Controls.Add(this.gridControl);
            this.pnl_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Grid.Location = new System.Drawing.Point(0, 45);
            this.pnl_Grid.Name = ResourceStrings.GetString2(166330);
            this.pnl_Grid.Size = new System.Drawing.Size(344, 201);
            this.pnl_Grid.TabIndex = 26;
            // 
            // pnl_Header
            // 
            this.pnl_Header.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Header.Controls.Add(this.pnl_Search);
            this.pnl_Header.Controls.Add(this.pnl_Title);
            this.pnl_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Header.Location = new System.Drawing.Point(0, 0);
            this.pnl_Header.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Header.Name = ResourceStrings.GetString2(109167);
            this.pnl_Header.Size = new System.Drawing.Size(344, 45);
            this.pnl_Header.TabIndex = 25;
            // 
            // pnl_Search
            // 
            this.pnl_Search.Appearance.BackColor = System.Drawing.Color.White;
            this.pnl_Search.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.pnl_Search.Appearance.Options.UseBackColor = true;
            this.pnl_Search.Appearance.Options.UseBorderColor = true;
            this.pnl_Search.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Search.Controls.Add(this.pnl_Lookup);
            this.pnl_Search.Controls.Add(this.layoutControl);
            this.pnl_Search.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Search.Location = new System.Drawing.Point(0, 20);
            this.pnl_Search.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_Search.MaximumSize = new System.Drawing.Size(0, 24);
            this.pnl_Search.Name = ResourceStrings.GetString2(148385);
            this.pnl_Search.Size = new System.Drawing.Size(344, 24);
            this.pnl_Search.TabIndex = 2;
            // 
            // pnl_Lookup
            // 
            this.pnl_Lookup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Lookup.Controls.Add(this.txtLookup);
            this.pnl_Lookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Lookup.Location = new System.Drawing.Point(0, 0);
            this.pnl_Lookup.Name = ResourceStrings.GetString2(366297);
            this.pnl_Lookup.Padding = new System.Windows.Forms.Padding(0, 2, 2, 0);
            this.pnl_Lookup.Size = new System.Drawing.Size(232, 24);
            this.pnl_Lookup.TabIndex = 26;
            // 
            // txtLookup
            // 
            this.txtLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLookup.Location = new System.Drawing.Point(0, 2);
            this.txtLookup.Margin = new System.Windows.Forms.Padding(0);
            this.txtLookup.Name = ResourceStrings.GetString2(366320);
            this.txtLookup.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.txtLookup.Properties.Appearance.Options.UseBackColor = true;
            editorButtonImageOptions1.Image = LIS.Properties.Resources.Down_Dark;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject4.Options.UseBackColor = true;
            this.txtLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.txtLookup.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.txtLookup.Properties.NullText = "";
            this.txtLookup.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;
            this.txtLookup.Properties.PopupView = this.grv_Repo;
            this.txtLookup.Properties.ShowAddNewButton = true;
            this.txtLookup.Properties.UseCtrlScroll = true;
            this.txtLookup.Properties.Popup += new System.EventHandler(this.popupControl_Popup);
            this.txtLookup.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLookup.Size = new System.Drawing.Size(230, 22);
            this.txtLookup.TabIndex = 0;
            this.txtLookup.AddNewValue += new DevExpress.XtraEditors.Controls.AddNewValueEventHandler(this.txtLookup_AddNewValue);
            this.txtLookup.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.txtLookup_QueryPopUp);
            // 
            // grv_Repo
            // 
            this.grv_Repo.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.grv_Repo.Appearance.EvenRow.Options.UseBackColor = true;
            this.grv_Repo.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.grv_Repo.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grv_Repo.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grv_Repo.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.grv_Repo.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.grv_Repo.Appearance.OddRow.Options.UseBackColor = true;
            this.grv_Repo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.grv_Repo.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grv_Repo.Name = ResourceStrings.GetString2(366345);
            this.grv_Repo.OptionsBehavior.AllowIncrementalSearch = true;
            this.grv_Repo.OptionsFind.FindDelay = 100;
            this.grv_Repo.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grv_Repo.OptionsSelection.MultiSelect = true;
            this.grv_Repo.OptionsView.EnableAppearanceEvenRow = true;
            this.grv_Repo.OptionsView.EnableAppearanceOddRow = true;
            this.grv_Repo.OptionsView.ShowGroupPanel = false;
            this.grv_Repo.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grv_Repo_PopupMenuShowing);
            this.grv_Repo.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.grv_Repo_SelectionChanged);
            this.grv_Repo.ColumnFilterChanged += new System.EventHandler(this.grv_Repo_ColumnFilterChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AutoScroll = false;
            this.layoutControl.AutoSize = true;
            this.layoutControl.Controls.Add(this.btn_Add);
            this.layoutControl.Controls.Add(this.btn_Remove);
            this.layoutControl.Controls.Add(this.btn_Clean);
            this.layoutControl.Controls.Add(this.btn_Edit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.layoutControl.Location = new System.Drawing.Point(232, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = ResourceStrings.GetString2(366378);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(112, 24);
            this.layoutControl.TabIndex = 4;
            this.layoutControl.Text = ResourceStrings.GetString2(163131);
            // 
            // btn_Add
            // 
            this.btn_Add.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btn_Add.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Add.Appearance.Options.UseBorderColor = true;
            this.btn_Add.Appearance.Options.UseForeColor = true;
            this.btn_Add.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.btn_Add.AppearanceHovered.BorderColor = System.Drawing.Color.FromArgb(1, 129, 196);
            this.btn_Add.AppearanceHovered.Options.UseBackColor = true;
            this.btn_Add.AppearanceHovered.Options.UseBorderColor = true;
            this.btn_Add.ImageOptions.Image = LIS.Properties.Resources.Add;
            this.btn_Add.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Add.Location = new System.Drawing.Point(4, 1);
            this.btn_Add.Name = ResourceStrings.GetString2(366419);
            this.btn_Add.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btn_Add.Size = new System.Drawing.Size(24, 22);
            this.btn_Add.StyleController = this.layoutControl;
            this.btn_Add.TabIndex = 0;
            this.btn_Add.ToolTip = "Add";
            this.btn_Add.Click += new System.EventHandler(this.txtLookup_EditValueChanged);
            // 
            // btn_Remove
            // 
            this.btn_Remove.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btn_Remove.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Remove.Appearance.Options.UseBorderColor = true;
            this.btn_Remove.Appearance.Options.UseForeColor = true;
            this.btn_Remove.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.btn_Remove.AppearanceHovered.BorderColor = System.Drawing.Color.FromArgb(1, 129, 196);
            this.btn_Remove.AppearanceHovered.Options.UseBackColor = true;
            this.btn_Remove.AppearanceHovered.Options.UseBorderColor = true;
            this.btn_Remove.ImageOptions.Image = LIS.Properties.Resources.Minus;
            this.btn_Remove.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Remove.Location = new System.Drawing.Point(32, 1);
            this.btn_Remove.Name = ResourceStrings.GetString2(366438);
            this.btn_Remove.Size = new System.Drawing.Size(24, 22);
            this.btn_Remove.StyleController = this.layoutControl;
            this.btn_Remove.TabIndex = 1;
            this.btn_Remove.ToolTip = ResourceStrings.GetString2(159609);
            this.btn_Remove.Click += new System.EventHandler(this.gridControl_EditValueChanged);
            // 
            // btn_Clean
            // 
            this.btn_Clean.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btn_Clean.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Clean.Appearance.Options.UseBorderColor = true;
            this.btn_Clean.Appearance.Options.UseForeColor = true;
            this.btn_Clean.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.btn_Clean.AppearanceHovered.BorderColor = System.Drawing.Color.FromArgb(1, 129, 196);
            this.btn_Clean.AppearanceHovered.Options.UseBackColor = true;
            this.btn_Clean.AppearanceHovered.Options.UseBorderColor = true;
            this.btn_Clean.ImageOptions.Image = LIS.Properties.Resources.reset_oclimg16;
            this.btn_Clean.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Clean.Location = new System.Drawing.Point(88, 1);
            this.btn_Clean.Name = ResourceStrings.GetString2(366463);
            this.btn_Clean.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btn_Clean.Size = new System.Drawing.Size(24, 22);
            this.btn_Clean.StyleController = this.layoutControl;
            this.btn_Clean.TabIndex = 2;
            this.btn_Clean.ToolTip = ResourceStrings.GetString2(165043);
            this.btn_Clean.Click += new System.EventHandler(this.btn_Clean_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.btn_Edit.Appearance.ForeColor = System.Drawing.Color.Transparent;
            this.btn_Edit.Appearance.Options.UseBorderColor = true;
            this.btn_Edit.Appearance.Options.UseForeColor = true;
            this.btn_Edit.AppearanceHovered.BackColor = System.Drawing.Color.Transparent;
            this.btn_Edit.AppearanceHovered.BorderColor = System.Drawing.Color.FromArgb(1, 129, 196);
            this.btn_Edit.AppearanceHovered.Options.UseBackColor = true;
            this.btn_Edit.AppearanceHovered.Options.UseBorderColor = true;
            this.btn_Edit.ImageOptions.Image = LIS.Properties.Resources.Edit_Black;
            this.btn_Edit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Edit.Location = new System.Drawing.Point(60, 1);
            this.btn_Edit.Name = ResourceStrings.GetString2(366486);
            this.btn_Edit.Size = new System.Drawing.Size(24, 22);
            this.btn_Edit.StyleController = this.layoutControl;
            this.btn_Edit.TabIndex = 3;
            this.btn_Edit.ToolTip = ResourceStrings.GetString2(161678);
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.AllowHide = false;
            this.layoutControlGroup.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.chlook,
            this.lci_Remove,
            this.lci_Clean,
            this.lci_Edit});
            this.layoutControlGroup.Name = ResourceStrings.GetString2(163160);
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(112, 25);
            this.layoutControlGroup.TextVisible = false;
            // 
            // chlook
            // 
            this.chlook.Control = this.btn_Add;
            this.chlook.Location = new System.Drawing.Point(0, 0);
            this.chlook.Name = ResourceStrings.GetString2(366507);
            this.chlook.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            this.chlook.Size = new System.Drawing.Size(28, 25);
            this.chlook.TextSize = new System.Drawing.Size(0, 0);
            this.chlook.TextVisible = false;
            // 
            // lci_Remove
            // 
            this.lci_Remove.Control = this.btn_Remove;
            this.lci_Remove.Location = new System.Drawing.Point(28, 0);
            this.lci_Remove.Name = ResourceStrings.GetString2(366534);
            this.lci_Remove.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            this.lci_Remove.Size = new System.Drawing.Size(28, 25);
            this.lci_Remove.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Remove.TextVisible = false;
            // 
            // lci_Clean
            // 
            this.lci_Clean.Control = this.btn_Clean;
            this.lci_Clean.Location = new System.Drawing.Point(84, 0);
            this.lci_Clean.Name = ResourceStrings.GetString2(366567);
            this.lci_Clean.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            this.lci_Clean.Size = new System.Drawing.Size(28, 25);
            this.lci_Clean.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Clean.TextVisible = false;
            // 
            // lci_Edit
            // 
            this.lci_Edit.Control = this.btn_Edit;
            this.lci_Edit.Location = new System.Drawing.Point(56, 0);
            this.lci_Edit.Name = ResourceStrings.GetString2(366598);
            this.lci_Edit.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 0, 1, 2);
            this.lci_Edit.Size = new System.Drawing.Size(28, 25);
            this.lci_Edit.TextSize = new System.Drawing.Size(0, 0);
            this.lci_Edit.TextVisible = false;
            // 
            // pnl_Title
            // 
            this.pnl_Title.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnl_Title.Appearance.Options.UseBackColor = true;
            this.pnl_Title.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnl_Title.Controls.Add(this.lbl_Mandatory);
            this.pnl_Title.Controls.Add(this.lbl_title);
            this.pnl_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Title.Location = new System.Drawing.Point(0, 0);
            this.pnl_Title.Name = ResourceStrings.GetString2(366627);
            this.pnl_Title.Padding = new System.Windows.Forms.Padding(3);
            this.pnl_Title.Size = new System.Drawing.Size(344, 20);
            this.pnl_Title.TabIndex = 24;
            // 
            // lbl_Mandatory
            // 
            this.lbl_Mandatory.Appearance.Font = new System.Drawing.Font(ResourceStrings.GetString2(89793), 9F);
            this.lbl_Mandatory.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lbl_Mandatory.Appearance.Options.UseFont = true;
            this.lbl_Mandatory.Appearance.Options.UseForeColor = true;
            this.lbl_Mandatory.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_Mandatory.Location = new System.Drawing.Point(60, 3);
            this.lbl_Mandatory.Name = ResourceStrings.GetString2(366662);
            this.lbl_Mandatory.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lbl_Mandatory.Size = new System.Drawing.Size(14, 14);
            this.lbl_Mandatory.TabIndex = 2;
            this.lbl_Mandatory.Text = ResourceStrings.GetString2(366681);
            // 
            // lbl_title
            // 
            this.lbl_title.Appearance.FontSizeDelta = 1;
            this.lbl_title.Appearance.Options.UseFont = true;
            this.lbl_title.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbl_title.Location = new System.Drawing.Point(3, 3);
            this.lbl_title.Margin = new System.Windows.Forms.Padding(0);
            this.lbl_title.Name = ResourceStrings.GetString2(366686);
            this.lbl_title.Size = new System.Drawing.Size(57, 14);
            this.lbl_title.TabIndex = 3;
            this.lbl_title.Text = ResourceStrings.GetString2(366707);
            // 
            // MultiSelectLookUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pnl_Main);
            this.Name = ResourceStrings.GetString2(366726);
            this.Size = new System.Drawing.Size(344, 246);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Main)).EndInit();
            this.pnl_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Grid)).EndInit();
            this.pnl_Grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Header)).EndInit();
            this.pnl_Header.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Search)).EndInit();
            this.pnl_Search.ResumeLayout(false);
            this.pnl_Search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Lookup)).EndInit();
            this.pnl_Lookup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_Repo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chlook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Remove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Clean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lci_Edit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Title)).EndInit();
            this.pnl_Title.ResumeLayout(false);
            this.pnl_Title.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Has the same shape as EventHandler, so SelectionChanged handlers receive a plain
        /// EventArgs with no data about the change.
        /// </summary>
        public delegate void SelectionChangedHandler(object sender, EventArgs args);
    }
}
