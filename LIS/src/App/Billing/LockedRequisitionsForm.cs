/*
 * Shows the requisitions that currently hold a lock and lets the user release them. The
 * constructor resolves a lock service, loads the locked list synchronously and builds a grid over
 * it, grouped by a composed entry caption. The grid's Reload event and the Unlock button both run
 * their service calls on a worker thread behind a splash that locks the form, then rebind rows on
 * the UI thread through ReloadGridData. The Unlock button starts disabled and follows the grid's
 * row-selection event, and the form disposes the lock service it created.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(ResourceEntry11))]
    internal class LockedRequisitionsForm : ScannerForm
    {
        private IGridPresenter<LockedRequisitionDTO> _gridPresenter;
        private ILockService _lockService;
        private IContainer components;
        private ExpressGridEditEntity _gridEditEntity;
        private SimpleButton btUnlock;
        private PanelControl topPanel;
        private PanelControl gridPanel;

        public LockedRequisitionsForm()
        {
            InitializeComponent();

            // When DesignMode reports true, no service is created and the grid is left
            // unconfigured.
            if (DesignMode)
            {
                return;
            }

            InitializeObjects();
            // Must run after InitializeObjects, because building the grid queries _lockService for
            // the first page of data.
            InitializeGridEditEntity();
        }

        private void InitializeObjects()
        {
            _lockService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<LockService>();
        }

        /// <summary>
        /// Builds the caption for the Entry column, which the grid groups on; for example, code R1
        /// and patient Doe, Jane give "Requisition - R1 for Doe, Jane".
        /// </summary>
        private string GetSourceCode(LockedRequisitionDTO value)
        {
            return "Requisition - " + value.RequisitionCode + " for " + value.PatientLastName + ", " + value.PatientFirstName;
        }

        private void InitializeGridEditEntity()
        {
            // This first load runs on the UI thread during construction, before the form is shown.
            var lockedRequisitions = _lockService.GetLockedRequisitions().ToList();

            // Entry is sorted descending, and several id columns are hidden. Birthdate renders as
            // MM/dd/yyyy or blank when absent. Lock time is converted to local time in 12-hour
            // form, and is hidden and removed from column customization.
            _gridPresenter = _gridEditEntity.CreateGridBuilder<LockedRequisitionDTO>(g => g
                .SetShowGroupPanel(true)
                .SetAutoFilter(false)
                .SetDataSourceWithType(GridDataSourceType.List, lockedRequisitions)
                .ConfigureGrid(columns => columns
                    .AddTextColumn(d => d.Entry, column => column.WithSortOrder(ColumnSortOrder.Descending), null, null, GetSourceCode, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Id, column => column.WithCaption("Id").WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.UserId, column => column.WithCaption("User Id").WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.Username, column => column.WithCaption("Username").WithVisible(true), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.RequisitionId, column => column.WithCaption("Requisition Id").WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.RequisitionCode, column => column.WithCaption("Requisition Code"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.ClientCode, column => column.WithCaption("Client Code").WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.ClientName, column => column.WithCaption("Client Name"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientLastName, column => column.WithCaption("Last Name"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientFirstName, column => column.WithCaption("First Name"), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.PatientBirthdate, column => column.WithCaption("Birthdate"), null,
                        birthdate => birthdate.HasValue ? birthdate.Value.ToString("MM/dd/yyyy") : null,
                        null, null, false, Priority2.None, null, false)
                    .AddTextColumn(d => d.LockTime, column => column.WithCaption("Lock Time").WithVisible(false).HideFromCustomization(), null,
                        lockTime => lockTime.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt"),
                        null, null, false, Priority2.None, null, false)));

            // Grouping is looked up by column name; if no column is named "Entry", FirstOrDefault
            // yields null and the grid stays ungrouped.
            var group = _gridPresenter.GetGridView().Columns.FirstOrDefault(c => c.Name == "Entry");

            group?.Group();

            _gridEditEntity.RowSelected += GridRowSelected;

            // The splash locks the parent form while the service call runs in the background. If
            // ReloadGridData throws, the splash is still closed.
            _gridEditEntity.Reload += async (o, e) =>
            {
                SplashHelper.ShowSplashForm(this, true, true, "Please wait ...", null, false, false, ParentFormState.Locked);

                try
                {
                    await Task.Run(() => ReloadGridData());
                }
                finally
                {
                    SplashHelper.CloseSplash(true);
                }
            };

            // Overrides the true value set in InitializeComponent.
            _gridEditEntity.ShowRadioButtonFilters = false;
        }

        private void ReloadGridData()
        {
            // Called from Task.Run, so the service query stays off the UI thread. ToList
            // materializes the result before it is handed across threads.
            var lockedRequisitions = _lockService.GetLockedRequisitions().ToList();

            // Grid binding and refresh touch controls, so they are marshalled back to the UI
            // thread.
            InvokeOnUiThread3(() =>
            {
                _gridPresenter.BindRows(lockedRequisitions);
                _gridPresenter.SetReadOnly(false);
                _gridPresenter.RefreshView();
            });
        }

        private void GridRowSelected(object sender, RowselectedEventArgs e)
        {
            // A zero row count disables Unlock, so it is clickable only after the grid reports a
            // selection.
            btUnlock.Enabled = e.RowCount > 0;
        }

        private async void btUnlock_ClickAsync(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Please wait ...", "Processing", false, false, ParentFormState.Locked);
            // Select is lazy, so presenter rows are read when the service enumerates the ids, not
            // at this line.
            var requisitionIds = _gridPresenter.GetRows().Select(d => d.RequisitionId);
            try
            {
                await Task.Run(() => { _lockService.UnlockRequisitions(requisitionIds); });
                // Awaited after the unlock completes, so the rebound list no longer contains the
                // released requisitions.
                await Task.Run(() => ReloadGridData());
            }
            finally
            {
                // Runs even if the unlock or the reload throws, so the form is not left locked
                // behind the splash.
                SplashHelper.CloseSplash(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The form created this service in InitializeObjects and owns its lifetime.
                _lockService?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The SetChildIndex calls order the docked children so the header and top panel are laid
        /// out before the grid panel fills the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LockedRequisitionsForm));
            _gridEditEntity = new ExpressGridEditEntity();
            btUnlock = new SimpleButton();
            topPanel = new PanelControl();
            gridPanel = new PanelControl();
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)topPanel).BeginInit();
            topPanel.SuspendLayout();
            ((ISupportInitialize)gridPanel).BeginInit();
            gridPanel.SuspendLayout();
            SuspendLayout();
            // 
            // HeaderPanel
            // 
            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(800, 4);
            // 
            // _gridEditEntity
            // 
            _gridEditEntity.CurrentReportType = default(ReportTypeEnum);
            _gridEditEntity.DataSource = null;
            _gridEditEntity.Dock = DockStyle.Fill;
            _gridEditEntity.Location = new Point(0, 0);
            _gridEditEntity.Name = "gridEditEntity";
            _gridEditEntity.ReadOnly = false;
            _gridEditEntity.ShowRadioButtonFilters = true;
            _gridEditEntity.Size = new Size(800, 415);
            _gridEditEntity.TabIndex = 5;
            // 
            // btUnlock
            // 
            btUnlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btUnlock.Enabled = false;
            btUnlock.Location = new Point(720, 4);
            btUnlock.Name = "btUnlock";
            btUnlock.Size = new Size(75, 24);
            btUnlock.TabIndex = 0;
            btUnlock.Text = "Unlock";
            btUnlock.Click += btUnlock_ClickAsync;
            // 
            // topPanel
            // 
            topPanel.AutoSize = true;
            topPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(btUnlock);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 4);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(800, 31);
            topPanel.TabIndex = 4;
            // 
            // gridPanel
            // 
            gridPanel.BorderStyle = BorderStyles.NoBorder;
            gridPanel.Controls.Add(_gridEditEntity);
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new Point(0, 35);
            gridPanel.Name = "gridPanel";
            gridPanel.Size = new Size(800, 415);
            gridPanel.TabIndex = 6;
            // 
            // LockedRequisitionsForm
            // 
            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(gridPanel);
            Controls.Add(topPanel);
            IconOptions.Icon = (Icon)resources.GetObject("$this.Icon");
            IconOptions.ShowIcon = false;
            Name = "LockedRequisitionsForm";
            Text = "Locked Requisitions";
            Controls.SetChildIndex(HeaderPanel, 0);
            Controls.SetChildIndex(topPanel, 0);
            Controls.SetChildIndex(gridPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)topPanel).EndInit();
            topPanel.ResumeLayout(false);
            ((ISupportInitialize)gridPanel).EndInit();
            gridPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
