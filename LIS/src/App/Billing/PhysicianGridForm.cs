/*
 * Runs a dialog that builds a list of physicians in a read-only grid. The user adds physicians
 * through a search dialog, reloads the selected ones through an edit dialog, or removes selected
 * rows, then closes with Choose (OK) or Cancel. The constructor lays out the controls first and
 * then builds the grid presenter, whose bar items call the click handlers below. Search, edit and
 * data-change refresh all end in LoadPhysiciansAsync, which fetches and projects rows on a worker
 * thread and hands them to LoadPhysicians to merge into the grid through InvokeOnUiThread3.
 * Callers read the outcome afterwards through GetAllIds or GetSelectedIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Core.BarItems;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using AutoMapper.QueryableExtensions;

namespace App.Billing
{
    internal partial class PhysicianGridForm : ScannerForm
    {
        /// <summary>
        /// Grid presenter built in InitializeGridView; every grid read and update below goes
        /// through it, so it must exist before any handler runs.
        /// </summary>
        private IGridPresenter<PhysicianGridDTO> _gridView;

        /// <summary>
        /// These names are used twice: to register the bar items in PrepareGridViewType and to look
        /// them up in OnChangeRowSelect, so both uses must stay identical.
        /// </summary>
        private const string Btn_BarButtonMinus_Name = "BarButtonMinus";
        private const string Btn_BarButtonSearch_Name = "BarButtonSearch";
        private const string Btn_BarButtonEdit_Name = "BarButtonEdit";

        private System.ComponentModel.IContainer components;

        private ExpressGridEditEntity expressGridEditEntity1;
        private DevExpress.XtraEditors.PanelControl panelControlButtonPanel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonChoose;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;

        /// <summary>
        /// InitializeComponent must run first, because InitializeGridView builds the presenter on
        /// expressGridEditEntity1, which that method creates.
        /// </summary>
        public PhysicianGridForm()
        {
            InitializeComponent();
            InitializeGridView();
        }

        private void InitializeGridView()
        {
            _gridView = expressGridEditEntity1.CreateGridBuilder<PhysicianGridDTO>(PrepareGridViewType);
            expressGridEditEntity1.RowSelected += OnChangeRowSelect;
        }

        /// <summary>
        /// Wired through OnDataChanged; passing true reloads every row currently in the grid rather
        /// than only the selected ones.
        /// </summary>
        private async void RefreshGrid()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            await LoadPhysicianByIds(true);
            SplashHelper.CloseSplash(true);
        }

        private void OnChangeRowSelect(object sender, RowselectedEventArgs e)
        {
            // The flag is true for one or more selected rows and false for none, and it is applied
            // to the edit and remove items together.
            var enableChooseButton = e.RowCount >= 1;

            _gridView.SetColumnsVisibility(
                enableChooseButton,
                new[] { Btn_BarButtonEdit_Name, Btn_BarButtonMinus_Name });
        }

        #region Handlers

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SimpleButtonChoose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Bar Button clicks

        private void BarButtonRemoveItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            // The predicate matches rows whose Id is among the ids GetRowIds returns, the same
            // list GetSelectedIds exposes.
            _gridView.FilterRows(i => _gridView.GetRowIds().Contains(i.Id));

            SplashHelper.CloseSplash(true);
        }

        private async void BarButtonSearchItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            List<int> selectedIds;

            using (var chooseRelatedPhysicianForm = new ContactFilterBuilder { Source = CommentPermissions.Delete })
            {
                // The wait indicator only covers building the dialog and is closed before the
                // modal dialog is shown.
                SplashHelper.CloseSplash(true);

                // The dialog result is not checked; only whether any ids were selected decides
                // what happens next.
                DialogResult result = WinFormsHelpers.ShowDialogTracked(chooseRelatedPhysicianForm, ParentForm);

                selectedIds = chooseRelatedPhysicianForm.SelectedIds.ToList();

                if (!selectedIds.Any())
                {
                    // Returning here still disposes the dialog through the using block, and the
                    // splash was already closed above.
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);

                await LoadPhysiciansAsync(selectedIds);

                SplashHelper.CloseSplash(true);
            }
        }

        private async void BarButtonEditItemClick(object sender, ItemClickEventArgs e)
        {
            // With no selected rows the handler returns before any splash or dialog appears.
            if (!_gridView.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            List<int> referingPhysiciansIds = _gridView.GetRowIds().ToList();
            using (var form = new ContactFilterBuilder())
            {
                form.Content.SetSelectedIds(referingPhysiciansIds);
                SplashHelper.CloseSplash(true);

                DialogResult result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

                // The reload goes ahead when the dialog returned OK or reports Updated; for
                // example, a cancelled dialog with Updated true still reloads.
                if (form.DialogResult != DialogResult.OK && !form.Updated)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

                // Only the ids captured before the dialog opened are reloaded, not any ids chosen
                // inside it.
                await LoadPhysicianByIds(false, referingPhysiciansIds);

                expressGridEditEntity1.UnSelectAllRow();
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion

        #endregion

        #region Private

        private async Task LoadPhysicianByIds(bool selectAll = false, IEnumerable<int> physiciansIds = null)
        {
            // With selectAll true, the given ids are ignored and every row id in the grid is used;
            // for rows 5 and 9, the ids 5 and 9 are fetched again.
            var rowIds = selectAll ? _gridView.GetRowList().Select(i => i.Id) : physiciansIds;

            await LoadPhysiciansAsync(rowIds);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the service is created, queried and disposed off the UI
        /// thread.
        /// </summary>
        private Task<List<PhysicianGridDTO>> FetchPhysiciansAsync(IEnumerable<int> physicianIds)
        {
            return Task.Run(() =>
            {
                var physicianServices = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.PhysicianServices>();
                try
                {
                    // ToList runs inside the try so the projection is fully enumerated before the
                    // finally block disposes the service.
                    return physicianServices.GetPhysicianByIds(physicianIds).AsQueryable().ProjectTo<PhysicianGridDTO>(LISMapper.Instance.ConfigurationProvider).ToList();
                }
                finally
                {
                    (physicianServices as IDisposable)?.Dispose();
                }
            });
        }

        /// <summary>
        /// After the await, the rows are handed to LoadPhysicians, which does its grid work through
        /// InvokeOnUiThread3.
        /// </summary>
        public async Task LoadPhysiciansAsync(IEnumerable<int> physicianIds)
        {
            var referingPhysicians = await FetchPhysiciansAsync(physicianIds);

            LoadPhysicians(referingPhysicians);
        }

        public void LoadPhysicians(IList<PhysicianGridDTO> physicians)
        {
            InvokeOnUiThread3(() =>
            {
                // Before AddRange appends the fetched list, FilterRows gets a predicate matching
                // grid rows whose Id is among the fetched ids; with grid rows 1, 2, 3 and fetched
                // 2 and 4, only row 2 matches.
                _gridView.FilterRows(i => physicians.Any(physician => physician.Id == i.Id));
                _gridView.AddRange(physicians);
                _gridView.SaveLayout();
                expressGridEditEntity1.UnSelectAllRow();
            });
        }

        public IList<int> GetAllIds()
        {
            return _gridView.GetRowList().Select(i => i.Id).ToList();
        }

        public IList<int> GetSelectedIds()
        {
            return _gridView.GetRowIds().ToList();
        }

        private void PrepareGridViewType(IGridView<PhysicianGridDTO> view)
        {
            // Starts from an empty list source, so the grid holds only what the load paths add.
            // Only the search item has DefaultEnabled set; the remove and edit items are driven by
            // OnChangeRowSelect.
            view.SetDataSourceWithType(GridDataSourceType.List, new List<PhysicianGridDTO>())
                .ConfigureGrid(ConfigureGridColumns)
                .AddBarItem(new LISBarItem
                {
                    Name = Btn_BarButtonMinus_Name,
                    Caption = ResourceStrings.GetString2(159609),
                    Image = global::LIS.Properties.Resources.Minus,
                    ClickEvent = BarButtonRemoveItemClick
                })
                .AddBarItem(new LISBarItem
                {
                    Name = Btn_BarButtonSearch_Name,
                    Caption = ResourceStrings.GetString2(259469),
                    Image = global::LIS.Properties.Resources.search_oclimg16,
                    ClickEvent = BarButtonSearchItemClick,
                    DefaultEnabled = true
                })
                .AddBarItem(new LISBarItem
                {
                    Name = Btn_BarButtonEdit_Name,
                    Caption = ResourceStrings.GetString2(161678),
                    Image = global::LIS.Properties.Resources.edit_oclimg16,
                    ClickEvent = BarButtonEditItemClick
                })
                .OnDataChanged(RefreshGrid)
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SortBy(i => i.Id, ColumnSortOrder.Descending);
        }

        private static void ConfigureGridColumns(GridColumnBuilder5<PhysicianGridDTO> columns)
        {
            // The Id column is hidden and kept out of column customization but still carries the
            // descending sort. NPI and Phone keep a fixed width of 100, the name columns size to
            // displayed cells from 100, and City and State size to displayed cells alone.
            columns.AddTextColumn(i => i.Id, c => c.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending), null, null, null, null, false, Priority2.None, null, false)
                   .AddTextColumn(i => i.NPI, c => c.WithCaption(ResourceStrings.GetString2(270165)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, i => i.NPI, false)
                   .AddTextColumn(i => i.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(100), null, null, null, null, false, Priority2.None, i => i.LastName, false)
                   .AddTextColumn(i => i.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(100), null, null, null, null, false, Priority2.None, i => i.FirstName, false)
                   .AddTextColumn(i => i.MiddleName, c => c.WithCaption(ResourceStrings.GetString2(286403)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithWidth(100), null, null, null, null, false, Priority2.None, i => i.MiddleName, false)
                   .AddTextColumn(i => i.Phone, c => c.WithCaption(ResourceStrings.GetString2(106992)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100), null, null, null, null, false, Priority2.None, i => i.Phone, false)
                   .AddTextColumn(i => i.City, c => c.WithCaption(ResourceStrings.GetString2(285799)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, i => i.City, false)
                   .AddTextColumn(i => i.State, c => c.WithCaption(ResourceStrings.GetString2(285700)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells), null, null, null, null, false, Priority2.None, i => i.State, false);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// components is disposed only when disposing is true, while _gridView is disposed on both
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components?.Dispose();
            _gridView?.Dispose();

            base.Dispose(disposing);
        }

        #endregion
    }

    internal partial class PhysicianGridForm
    {
        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the setup. The closing
        /// SetChildIndex calls leave the fill-docked grid at index 0, so WinForms docks the header
        /// and bottom button panel first and the grid fills the space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.expressGridEditEntity1 = new ExpressGridEditEntity();
            this.panelControlButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonChoose = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonPanel)).BeginInit();
            this.panelControlButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new System.Drawing.Size(966, 4);
            // 
            // expressGridEditEntity1
            // 
            this.expressGridEditEntity1.CurrentReportType = ReportTypeEnum.InfoReport;
            this.expressGridEditEntity1.DataSource = null;
            this.expressGridEditEntity1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expressGridEditEntity1.Editable = false;
            this.expressGridEditEntity1.Location = new System.Drawing.Point(0, 4);
            this.expressGridEditEntity1.Name = "expressGridEditEntity1";
            this.expressGridEditEntity1.ReadOnly = true;
            this.expressGridEditEntity1.ShowBottomBorder = true;
            this.expressGridEditEntity1.ShowRadioButtonFilters = false;
            this.expressGridEditEntity1.Size = new System.Drawing.Size(966, 387);
            this.expressGridEditEntity1.TabIndex = 1;
            // 
            // panelControlButtonPanel
            // 
            this.panelControlButtonPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlButtonPanel.Controls.Add(this.simpleButtonChoose);
            this.panelControlButtonPanel.Controls.Add(this.simpleButtonCancel);
            this.panelControlButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtonPanel.Location = new System.Drawing.Point(0, 391);
            this.panelControlButtonPanel.Name = "panelControlButtonPanel";
            this.panelControlButtonPanel.Size = new System.Drawing.Size(966, 40);
            this.panelControlButtonPanel.TabIndex = 2;
            // 
            // simpleButtonChoose
            // 
            this.simpleButtonChoose.ImageOptions.Image = global::LIS.Properties.Resources.save_oclimg16;
            this.simpleButtonChoose.Location = new System.Drawing.Point(801, 6);
            this.simpleButtonChoose.Name = "simpleButtonChoose";
            this.simpleButtonChoose.Size = new System.Drawing.Size(80, 23);
            this.simpleButtonChoose.TabIndex = 1;
            this.simpleButtonChoose.Text = "Choose";
            this.simpleButtonChoose.Click += new System.EventHandler(this.SimpleButtonChoose_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(886, 6);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(80, 23);
            this.simpleButtonCancel.TabIndex = 0;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            // 
            // PhysiciansSearchAndSelect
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
            this.ClientSize = new System.Drawing.Size(966, 431);
            this.Controls.Add(this.expressGridEditEntity1);
            this.Controls.Add(this.panelControlButtonPanel);
            this.MaximumSize = new System.Drawing.Size(1000, 3000);
            this.MinimumSize = new System.Drawing.Size(1000, 493);
            this.Name = "PhysiciansSearchAndSelect";
            this.Text = "Search and Select Physician";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.panelControlButtonPanel, 0);
            this.Controls.SetChildIndex(this.expressGridEditEntity1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonPanel)).EndInit();
            this.panelControlButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
