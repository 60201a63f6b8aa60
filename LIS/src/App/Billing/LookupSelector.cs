/*
 * Shows a single-line WinForms search lookup built on a DevExpress SearchLookUpEdit, whose popup
 * grid lists the rows of a row source created by ConfigureSource, with tagged glyph buttons for
 * add, edit, reload and reset. Callers set it up fluently through ConfigureSource, WithEditorType
 * and ShowButtons, then narrow its rows with ApplyQuery or ApplyFilters, which need the same DTO
 * type as the source. Each grid selection change toggles an id in a list that keeps first-selected
 * order, and SelectedEntities and the display text are built from that order. Add and Refresh only
 * raise events for the host to act on, ClearAll detaches the source before raising ResetRequested,
 * and Edit opens the configured editor form itself. The first popup request is cancelled, and
 * later ones load the source behind a splash when it is not ready.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using LIS.Controls.Enums;
using LIS.Express.Controls;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Search lookup control listing the records of a row source, with add, edit, reload and reset buttons.
    /// </summary>
    internal class LookupSelector : ExpressControlBase
    {
        /// <summary>
        /// Null until ConfigureSource runs; most members skip their work when it is null, but
        /// LoadAsync and Commit dereference it directly.
        /// </summary>
        private IRowSource rowSource;
        /// <summary>
        /// Form type that EditRecords instantiates; while null, the Edit button does nothing.
        /// </summary>
        private Type editorType;
        /// <summary>
        /// Ids in the order their rows were first selected; the grid toggles entries and the
        /// SelectedRecords setter replaces the whole list.
        /// </summary>
        private List<int> selectedElementsIds;
        /// <summary>
        /// Data source row indexes, toggled on each selection change in the same way as the id
        /// list.
        /// </summary>
        private List<int> selectedRowIndexes;
        /// <summary>
        /// Cleared by the first QueryPopUp that finds a row source, so that request is the only one
        /// cancelled.
        /// </summary>
        private bool skipFirstPopup = true;
        private IContainer components;
        private SearchLookUpEdit searchLookUpEdit1;
        private GridView gridView1;

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LookupSelector"/> class.
        /// </summary>
        public LookupSelector()
        {
            InitializeComponent();
            selectedRowIndexes = new List<int>();
            selectedElementsIds = new List<int>();
        }
        #endregion constructor
        #region event grid selection

        /// <summary>
        /// Opens the editor form for the selected records.
        /// 
        /// Sets up filters from current selected elements and requests a reload afterwards.
        /// </summary>
        private void EditRecords(object sender, EventArgs e)
        {
            if (editorType == null)
                return;

            // The splash closes before the modal dialog opens, so it never covers the editor.
            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);

            // editorType must derive from EntityEditForm and have a public parameterless
            // constructor, or this line throws; the using block disposes the form once the dialog
            // returns.
            using (var _this = (EntityEditForm)Activator.CreateInstance(editorType))
            {
                // Sets up filters from current selected elements
                if (SelectedRecords != null)
                {
                    // SelectedRecords yields every row of the row source, so the filter holds the
                    // id of each loaded row; an empty source leaves the editor unfiltered.
                    var ids = SelectedRecords.Select(r => r.Id).ToList();
                    if (ids.Any())
                        _this.DialogHost.ApplyFilter(ids);
                }


                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(_this, this);
                // Raised whatever the dialog result, so the host reloads after every edit session.
                RaiseReloadRequested();

            }

            ActionPerformed?.Invoke(sender, new EventArgs());
        }

        #endregion event grid selection

        #region "events"

        /// <summary>
        /// Signature shared by ActionPerformed, whose sender is the edit control for button actions
        /// and the grid view for selection changes.
        /// </summary>
        public delegate void ActionPerformedHandler(object sender, EventArgs args);

        public event ActionPerformedHandler ActionPerformed;

        /// <summary>
        /// The control does nothing else on Add; the host must create and load the new record.
        /// </summary>
        public event EventHandler AddRequested;

        /// <summary>
        /// Raised by the Refresh button and after the edit dialog closes; the control never reloads
        /// its own rows.
        /// </summary>
        public event EventHandler ReloadRequested;

        /// <summary>
        /// Raised after Reset has already detached the row source.
        /// </summary>
        public event EventHandler ResetRequested;

        /// <summary>
        /// Once any handler is attached, it alone sets the display text and the built-in joining is
        /// skipped.
        /// </summary>
        public event EventHandler<CustomDisplayTextEventArgs> DisplayTextCustomizing;

        /// <summary>
        /// Raised for both a row count change and a data source change of the grid view.
        /// </summary>
        public event EventHandler RowsChanged;

        #endregion "events"

        #region Props

        /// <summary>
        /// Gets or sets the element type used at design time.
        /// </summary>
        public Type DesignTimeElementType { get; set; }

        /// <summary>
        /// Gets the records of the row source, or sets the selected records.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<LISDTO> SelectedRecords
        {
            // Returns a fresh list of every row now in the row source; after a set, this is
            // whatever LoadDtos put there.
            get => AllRecords?.ToList() ?? Enumerable.Empty<LISDTO>().ToList();
            set
            {
                // A null value is treated as empty both for the id order and for the DTOs loaded
                // into the source.
                selectedElementsIds = value?.Select(e => e.Id).ToList() ?? Enumerable.Empty<int>().ToList();
                rowSource?.LoadDtos(value ?? Enumerable.Empty<LISDTO>());
            }
        }

        /// <summary>
        /// Gets all records of the row source.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IEnumerable<LISDTO> AllRecords => rowSource?.Rows.Cast<LISDTO>() ?? Enumerable.Empty<LISDTO>();

        /// <summary>
        /// Gets the ids of the data source rows.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<int> DataSourceIds => rowSource?.RowHandles ?? Enumerable.Empty<int>();

        /// <summary>
        /// Gets the records, the selected ones first in order of selection.
        /// </summary>
        public IEnumerable<LISDTO> SelectedEntities
        {
            // Example: rows with ids 1, 2 and 3 and selected ids [3, 1] give C(3), A(1), B(2).
            get
            {
                var rows = AllRecords?.ToList();
                if (selectedElementsIds == null || rows == null) return Enumerable.Empty<LISDTO>();
                var sorted = new List<LISDTO>();
                selectedElementsIds
                    .ForEach(id =>
                    {
                        // Throws if two rows share an id; a selected id with no matching row is
                        // skipped.
                        var row = rows.SingleOrDefault(r => r.Id == id);
                        if (row != null) sorted.Add(row);
                    });
                // Except also drops duplicate rows by default equality, so a row listed twice
                // appears once.
                sorted.AddRange(rows.Except(sorted));
                return sorted;
            }
        }

        /// <summary>
        /// Gets the number of data rows in the grid.
        /// </summary>
        public int RowCount => gridView1?.DataRowCount ?? 0;

        #endregion props

        #region Methods

        /// <summary>
        /// Loads the row source if it is not ready yet.
        /// </summary>
        public async Task LoadAsync()
        {
            // Needs ConfigureSource first; the same check guards the popup loading path.
            if (!rowSource.IsReady)
                await rowSource.SaveAsync();
        }

        /// <summary>
        /// Commits the row source.
        /// </summary>
        /// <returns>The current LookupSelector</returns>
        public LookupSelector Refresh3()
        {
            rowSource?.Commit();
            return this;
        }

        /// <summary>
        /// Set the display status of the buttons
        /// depending on the <param name="buttonType"/>
        /// </summary>
        /// <param name="buttonType">Buttons to show, all by default.</param>
        /// <returns>Current instance</returns>
        public LookupSelector ShowButtons(ButtonType buttonType = ButtonType.All)
        {
            // The untagged dropdown glyph button is never hidden here.
            foreach (var button in searchLookUpEdit1.Properties.Buttons.Where(b => b.Tag != null))
            {
                // A button shows only when every bit of its tag is set in buttonType; the unboxing
                // cast needs the tag to be a ButtonType.
                button.Visible = buttonType.HasFlag((ButtonType)button.Tag);
            }
            return this;
        }

        /// <summary>
        /// Both call through to the row source; Commit throws without a source, while Reset then
        /// does nothing.
        /// </summary>
        public void Commit() => rowSource.Initialize();
        public void Reset() => rowSource?.Detach();


        /// <summary>
        /// Sets the type of the editor form.
        /// </summary>
        /// <param name="entityType">Type of the form that edits the selected records</param>
        /// <returns>The current LookupSelector</returns>
        public LookupSelector WithEditorType(Type entityType)
        {
            editorType = entityType;
            return this;
        }

        /// <summary>
        /// Sets the row source of the control.
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        /// <param name="elementType">Callback method for initialization</param>
        /// <returns>The current LookupSelector</returns>
        /// <exception cref="System.ArgumentNullException">elementType</exception>
        public LookupSelector ConfigureSource<T>(Action<GridLookupBinder<T>> elementType) where T : LISDTO
        {
            if (elementType == null)
                throw new ArgumentNullException(
                    nameof(elementType));

            // Each call replaces the previous source with a new binder attached to the edit
            // control.
            rowSource = new GridLookupBinder<T>().AttachTo(searchLookUpEdit1);
            // The callback runs after attaching, so its settings apply to the binder the edit
            // already uses.
            elementType((GridLookupBinder<T>)rowSource);
            return this;
        }

        /// <summary>
        /// Raises the reload requested event.
        /// </summary>
        public void RaiseReloadRequested()
        {
            ReloadRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                components?.Dispose();
                // Disposed before base.Dispose, which disposes child controls including the edit.
                rowSource?.Dispose();
                selectedElementsIds?.Clear();
                selectedRowIndexes?.Clear();
            }
            base.Dispose(disposing);
        }

        #region events
        /// <summary>
        /// Handles the clicks on the buttons of the search look up edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ButtonPressedEventArgs"/> instance containing the event data.</param>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        private void searchLookUpEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var button = e.Button;
            // Only the dropdown glyph is left untagged in InitializeComponent.
            if (button.Tag is null)
                return;//button reserved for use else were

            var buttonType = (ButtonType)button.Tag;

            switch (buttonType)
            {
                case ButtonType.ClearAll:
                    // Detaches first, so ResetRequested handlers see the source already detached.
                    Reset();
                    ResetRequested?.Invoke(this, EventArgs.Empty);
                    ActionPerformed?.Invoke(sender, new EventArgs());
                    break;
                case ButtonType.Edit:
                    // EditRecords raises ReloadRequested and ActionPerformed itself.
                    EditRecords(sender, e);
                    break;
                case ButtonType.Add:
                    AddRequested?.Invoke(this, EventArgs.Empty);
                    break;
                case ButtonType.Refresh:
                    ReloadRequested?.Invoke(this, EventArgs.Empty);
                    break;
                default:
                    // Any other ButtonType tag added to the buttons must get a case here or a
                    // click throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Builds the display text of the search look up edit.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomDisplayTextEventArgs"/> instance containing the event data.</param>
        private void searchLookUpEdit1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (DisplayTextCustomizing != null)
            {
                DisplayTextCustomizing(this, e);
                return;
            }

            // SelectedEntities holds every row, with the selected ones first, so the text shows
            // all loaded rows.
            var selectedEntities = SelectedEntities?.ToList();

            if (selectedEntities == null || !selectedEntities.Any())
            {
                e.DisplayText = string.Empty;
                return;
            }

            // A single row uses its ToString, not DisplayMember, so one row and several rows can
            // render differently.
            if (selectedEntities.Count() == 1)
            {
                e.DisplayText = selectedEntities.First().ToString();
            }
            else
            {
                // Rows with display values "A" and "B" give "A;B"; a DisplayMember that matches no
                // property yields empty entries, such as ";" for two rows.
                var text = string.Join(";", selectedEntities.Select(r => GetMemberValue(r, searchLookUpEdit1.Properties.DisplayMember)));
                e.DisplayText = text;
            }
        }

        /// <summary>
        /// Gets the member value.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Value or null</returns>
        private object GetMemberValue(object element, string propertyName)
        {
            if (element == null)
                return null;
            // Searches public properties by exact name; if a derived type hides one with new, both
            // are returned and SingleOrDefault throws.
            var property = element.GetType().GetProperties().SingleOrDefault(p => p.Name == propertyName);
            return property?.GetValue(element);
        }

        /// <summary>
        /// Grids the view1 selection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void gridView1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Converts the visible row handle into a data source index, which stays stable under
            // sorting and filtering.
            var selectedRowHandle = gridView1.GetDataSourceRowIndex(e.ControllerRow);

            // Toggle: present indexes are removed and absent ones appended.
            if (!selectedRowIndexes.Remove(selectedRowHandle))
                selectedRowIndexes.Add(selectedRowHandle);

            if (gridView1.GetRow(e.ControllerRow) is LISDTO lisdto)
            {

                // An inactive row being added gets a message and never enters the id list, so it
                // does not lead SelectedEntities; an inactive row being removed falls through to
                // the toggle.
                if (!lisdto.Active && e.Action == CollectionChangeAction.Add)
                {
                    MessageDialogs.ShowMessage(LIS.Properties.Resources.AddingInactiveEntityFromGlassControl, ReviewStage.Rejected, MessageBoxButtons.OK, "", ParentForm);
                }
                else
                {
                    var selectedIds = selectedElementsIds;
                    // The toggle ignores e.Action; selecting 5 then 2 gives [5, 2], and
                    // deselecting 5 leaves [2].
                    if (!selectedIds.Remove(lisdto.Id))
                        selectedIds.Add(lisdto.Id);
                }


            }

            ActionPerformed?.Invoke(sender, e);
            // Repaints the edit so the text from searchLookUpEdit1_CustomDisplayText reflects the
            // new order.
            searchLookUpEdit1.Refresh();
        }

        /// <summary>
        /// Grids the view1 row count changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void gridView1_RowCountChanged(object sender, EventArgs e)
        {
            RowsChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Grids the view1 data source changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void gridView1_DataSourceChanged(object sender, EventArgs e)
        {
            RowsChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Loads the row source before the popup opens; the first popup is cancelled.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private async void searchLookUpEdit1_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Without a source the popup opens normally and the first-popup flag stays set for
            // later.
            if (rowSource == null)
                return;

            if (skipFirstPopup)
            {
                e.Cancel = true;
                skipFirstPopup = false;
                return;
            }

            // The handler returns at the first await below, so the popup opens while loading
            // continues behind the splash.
            if (rowSource.IsReady)
                return;

            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413136), false, false);
            await rowSource.SaveAsync();
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Popups the search look up edit form1 popup.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void searchLookUpEdit1_Properties_Popup(object sender, EventArgs e)
        {

            // Relabels the second item of the popup's action group on every opening.
            PopupSearchLookUpEditForm popupForm = ((IPopupControl)sender).PopupWindow as PopupSearchLookUpEditForm;
            if (popupForm != null)
                ((LayoutControlItem)(popupForm.ActiveControl as SearchEditLookUpPopup).lcgAction.Items[1]).Control.Text = "Add";

            // Without a source only the label above changes.
            if (rowSource is null) return;
            // Each popup without pending changes shows only the active rows of the row source.
            if (!rowSource.HasChanges)
                rowSource.SetStatus(EntityStatus.Active);


        }

        #endregion events



        /// <summary>
        /// Sets the query of the row source and reloads it.
        /// </summary>
        /// <typeparam name="T">Filtration type</typeparam>
        /// <param name="entityCollectionSelected">The entity collection selected.</param>
        public void ApplyQuery<T>(IQueryable<T> entityCollectionSelected) where T : LISDTO
        {
            if (rowSource == null)
                return;
            // T must match the ConfigureSource type exactly; for any other type the call does
            // nothing.
            var _entityCollectionController = rowSource as GridLookupBinder<T>;
            if (_entityCollectionController == null)
                return;
            // Sets the query first, then reloads so the grid shows its results.
            _entityCollectionController.SetSource(entityCollectionSelected, null, ResourceStrings.GetString2(82514));
            _entityCollectionController.Reload();
        }

        /// <summary>
        /// Updates the filter by expressions collection.
        /// </summary>
        /// <typeparam name="T">Filtration type</typeparam>
        /// <param name="conds">The conds.</param>
        /// <param name="notConds">The not conds.</param>
        public void ApplyFilters<T>(List<Expression<Func<T, bool>>> conds,
            List<Expression<Func<T, bool>>> notConds) where T : LISDTO
        {

            // Same type rule as ApplyQuery; a mismatched T is ignored without error.
            if (!(this.rowSource is GridLookupBinder<T> _entityCollectionController))
            {
                return;
            }
            _entityCollectionController.ApplyFilters(conds, notConds);
        }

        /// <summary>
        /// Builds five glyph buttons, where the first (dropdown image) has no tag and the rest
        /// carry Add, Edit, Refresh and ClearAll tags for ButtonClick and ShowButtons, and wires
        /// the edit's Popup, QueryPopUp, ButtonClick and CustomDisplayText events and the grid's
        /// SelectionChanged, DataSourceChanged and RowCountChanged; minimum and maximum sizes fix
        /// the height at 24 while the width may range from 100 to 1000.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            this.searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // searchLookUpEdit1
            // 
            this.searchLookUpEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchLookUpEdit1.Location = new System.Drawing.Point(0, 0);
            this.searchLookUpEdit1.Name = ResourceStrings.GetString2(366320);
            editorButtonImageOptions1.Image = LIS.Properties.Resources.Down_Dark;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject4.Options.UseBackColor = true;
            editorButtonImageOptions2.Image = LIS.Properties.Resources.Add404040;
            editorButtonImageOptions3.Image = LIS.Properties.Resources.Edit_Black;
            serializableAppearanceObject9.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject9.Options.UseBackColor = true;
            serializableAppearanceObject10.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject10.Options.UseBackColor = true;
            serializableAppearanceObject11.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject11.Options.UseBackColor = true;
            serializableAppearanceObject12.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject12.Options.UseBackColor = true;
            editorButtonImageOptions4.Image = LIS.Properties.Resources.reload_oclimg16;
            editorButtonImageOptions5.Image = LIS.Properties.Resources.reset_oclimg16;
            serializableAppearanceObject17.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject17.Options.UseBackColor = true;
            serializableAppearanceObject18.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject18.Options.UseBackColor = true;
            serializableAppearanceObject19.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject19.Options.UseBackColor = true;
            serializableAppearanceObject20.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject20.Options.UseBackColor = true;
            this.searchLookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "Add", ButtonType.Add, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, ResourceStrings.GetString2(161678), ButtonType.Edit, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, ResourceStrings.GetString2(369323), ButtonType.Refresh, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, ResourceStrings.GetString2(158215), ButtonType.ClearAll, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.searchLookUpEdit1.Properties.NullText = "";
            this.searchLookUpEdit1.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;
            this.searchLookUpEdit1.Properties.PopupView = this.gridView1;
            this.searchLookUpEdit1.Properties.ShowClearButton = false;
            this.searchLookUpEdit1.Properties.UseCtrlScroll = true;
            this.searchLookUpEdit1.Properties.Popup += new System.EventHandler(this.searchLookUpEdit1_Properties_Popup);
            this.searchLookUpEdit1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.searchLookUpEdit1.Size = new System.Drawing.Size(212, 22);
            this.searchLookUpEdit1.TabIndex = 1;
            this.searchLookUpEdit1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.searchLookUpEdit1_QueryPopUp);
            this.searchLookUpEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.searchLookUpEdit1_ButtonClick);
            this.searchLookUpEdit1.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.searchLookUpEdit1_CustomDisplayText);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView1.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = ResourceStrings.GetString2(366345);
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsFind.FindDelay = 100;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = true;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView1.OptionsView.EnableAppearanceOddRow = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.DataSourceChanged += new System.EventHandler(this.gridView1_DataSourceChanged);
            this.gridView1.RowCountChanged += new System.EventHandler(this.gridView1_RowCountChanged);
            // 
            // LookupSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.searchLookUpEdit1);
            this.MaximumSize = new System.Drawing.Size(1000, 24);
            this.MinimumSize = new System.Drawing.Size(100, 24);
            this.Name = ResourceStrings.GetString2(369360);
            this.Size = new System.Drawing.Size(212, 24);
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion methods


    }
}
