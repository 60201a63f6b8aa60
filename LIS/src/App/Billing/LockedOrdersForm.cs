/*
 * Shows the orders that currently hold a lock in a DevExpress grid grouped by order code, and lets
 * the user release those locks. The constructor creates the lock service, builds the grid columns
 * and binds the first list synchronously. Later reloads, from the grid's Reload event or after an
 * unlock, fetch the list on a worker thread and rebind it on the UI thread through
 * InvokeOnUiThread3. A splash form blocks the parent form during each background step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.System;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.History;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    [AreaAttribute(typeof(ResourceEntry11))]
    internal class LockedOrdersForm : ScannerForm
    {
        #region Components

        private IContainer components;
        private ExpressGridEditEntity _expressGridEditEntityGrid;
        private SimpleButton _btnUnlock;
        private PanelControl topPanel;
        private PanelControl gridPanel;

        #region Private Members

        /// <summary>
        /// Stays null when the form is constructed in design mode. The form owns it and disposes it
        /// in Dispose.
        /// </summary>
        private readonly ILockService _lockService; 
        /// <summary>
        /// Assigned once by InitializeGridEditEntity; LoadLockedOrders and UnlockButtonClick both
        /// read and rebind rows through it.
        /// </summary>
        private IGridPresenter<LockedOrderDTO> BillingOrderSource;

        #endregion

        #endregion

        #region Constructors

        public LockedOrdersForm()
        {
            InitializeComponent();

            // In the designer the service is not created and the grid is not built, so no service
            // call runs at design time.
            if (DesignMode)
                return;

            _lockService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LockService>();

            // Must follow the service creation, because it queries the locked orders straight
            // away.
            InitializeGridEditEntity();
        }

        #endregion

        #region Methods

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // The null check covers the design-mode path, where no service was created.
                _lockService?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Display text for the Entry column; for example OrderCode "A100", PatientLastName "L" and
        /// PatientFirstName "F" give " # A100 - L, F". Null parts concatenate as empty strings.
        /// </summary>
        private string MapWorkOrderNumber(LockedOrderDTO lockDto)
        {
            return " # " + lockDto.OrderCode + " - " + lockDto.PatientLastName + ", " + lockDto.PatientFirstName;
        }

        private void InitializeGridEditEntity()
        {
            // This first load runs on the UI thread inside the constructor, unlike later reloads.
            var locked = _lockService.GetLockedOrders().ToList();

            BillingOrderSource = _expressGridEditEntityGrid.CreateGridBuilder<LockedOrderDTO>(grid => grid.SetShowGroupPanel(true).SetAutoFilter(false).SetDataSourceWithType(GridDataSourceType.List, locked).ConfigureGrid(
                ccp =>
                {
                    // Entry is sorted descending and shown through MapWorkOrderNumber. The id and
                    // client-code columns are hidden. Captions come from the property names.
                    // Birthdate uses ?. so a missing date shows blank, and LockTime is converted
                    // to local time and hidden even from column customization.
                    ccp.AddTextColumn(i => i.Entry, e => e.WithSortOrder(ColumnSortOrder.Descending), null, null, MapWorkOrderNumber, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.Id, e => e.WithCaption(nameof(LockedOrderDTO.Id)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.UserId, e => e.WithCaption(nameof(LockedOrderDTO.UserId)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.Username, e => e.WithCaption(nameof(LockedOrderDTO.Username)).WithVisible(true), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.OrderId, e => e.WithCaption(nameof(LockedOrderDTO.OrderId)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.OrderCode, e => e.WithCaption(nameof(LockedOrderDTO.OrderCode)), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.ClientCode, e => e.WithCaption(nameof(LockedOrderDTO.ClientCode)).WithVisible(false), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.ClientName, e => e.WithCaption(nameof(LockedOrderDTO.ClientName)), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.PatientLastName, e => e.WithCaption(nameof(LockedOrderDTO.PatientLastName)), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.PatientFirstName, e => e.WithCaption(nameof(LockedOrderDTO.PatientFirstName)), null, null, null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.PatientBirthdate, e => e.WithCaption(nameof(LockedOrderDTO.PatientBirthdate)), null, index => index?.ToString("yyyy-MM-dd"), null, null, false, Priority2.None, null, false)
                       .AddTextColumn(i => i.LockTime, e => e.WithCaption(nameof(LockedOrderDTO.LockTime)).WithVisible(false).HideFromCustomization(), null, index => index.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"), null, null, false, Priority2.None, null, false);
                }));

            // The lookup is by column name; if no OrderCode column exists, the null check skips
            // grouping rather than throwing.
            var groupedBy = BillingOrderSource.GetGridView().Columns.FirstOrDefault(i => i.Name == nameof(LockedOrderDTO.OrderCode));

            groupedBy?.Group();

            _expressGridEditEntityGrid.RowSelected += RowSelectedHandler;
            // An async lambda is used because the event signature returns void, so the handler
            // does not wait for the reload to finish.
            _expressGridEditEntityGrid.Reload += async (_, __) => await ReloadAsync();
            // Overrides the true value set in InitializeComponent.
            _expressGridEditEntityGrid.ShowRadioButtonFilters = false;
        }

        private void LoadLockedOrders()
        {
            // Runs on a worker thread when called through Task.Run, so the grid update below must
            // be marshalled back to the UI thread.
            var locked = _lockService.GetLockedOrders().ToList();

            InvokeOnUiThread3(() =>
                {
                    BillingOrderSource.BindRows(locked);
                    BillingOrderSource.SetReadOnly(false);
                    BillingOrderSource.RefreshView();
                });
        }

        private void RowSelectedHandler(object sender, RowselectedEventArgs e)
        {
            // A selection with zero rows disables Unlock again.
            _btnUnlock.Enabled = e.RowCount > 0;
        }

        private async void UnlockButtonClick(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), "Unlocking orders...", false, false, ParentFormState.Locked);

            // Select is deferred, so the OrderId projection runs only when UnlockOrders enumerates
            // it, on the worker thread.
            var lockedOrderIds = BillingOrderSource.GetRows().Select(i => i.OrderId);

            try
            {
                // Awaiting the unlock before reloading makes the reloaded list reflect the
                // released locks.
                await Task.Run(() => _lockService.UnlockOrders(lockedOrderIds));
                await Task.Run(() => LoadLockedOrders());
            }
            finally
            {
                // The finally block closes the splash even when the unlock or the reload throws.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Same splash-and-load pattern as the unlock path, without a status message.
        /// </summary>
        private async Task ReloadAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            try
            {
                await Task.Run(() => LoadLockedOrders());
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Layout: topPanel with the Unlock button docks to the top, and gridPanel fills the rest
        /// of the form. The Unlock button starts disabled until the grid reports a selected row.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(LockedOrdersForm));
            _expressGridEditEntityGrid = new ExpressGridEditEntity();
            _btnUnlock = new SimpleButton();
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

            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(800, 4);

            _expressGridEditEntityGrid.CurrentReportType = default(ReportTypeEnum);
            _expressGridEditEntityGrid.DataSource = null;
            _expressGridEditEntityGrid.Dock = DockStyle.Fill;
            _expressGridEditEntityGrid.Location = new Point(0, 0);
            _expressGridEditEntityGrid.Name = "_expressGridEditEntityGrid";
            _expressGridEditEntityGrid.ReadOnly = false;
            _expressGridEditEntityGrid.ShowRadioButtonFilters = true;
            _expressGridEditEntityGrid.Size = new Size(800, 415);
            _expressGridEditEntityGrid.TabIndex = 5;

            _btnUnlock.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _btnUnlock.Enabled = false;
            _btnUnlock.Location = new Point(720, 4);
            _btnUnlock.Name = "_btnUnlock";
            _btnUnlock.Size = new Size(75, 24);
            _btnUnlock.TabIndex = 0;
            _btnUnlock.Text = "Unlock";
            _btnUnlock.Click += UnlockButtonClick;

            topPanel.AutoSize = true;
            topPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            topPanel.BorderStyle = BorderStyles.NoBorder;
            topPanel.Controls.Add(_btnUnlock);
            topPanel.Dock = DockStyle.Top;
            topPanel.Location = new Point(0, 4);
            topPanel.Name = "topPanel";
            topPanel.Size = new Size(800, 31);
            topPanel.TabIndex = 4;

            gridPanel.BorderStyle = BorderStyles.NoBorder;
            gridPanel.Controls.Add(_expressGridEditEntityGrid);
            gridPanel.Dock = DockStyle.Fill;
            gridPanel.Location = new Point(0, 35);
            gridPanel.Name = "gridPanel";
            gridPanel.Size = new Size(800, 415);
            gridPanel.TabIndex = 6;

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
            Name = "LockedOrdersForm";
            Text = "Locked Orders";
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

        #endregion

        #endregion


    }
}
