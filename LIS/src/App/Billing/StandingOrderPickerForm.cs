/*
 * Runs a dialog where the user builds a list of standing-order pickers in a read-only grid and
 * closes it with Save (OK) or Cancel; callers then read the rows back through the public getters.
 * The constructor creates the designer controls first and then binds the grid presenter _grid,
 * which every handler and getter shares. Rows are added only in RefreshSelection. The search
 * button gets ids from a selection dialog, the edit button reloads one picker after its patient
 * form is saved, and a grid data change reloads every row. Each load fetches pickers from
 * StandingOrderService on a pool thread while a splash locks the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class StandingOrderPickerForm : ScannerForm
    {
        /// <summary>
        /// Presenter returned by CreateGridBuilder; every row read, filter and visibility change
        /// goes through it, and Dispose releases it.
        /// </summary>
        private IGridPresenter<StandingOrderPickerDTO> _grid;
        /// <summary>
        /// The three bar item names are used both when the items are added and when their
        /// visibility is toggled, so they must match exactly.
        /// </summary>
        private const string Minus = "BarButtonMinus";
        private const string Search = "BarButtonSearch";
        private const string Edit = "BarButtonEdit";

        public StandingOrderPickerForm()
        {
            // Must run first: it creates expressGridEditEntity1, which ConfigureComponents
            // dereferences.
            InitializeComponent();
            ConfigureComponents();
        }

        /// <summary>
        /// The function configures all forms components
        /// </summary>
        private void ConfigureComponents()
        {
            // ConfigureGrid is passed as a callback and the resulting presenter is stored. The
            // RowSelected handler is attached afterwards, and that handler uses _grid.
            _grid = expressGridEditEntity1.CreateGridBuilder<StandingOrderPickerDTO>(ConfigureGrid);
            expressGridEditEntity1.RowSelected += ExpressGridEditEntity1_RowSelectedEvent;
        }

        /// <summary>
        /// Reloads the pickers currently in the grid whenever the grid data changes.
        /// </summary>
        private async void OnGridDataChanged()
        {
            // UpdateDialog(true, ...) ignores its id argument and reloads every row currently in
            // the grid by id. The splash stays up with the form locked until the reload finishes.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
            await UpdateDialog(true, null);
            SplashHelper.CloseSplash(true);
        }

        private void ExpressGridEditEntity1_RowSelectedEvent(object sender, RowselectedEventArgs e)
        {
            // Despite its name this is true for a single row too. For example, RowCount 2 shows
            // Minus and hides Edit, RowCount 1 shows both, and RowCount 0 hides both.
            var moreThanOneRow = e.RowCount >= 1;
            var oneRow = e.RowCount == 1;
            _grid.SetColumnsVisibility(oneRow, new[] { Edit });
            _grid.SetColumnsVisibility(moreThanOneRow, new[] { Minus });
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The function configures the forms grid
        /// </summary>
        private void ConfigureGrid(IGridView<StandingOrderPickerDTO> grid)
        {
            // The grid starts on an empty list. The Search item is the only one enabled by
            // default, and the other two are shown by the row-selection handler.
            grid.SetDataSourceWithType(GridDataSourceType.List, new List<StandingOrderPickerDTO>())
                .ConfigureGrid(ConfigureColumns)
                .AddBarItem(new LISBarItem
                {
                    Name = Minus,
                    Caption = Labels.StandingOrder_Picker_Menu_DeselectItem,
                    Image = Resources.Minus,
                    ClickEvent = BarButtonMinus_ItemClick,
                })
                .AddBarItem(new LISBarItem
                {
                    Name = Search,
                    Caption = Labels.StandingOrder_Picker_Menu_SelectItem,
                    Image = Resources.search_oclimg16,
                    ClickEvent = BarButtonSearch_ItemClick,
                    DefaultEnabled = true
                })
                .AddBarItem(new LISBarItem
                {
                    Name = Edit,
                    Caption = Labels.Edit,
                    Image = Resources.edit_oclimg16,
                    ClickEvent = BarButtonEdit_ItemClick
                })
                .OnDataChanged(OnGridDataChanged)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(p => p.Id, ColumnSortOrder.Descending);
        }

        /// <summary>
        /// Adds the grid columns.
        /// </summary>
        private static void ConfigureColumns(GridColumnBuilder5<StandingOrderPickerDTO> columns)
        {
            // Id, ClientId and PatientId are hidden and kept out of column customization, yet they
            // stay on the DTO, where the handlers read Id and PatientId. The three date columns
            // display as day/month/year.
            columns
                .AddTextColumn(p => p.Id, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_ID).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ClientId, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_ClientId).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.ClientName, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_ClientName).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, p => p.ClientName, false)
                .AddTextColumn(p => p.PatientId, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_PatientId).WithVisible(false).HideFromCustomization(), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.PatientLastName, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_PatientLastName).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, p => p.PatientLastName, false)
                .AddTextColumn(p => p.PatientFirstName, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_PatientFirstName).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, p => p.PatientFirstName, false)
                .AddTextColumn(p => p.Test, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_Test).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, p => p.Test, false)
                .AddTextColumn(p => p.Start, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_Start).WithDisplayFormat("dd/MM/yyyy").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Frequency, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_Frequency).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, p => p.Frequency, false)
                .AddTextColumn(p => p.End, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_End).WithDisplayFormat("dd/MM/yyyy").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Next, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_Next).WithDisplayFormat("dd/MM/yyyy").WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(p => p.Status, c => c.WithCaption(Labels.StandingOrder_Picker_Grid_Status).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70), null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Handles the BarButtonMinus ItemClick event.
        /// </summary>
        private void BarButtonMinus_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
            // Each row is tested with IsSelectedPickerById, so the rows handed to FilterRows are
            // those whose Id is among the currently selected ids.
            _grid.FilterRows(IsSelectedPickerById);
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// The function checks if the id of the given picker is among the selected grid rows
        /// </summary>
        /// <param name="pDTO"></param>
        /// <returns></returns>
        private bool IsSelectedPickerById(StandingOrderPickerDTO pDTO)
        {
            // GetRowIds is called again for every picker tested, so the result follows the
            // selection as it stands at that moment.
            return _grid.GetRowIds().Contains(pDTO.Id);
        }

        /// <summary>
        /// Opens the selection dialog in order to get the ids selected by the user,
        /// loads the matching pickers from the db and shows them in the grid
        /// </summary>
        private async void BarButtonSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The splash covers creation of the selection dialog and is closed before the modal
            // dialog opens, so it is never left showing over it.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
            using (var drill = new OrderEntrySortHelpers())
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(drill, ParentForm);
                var idPickerList = drill.SelectedIds.ToList();
                // An empty selection returns here, after the first splash has already been closed,
                // so nothing stays locked.
                if (!idPickerList.Any())
                    return;
                SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, true, ParentFormState.Locked);
                using (var standingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
                {
                    // The query runs on a pool thread. A List is then passed to RefreshSelection,
                    // which picks the DTO overload and updates the grid inside InvokeOnUiThread3.
                    var data = await Task.Run(() => standingOrderServices.GetPickerByIds(idPickerList).ToList());
                    RefreshSelection(data);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Opens the editor for the single selected standing order and reloads it when saved.
        /// </summary>
        private async void BarButtonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Editing needs exactly one selected id; with any other count the click does nothing.
            if (_grid.GetRowIds().Count() == 1)
            {
                SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
                // Single throws unless GetRows yields exactly one element. The id-count check
                // above precedes it.
                var standingOrder = _grid.GetRows().Single();
                // The using declaration keeps the patient form alive until the method ends, so its
                // DialogResult can still be read after the dialog closes.
                using var editStandingOrderForm = await SelectPatientForm.CreateForPatientAsync(standingOrder.PatientId);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(editStandingOrderForm, ParentForm);
                if (editStandingOrderForm.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, "Please wait...", null, false, false, ParentFormState.Locked);
                    // Only the edited picker is refetched, and RefreshSelection replaces that one
                    // row with fresh data.
                    await UpdateDialog(false, new[] { standingOrder.Id });
                    expressGridEditEntity1.UnSelectAllRow();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Loads the pickers with the given ids, or the pickers already in the grid,
        /// and shows them in the grid
        /// </summary>
        private async Task UpdateDialog(bool clearSelection = false, IEnumerable<int> idList = null)
        {
            // When clearSelection is true, idList is ignored and the ids come from every row in
            // the grid. For example, rows 5, 9 and 12 refetch ids 5, 9 and 12.
            var ids = clearSelection ? _grid.GetRowList().Select(p => p.Id) : idList;
            using (var standingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
            {
                var data = await Task.Run(() => standingOrderServices.GetPickerByIds(ids).ToList());
                RefreshSelection(data);
            }
        }

        /// <summary>
        /// Loads the pickers with the given ids and shows them in the grid
        /// </summary>
        /// <param name="idList"></param>
        public async void RefreshSelection(IList<int> idList)
        {
            IList<StandingOrderPickerDTO> data;
            using (var standingOrderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<StandingOrderService>())
                data = await Task.Run(() => standingOrderServices.GetPickerByIds(idList));
            // data is typed as the DTO list, so this resolves to the other overload rather than
            // recursing.
            RefreshSelection(data);
        }

        /// <summary>
        /// Resets the grid rows based on given list.
        /// This member is overloaded.
        /// </summary>
        public void RefreshSelection(IList<StandingOrderPickerDTO> pickerSelectList)
        {
            InvokeOnUiThread3(() =>
            {
                // Existing rows with an Id in the incoming list go through FilterRows before the
                // list is added, then the layout is saved and the selection cleared, so no stale
                // selection drives the bar item visibility.
                _grid.FilterRows(p => pickerSelectList.Any(s => s.Id == p.Id));
                _grid.AddRange(pickerSelectList);
                _grid.SaveLayout();
                expressGridEditEntity1.UnSelectAllRow();
            });
        }

        public IList<StandingOrderPickerDTO> GetPickers()
        {
            // Each getter returns a new list built from the presenter, so a caller adding to or
            // removing from it does not change the grid's own collection.
            return _grid.GetRowList().ToList();
        }

        public IList<int> GetPickerIds()
        {
            // Same source as GetPickers, reduced to ids in row order.
            return _grid.GetRowList().Select(o => o.Id).ToList();
        }

        public IList<StandingOrderPickerDTO> GetAllPickers()
        {
            // Reads GetRows, which the edit handler treats as the selected rows, not GetRowList.
            return _grid.GetRows().ToList();
        }

        public IList<int> GetSelectedIds()
        {
            // Ids reported by GetRowIds, the same source the edit and Minus handlers use for the
            // selection.
            return _grid.GetRowIds().ToList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Designer components are released only on an explicit dispose, not from a
                // finalizer path.
                this.components?.Dispose();
            }
            // The presenter is disposed in either path and then nulled, so a second Dispose call
            // skips it through the null check.
            _grid?.Dispose();
            _grid = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls, all assigned in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity expressGridEditEntity1;
        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSave;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

        /// <summary>
        /// Lays out the grid docked to fill above a bottom-docked button panel holding Save and
        /// Cancel. Equal minimum and maximum widths (1335) leave only the height resizable, from
        /// 493 up to 3000.
        /// </summary>
        private void InitializeComponent()
        {
            this.expressGridEditEntity1 = new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(1301, 4);
            // 
            // expressGridEditEntity1
            // 
            this.expressGridEditEntity1.CurrentReportType = ReportTypeEnum.None;
            this.expressGridEditEntity1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGridEditEntity1.Editable = false;
            this.expressGridEditEntity1.Location = new System.Drawing.Point(0, 4);
            this.expressGridEditEntity1.Name = "expressGridEditEntity1";
            this.expressGridEditEntity1.ReadOnly = true;
            this.expressGridEditEntity1.ShowBottomBorder = true;
            this.expressGridEditEntity1.ShowRadioButtonFilters = false;
            this.expressGridEditEntity1.Size = new System.Drawing.Size(1301, 387);
            this.expressGridEditEntity1.TabIndex = 1;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtons.Controls.Add(this.simpleButtonSave);
            this.panelControlButtons.Controls.Add(this.simpleButtonCancel);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 391);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(1301, 40);
            this.panelControlButtons.TabIndex = 2;
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.ImageOptions.Image = LIS.Properties.Resources.save_oclimg16;
            this.simpleButtonSave.Location = new System.Drawing.Point(1133, 6);
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Size = new System.Drawing.Size(80, 23);
            this.simpleButtonSave.TabIndex = 1;
            this.simpleButtonSave.Text = "Save";
            this.simpleButtonSave.Click += new System.EventHandler(this.simpleButtonSave_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(1218, 6);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(80, 23);
            this.simpleButtonCancel.TabIndex = 0;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // StandingOrderPickerForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1301, 431);
            this.Controls.Add(this.expressGridEditEntity1);
            this.Controls.Add(this.panelControlButtons);
            this.MaximumSize = new System.Drawing.Size(1335, 3000);
            this.MinimumSize = new System.Drawing.Size(1335, 493);
            this.Name = "StandingOrderPickerForm";
            this.Text = "Standing Orders";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControlButtons, 0);
            this.Controls.SetChildIndex(this.expressGridEditEntity1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
