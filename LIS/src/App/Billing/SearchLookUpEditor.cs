/*
 * A WinForms user control that wraps a DevExpress SearchLookUpEdit with a grid popup and three
 * tagged side buttons, driven through an IEntityEditor that BindList or BindFeedBack creates.
 * Callers configure it fluently: they bind a data source, set the detail window type with
 * SetEntityType, and then assign SelectedRowId, which stores the chosen ID in the editor's Tag and
 * enables or locks the buttons. Button clicks, edit value changes and popup events go back into
 * the bound editor and raise ActionPerformed with a BatchStatus so the host form can react. The
 * popup grid remembers data-source row indexes the user toggled and selects them again after a
 * column filter changes, and search mode changes how a "P_RELEASESTATUS" value is handled.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Controls;
using LIS.Express.Core.GridEntity2;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.Core.Interfaces;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Implements ISearchModeToggle through the Searching region and ICustomEnabled through the
    /// hidden Enabled property.
    /// </summary>
    internal class SearchLookUpEditor : ExpressControlBase, ISearchModeToggle, ICustomEnabled
    {
        /// <summary>
        /// Set to List or FeedBack by the Bind methods; row highlighting and loading on popup only
        /// run in List mode.
        /// </summary>
        private GridDataSourceType gridDataSource;
        /// <summary>
        /// Null until a Bind call, and its Tag holds the selected ID as an int or null; ReloadData,
        /// LoadDataAsync, CurrentRecord and the edit-value handler dereference it directly, so they
        /// need a prior Bind call.
        /// </summary>
        private IEntityEditor gridApp;
        /// <summary>
        /// While true, the edit-value handler skips the "P_RELEASESTATUS" check entirely.
        /// </summary>
        private bool isSearchMode = false;
        private Type dataTransferObjects;
        private Type _primaryKeyGetType;
        /// <summary>
        /// Form type opened from the edit button; while it is null, SetReadOnly disables the
        /// buttons and makes the editor read-only.
        /// </summary>
        private Type initWindowType;
        /// <summary>
        /// Set when SelectedRowId receives a value, and consumed once by the edit-value handler to
        /// show a validation error instead of a message box.
        /// </summary>
        private bool isRequired;
        /// <summary>
        /// Holds data-source row indexes rather than row handles, so entries stay meaningful after
        /// filtering.
        /// </summary>
        private List<int> selectedRows;
        private Type designTimeElementType;
        public delegate void RuleRowChangedHandler(object sender, OriginHolder args);
        private RuleRowChangedHandler valueChanged;
        private bool ignoredOnSearch;
        private IContainer components;
        private SearchLookUpEdit styleRegistrationNumber;
        private GridView gridView;

        public SearchLookUpEditor()
        {
            InitializeComponent();
            this.selectedRows = new List<int>();
        }

        public Type DesignTimeElementType { get => designTimeElementType; set => designTimeElementType = value; }

        [Browsable(false)]
        public new bool Enabled
        {
            get
            {
                // Reports the open button's state, and throws if the OPEN_DETAIL tag is not found
                // on exactly one button.
                return styleRegistrationNumber.Properties.Buttons.Where(x => x.Tag != null).Single(x => x.Tag.Equals(TagConst.OPEN_DETAIL)).Enabled;
            }
            set
            {
                // Control.Enabled is not touched; the outcome also depends on initWindowType, so
                // setting true with no entity type still leaves the editor locked.
                SetReadOnly(value);
            }
        }
        /// <summary>
        /// handle read only
        /// </summary>
        /// <param name="acceptInsert"></param>
        private void SetReadOnly(bool acceptInsert)
        {
            // Each button is found by its Tag rather than its position. The open and reset tags must
            // appear exactly once or Single throws; the edit button may have been removed.
            var enableOpenScreen = styleRegistrationNumber.Properties.Buttons.Where(x => x.Tag != null).Single(x => x.Tag.Equals(TagConst.OPEN_DETAIL));
            // SingleOrDefault because RemoveSecondButton takes out the edit button, which is at
            // index 1 in InitializeComponent's order.
            var enableEditScreenSingle = styleRegistrationNumber.Properties.Buttons.Where(x => x.Tag != null).SingleOrDefault(x => x.Tag.Equals(TagConst.EDIT));
            var enableReset = styleRegistrationNumber.Properties.Buttons.Where(x => x.Tag != null).Single(x => x.Tag.Equals(TagConst.RESET));
            // Example: with initWindowType set and acceptInsert false, open and reset are
            // disabled, edit stays enabled and the editor becomes read-only.
            enableOpenScreen.Enabled = initWindowType != null && acceptInsert;
            if (enableEditScreenSingle != null)
            {
                enableEditScreenSingle.Enabled = initWindowType != null;
            }
            enableReset.Enabled = initWindowType != null && acceptInsert;
            styleRegistrationNumber.ReadOnly = initWindowType == null || !acceptInsert;
        }

        public int? SelectedRowId
        {
            // The cast throws if Tag holds anything other than an int or null.
            get => (int?)this.gridApp?.Tag;
            set
            {
                if (this.gridApp != null)
                {
                    // Example: SelectedRowId = 42 with an entity type set stores 42, sets
                    // isRequired and unlocks the buttons; null clears isRequired and locks them.
                    // With no bound editor the value is dropped.
                    this.isRequired = value.HasValue;
                    this.gridApp.Tag = value;
                    SetReadOnly(value.HasValue);
                }
            }
        }

        public string DisplayText
        {
            // Formats the stored ID through the lookup's own display mapping instead of reading
            // the text box.
            get => this.styleRegistrationNumber?.Properties.GetDisplayText(this.gridApp?.Tag);
        }

        public string ToolTipText
        { 
            get => this.styleRegistrationNumber.ToolTip;
            set => this.styleRegistrationNumber.ToolTip = value; 
        }

        public SearchLookUpEditor ClearEntity()
        {
            this.gridApp?.Refresh();
            this.gridApp?.ClearDataSource();
            // After this, the next SetReadOnly call locks the editor until SetEntityType is called
            // again.
            this.initWindowType = null;
            return this;
        }

        public SearchLookUpEditor SaveChanges()
        {
            this.gridApp?.Cancel();
            return this;
        }

        public SearchLookUpEditor SetEntityType(Type t)
        {
            // Button states only change at the next SetReadOnly call, through Enabled or
            // SelectedRowId.
            this.initWindowType = t;
            return this;
        }

        public SearchLookUpEditor RemoveSecondButton()
        {
            // Removes by position; a second call would remove the reset button, after which
            // SetReadOnly's Single for RESET throws.
            styleRegistrationNumber.Properties.Buttons.RemoveAt(1);
            return this;
        }

        public SearchLookUpEditor SetValidationState(bool? isSelected, string errorMsg = "")
        {
            // Only an explicit false turns the text red; both null and true give black.
            this.styleRegistrationNumber.Properties.Appearance.ForeColor = isSelected == false ? System.Drawing.Color.Red : System.Drawing.Color.Black;
            this.styleRegistrationNumber.ToolTip = errorMsg;
            return this;
        }

        public SearchLookUpEditor BindList<T>(Action<LookupEditor<T>> action) where T : LISDTO
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // The editor is attached to the control before the caller's action runs, so the action
            // configures an already bound instance.
            this.gridApp = new LookupEditor<T>().Attach(this.styleRegistrationNumber);
            action(this.gridApp as LookupEditor<T>);
            this.dataTransferObjects = typeof(T);
            this._primaryKeyGetType = typeof(T);
            this.gridDataSource = GridDataSourceType.List;
            return this;
        }

        public SearchLookUpEditor BindFeedBack<T>(Action<LookUpDataSource<T>> action) where T : LISDTO
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            this.gridApp = new LookUpDataSource<T>().BindTo(this.styleRegistrationNumber);
            action(this.gridApp as LookUpDataSource<T>);
            this.dataTransferObjects = typeof(T);
            this._primaryKeyGetType = typeof(T);
            // In FeedBack mode the row style and QueryPopUp handlers return early.
            this.gridDataSource = GridDataSourceType.FeedBack;
            return this;
        }

        public void ReloadData()
        {
            this.gridApp.Show();
        }

        public void CancelEditing()
        {
            this.gridApp?.Refresh();
        }

        private void OpenDetailScreen(object sender, EventArgs e)
        {
            if (initWindowType == null)
            {
                return;
            }
            // BaseType is compared exactly, so only direct subclasses of GridForm or
            // EntityEditForm open; any other type skips straight to the Completed event.
            if (initWindowType.BaseType == typeof(GridForm))
            {
                SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
                using (GridForm frm = (GridForm)Activator.CreateInstance(initWindowType))
                {
                    if (this.gridApp.Tag != null)
                    {
                        // Preselects the current ID in the opened grid form.
                        frm.Content.SetSelectedRow((int)this.gridApp.Tag);
                    }
                    DialogResult screenDialogResult = WinFormsHelpers.ShowDialogTracked(frm, this.ParentForm);
                    // Runs after the modal dialog closes and before the splash is closed.
                    RefreshView();
                    SplashHelper.CloseSplash(true);
                }
            }
            else if (initWindowType.BaseType == typeof(EntityEditForm))
            {
                SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), null, false, false);
                using (EntityEditForm frm = (EntityEditForm)Activator.CreateInstance(initWindowType))
                {
                    if (this.gridApp.Tag != null)
                    {
                        frm.DialogHost.ApplyFilter(new[] { (int)this.gridApp.Tag });
                    }
                    DialogResult screenDialogResult = WinFormsHelpers.ShowDialogTracked(frm, this.ParentForm);
                    RefreshView();
                    SplashHelper.CloseSplash(true);
                }
            }
            // Raised after either branch, and also when the type matched neither.
            this.valueChanged?.Invoke(sender, new OriginHolder(BatchStatus.Completed));
        }

        private void ActionButton(object sender, ButtonPressedEventArgs e)
        {
            // Only RESET and EDIT are handled here; a click on the OPEN_DETAIL button reaches the
            // final return and does nothing.
            string action = (string)e.Button.Tag;
            if (action == TagConst.RESET)
            {
                // Reset refreshes the editor and reports Running without clearing the stored ID.
                CancelEditing();
                this.valueChanged?.Invoke(sender, new OriginHolder(BatchStatus.Running));
                return;
            }
            else if (action == TagConst.EDIT)
            {
                OpenDetailScreen(sender, e);
            }
            else
            {
                return;
            }
        }

        private void GridLookUpEdit_CustomRowStyle(object sender, RowStyleEventArgs e)
        {
            if (this.gridDataSource != GridDataSourceType.List)
            {
                return;
            }
            // Compared as int?, so while Tag is null any row whose ID cell is null is also
            // highlighted.
            var current = (int?)(sender as GridView).GetRowCellValue(e.RowHandle, "ID");
            if (gridApp != null && current == (int?)this.gridApp.Tag)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(150, System.Drawing.Color.Gold);
                e.HighPriority = true;
            }
        }

        private void GridLookUpEdit_CachePopulating(object sender, EventArgs e)
        {
            if (((DevExpress.Utils.Win.IPopupControl)sender).PopupWindow is DevExpress.XtraEditors.Popup.PopupSearchLookUpEditForm popup)
            {
                var findPanel = (popup.ActiveControl as DevExpress.XtraGrid.Editors.SearchEditLookUpPopup).lcgAction.Items[1] as DevExpress.XtraLayout.LayoutControlItem;
                findPanel.Control.Text = "Complete";
            }

            // An entity that fails IsValid is marked Active each time the popup opens.
            if (this.gridApp != null && !this.gridApp.IsValid())
            {
                this.gridApp.SetStatus(EntityStatus.Active);
            }
        }

        public async Task LoadDataAsync()
        {
            // Awaits SaveAsync only when the editor reports no pending changes, the same condition
            // the popup handler uses.
            if (!this.gridApp.HasChanges)
            {
                await this.gridApp.SaveAsync();
            }
        }

        public void RefreshView()
        {
            this.gridApp?.Clear3();
        }

        public event RuleRowChangedHandler ActionPerformed
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }

        public void FilterData<T>(IQueryable<T> source) where T : LISDTO
        {
            if (this.gridApp != null)
            {
                (this.gridApp as LookupEditor<T>).SetSource(source, null, "ID");
            }
        }

        private async void StyleRegistrationNumber_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Loading on popup happens only for an editable, list-bound editor with no pending
            // changes.
            if (this.styleRegistrationNumber.ReadOnly || this.gridDataSource != GridDataSourceType.List)
            {
                return;
            }
            if (this.gridApp == null || this.gridApp.HasChanges)
            {
                return;
            }
            SplashHelper.ShowSplashControl(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(413136), false, false);
            // An async void handler returns to the caller at this await without setting e.Cancel,
            // so the popup opens while the load is still running.
            await this.gridApp.SaveAsync();
            SplashHelper.CloseSplash(true);
        }

        private void GridView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // BeginSelection and EndSelection batch the reselection so the grid redraws once.
            this.gridView.BeginSelection();
            foreach (int row in this.selectedRows)
            {
                this.gridView.SelectRow(row);
            }
            this.gridView.EndSelection();
        }

        private void GridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Toggle rule: an index already stored is removed, an absent one is added; selecting
            // row 3 adds 3 and deselecting it removes 3.
            int index = this.gridView.GetDataSourceRowIndex(e.ControllerRow);
            if (!this.selectedRows.Remove(index))
            {
                this.selectedRows.Add(index);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Components and the bound editor are disposed only when disposing is true; the
                // row list is cleared on both paths.
                this.components?.Dispose();
                gridApp?.Dispose();
            }
            this.selectedRows?.Clear();
            this.selectedRows = null;
            base.Dispose(disposing);
        }

        #region Searching
        public bool IgnoredOnSearch
        {
            set { this.ignoredOnSearch = value; }
            get { return this.ignoredOnSearch; }
        }

        public void ToSearchMode() => this.isSearchMode = true;
        public void CancelSearchMode()
        {
            // Leaving search mode drops a stored ID whose record shows "P_RELEASESTATUS", since
            // the edit-value check was skipped while searching.
            if (this.gridApp?.DataSource is LISDTO dTO)
            {
                if (dTO.ActiveDisplay == "P_RELEASESTATUS")
                {
                    this.gridApp.Tag = null;
                }
            }
            this.isSearchMode = false;
        }
        public object CurrentRecord => this.gridApp.DataSource;
        #endregion

        #region Value changed
        private void StyleRegistrationNumber_EditValueChanged(object sender, EventArgs e)
        {
            // Any value that is not a LISDTO, arrives in search mode or has another ActiveDisplay
            // goes straight to the valid path at the end.
            if (this.gridApp.DataSource is LISDTO dTO)
            {
                if (!this.isSearchMode)
                {
                    if (dTO.ActiveDisplay == "P_RELEASESTATUS")
                    {
                        if (this.isRequired)
                        {
                            // First failure after SelectedRowId was set: marks the field red with
                            // a message, clears isRequired, and still reports Pending.
                            this.SetValidationState(false, ResourceStrings.GetString2(382689));
                            this.isRequired = false;
                            this.valueChanged?.Invoke(sender, new OriginHolder(BatchStatus.Pending));
                            return;
                        }
                        // Later failures drop the stored ID and show a message box, and no event
                        // is raised.
                        this.gridApp.Tag = null;
                        MessageDialogs.ShowMessage("Registration not found or patient not associated with specialty.", ReviewStage.Rejected, MessageBoxButtons.OK, "", this.ParentForm, Array.Empty<object>());
                        return;
                    }
                }
            }
            this.SetValidationState(true, "");
            this.valueChanged?.Invoke(sender, new OriginHolder(BatchStatus.Pending));
        }
        #endregion

        /// <summary>
        /// Button order matters: open, edit, reset. RemoveSecondButton relies on index 1, and
        /// SetReadOnly and ActionButton find buttons by their Tag values.
        /// </summary>
        private void InitializeComponent()
        {
            EditorButtonImageOptions editorButtonImageOptions1 = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions2 = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            EditorButtonImageOptions editorButtonImageOptions3 = new EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            this.styleRegistrationNumber = new SearchLookUpEdit();
            this.gridView = new GridView();
            ((ISupportInitialize)(this.styleRegistrationNumber.Properties)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // styleRegistrationNumber
            // 
            this.styleRegistrationNumber.Dock = DockStyle.Fill;
            this.styleRegistrationNumber.Location = new System.Drawing.Point(0, 0);
            this.styleRegistrationNumber.Name = ResourceStrings.GetString2(366320);
            this.styleRegistrationNumber.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.styleRegistrationNumber.Properties.Appearance.Options.UseBackColor = true;
            editorButtonImageOptions1.Image = Resources.Down_Dark;
            serializableAppearanceObject1.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject1.Options.UseBackColor = true;
            serializableAppearanceObject2.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject2.Options.UseBackColor = true;
            serializableAppearanceObject3.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject3.Options.UseBackColor = true;
            serializableAppearanceObject4.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject4.Options.UseBackColor = true;
            editorButtonImageOptions2.Image = Resources.Edit_Black;
            serializableAppearanceObject5.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject5.Options.UseBackColor = true;
            serializableAppearanceObject6.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject6.Options.UseBackColor = true;
            serializableAppearanceObject7.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject7.Options.UseBackColor = true;
            serializableAppearanceObject8.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject8.Options.UseBackColor = true;
            editorButtonImageOptions3.Image = Resources.reset_oclimg16;
            serializableAppearanceObject9.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject9.Options.UseBackColor = true;
            serializableAppearanceObject10.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject10.Options.UseBackColor = true;
            serializableAppearanceObject11.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject11.Options.UseBackColor = true;
            serializableAppearanceObject12.BackColor = System.Drawing.Color.Transparent;
            serializableAppearanceObject12.Options.UseBackColor = true;
            this.styleRegistrationNumber.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", TagConst.OPEN_DETAIL, null, DevExpress.Utils.ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, TagConst.EDIT, TagConst.EDIT, null, DevExpress.Utils.ToolTipAnchor.Default),
                new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, ResourceStrings.GetString2(158215), TagConst.RESET, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.styleRegistrationNumber.Properties.ButtonsStyle = BorderStyles.UltraFlat;
            this.styleRegistrationNumber.Properties.NullText = "";
            this.styleRegistrationNumber.Properties.PopupView = this.gridView;
            this.styleRegistrationNumber.Properties.ShowClearButton = false;
            this.styleRegistrationNumber.Properties.UseCtrlScroll = true;
            this.styleRegistrationNumber.Properties.Popup += new EventHandler(this.GridLookUpEdit_CachePopulating);
            this.styleRegistrationNumber.RightToLeft = RightToLeft.No;
            this.styleRegistrationNumber.Size = new System.Drawing.Size(212, 22);
            this.styleRegistrationNumber.TabIndex = 1;
            this.styleRegistrationNumber.QueryPopUp += new CancelEventHandler(this.StyleRegistrationNumber_QueryPopUp);
            this.styleRegistrationNumber.ButtonClick += new ButtonPressedEventHandler(this.ActionButton);
            this.styleRegistrationNumber.EditValueChanged += new EventHandler(this.StyleRegistrationNumber_EditValueChanged);
            // 
            // gridView
            // 
            this.gridView.Appearance.EvenRow.BackColor = System.Drawing.SystemColors.Control;
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gridView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.BorderStyle = BorderStyles.Flat;
            this.gridView.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridView.Name = ResourceStrings.GetString2(366345);
            this.gridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView.OptionsFind.FindDelay = 100;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.RowStyle += new RowStyleEventHandler(this.GridLookUpEdit_CustomRowStyle);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GridView_SelectionChanged);
            this.gridView.ColumnFilterChanged += new EventHandler(this.GridView_ColumnFilterChanged);
            // 
            // SearchLookUpEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.styleRegistrationNumber);
            this.MaximumSize = new System.Drawing.Size(1000, 22);
            this.MinimumSize = new System.Drawing.Size(100, 22);
            this.Name = ResourceStrings.GetString2(382727);
            this.Size = new System.Drawing.Size(212, 22);
            ((ISupportInitialize)(this.styleRegistrationNumber.Properties)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
