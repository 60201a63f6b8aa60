/*
 * Shows the Windows services known to the server in a grid and lets the user start, stop or
 * restart them by queuing background jobs. A five-second timer calls PollServices, which reloads
 * the service list through WindowsServiceService and merges it into the in-memory
 * WindowsServiceDtoList bound to the grid. PollServices then queues an update job. The button
 * handlers mark each row as pending and queue one job per row. Closing the form cancels the shared
 * token source, which stops the timer on its next tick.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.System;
using MIVITIX.Core.DataTransferObjects.System;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Messaging.Enums;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Core.GridEntity2.Enum;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.System;

namespace App.Billing
{
    internal class WindowsServiceMonitorForm : ScannerForm
    {
        /// <summary>
        /// Poll period in milliseconds, so the grid is reloaded every five seconds.
        /// </summary>
        private const int TimerInterval = 5000;
        private readonly CancellationTokenSource m_cancellationToken;
        private readonly HangfireScheduleClient m_hangfireScheduleClient;
        /// <summary>
        /// Bound to the grid once in InitializeGrid, and the grid keeps that reference, so
        /// LoadServices edits this list in place rather than replacing it.
        /// </summary>
        private readonly List<WindowsServiceDTO> WindowsServiceDtoList;
        private EntityGrid<WindowsService, WindowsServiceDTO> m_windowServiceGrid;
        private IContainer components;
        private PanelControl pnlMain;
        private PanelControl pnlGrid;
        private BillingSummaryPanel m_windowService;
        private PanelControl pnlButtons;
        private SimpleButton btnStart;
        private SimpleButton btnStop;
        private SimpleButton btnRestart;
        private System.Windows.Forms.Timer my_timer;

        /// <summary>constructor </summary>
        public WindowsServiceMonitorForm()
        {
            InitializeComponent();

            m_hangfireScheduleClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
            // Without the scheduling client no job can be queued, so the buttons are disabled and
            // the rest of setup is skipped. The grid, list, token source and timer stay unset,
            // which is why the closing handler uses a null-conditional call.
            if (m_hangfireScheduleClient == null)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UnavailableSchedulingService, ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                btnStart.Enabled = btnStop.Enabled = btnRestart.Enabled = false;
                return;
            }

            WindowsServiceDtoList = new List<WindowsServiceDTO>();
            InitializeGrid();

            m_cancellationToken = new CancellationTokenSource();

            // The first tick is called directly after starting the timer, so the grid fills at
            // once instead of after five seconds.
            my_timer.Interval = TimerInterval;
            my_timer.Start();
            Timer_Tick(my_timer, EventArgs.Empty);
        }

        private void SetGridButtonsState()
        {
            m_windowServiceGrid.RefreshView2();
        }

        private void InitializeGrid()
        {
            // Re-enables the row indicator that InitializeComponent turned off. The panel's own
            // refresh is turned off because the timer drives every reload.
            m_windowService.ShowRowIndicator = true;
            m_windowService.AutoRefresh = false;
            // Button states are recomputed whenever the panel raises PrintRequested.
            m_windowService.PrintRequested += OnGridSelectionChanged;
            m_windowServiceGrid = m_windowService.CreateDataSource<WindowsService, WindowsServiceDTO>(ConfigureGrid);
            m_windowServiceGrid.BindRows(WindowsServiceDtoList);
        }

        private void ConfigureGrid(EntityGrid<WindowsService, WindowsServiceDTO> grid)
        {
            // The grid starts bound to an empty query through WindowsServiceService.Projection,
            // and rows are grouped by Description. LastModifiedDate is configured but hidden, and
            // each build of the grid calls SetGridButtonsState.
            grid.WithMultiSelect(true)
                .SetGroupBy(p => p.Description)
                .BindRows(Enumerable.Empty<WindowsService>().AsQueryable(), WindowsServiceService.Projection, GridDataSourceType.List)
                .ConfigureColumn(p => p.DisplayName,
                    c => c.WithCaption(ResourceStrings.GetString2(160931)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(p => p.Description,
                    c => c.WithCaption(ResourceStrings.GetString2(105570)),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(p => p.Status,
                    c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(),
                    null, null, null, false, Priority2.None, null, false)
                .ConfigureColumn(p => p.LastModifiedDate,
                    c => c.WithCaption(ResourceStrings.GetString2(393914))
                        .WithVisible(false)
                        .WithDisplayFormat(ResourceStrings.GetString2(392919)),
                    null, null, null, false, Priority2.None, null, false)
                .WithBuildAction(SetGridButtonsState);
        }

        private async Task LoadServices()
        {
            // Merges the server list into the bound list by ServiceName. For example, with local A
            // and B and remote B and C, A is removed, C is added, and B is compared for changes.
            var serviceIds = new List<WindowsServiceDTO>();
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<WindowsServiceService>())
            {
                // The blocking query runs off the UI thread. Its disposal waits until the list has
                // been materialised.
                serviceIds = await Task.Run(() => service.GetAll().ToList(), m_cancellationToken.Token);
            }

            // All three name sets are taken before the list is changed, so the rows added here are
            // not compared again below.
            var toDelete = WindowsServiceDtoList.Select(p => p.ServiceName).Except(serviceIds.Select(p => p.ServiceName)).ToList();
            var toAdd = serviceIds.Select(p => p.ServiceName).Except(WindowsServiceDtoList.Select(p => p.ServiceName)).ToList();
            var toUpdate = WindowsServiceDtoList.Select(p => p.ServiceName).Intersect(serviceIds.Select(p => p.ServiceName)).ToList();

            WindowsServiceDtoList.AddRange(serviceIds.Where(p => toAdd.Contains(p.ServiceName)));
            WindowsServiceDtoList.RemoveAll(p => toDelete.Contains(p.ServiceName));

            foreach (var serviceName in toUpdate)
            {
                // Single requires each service name to appear only once in both lists. A duplicate
                // name throws here.
                var local = WindowsServiceDtoList.Single(p => p.ServiceName.Equals(serviceName));
                var remote = serviceIds.Single(p => p.ServiceName.Equals(serviceName));
                // Fields are copied only when the server's modification date differs. A status
                // change with an unchanged date is not shown.
                if (local.LastModifiedDate != remote.LastModifiedDate)
                {
                    local.LastModifiedDate = remote.LastModifiedDate;
                    local.Description = remote.Description;
                    local.DisplayName = remote.DisplayName;
                    local.Status = remote.Status;
                }
            }

            m_windowServiceGrid.RefreshView2();
        }

        private async Task PollServices()
        {
            await LoadServices();
            var job = new WindowsServiceJob();
            // Each poll also queues an Update job with an empty service name, so the server's list
            // is renewed for the next tick. The view reads what is stored now, so a change shows
            // up one tick later at the earliest.
            m_hangfireScheduleClient.Enqueue(() => job.Execute(string.Empty, WindowsServiceAction.Update));
        }

        private async void StopSelectedServices(object sender, EventArgs e)
        {
            // Every row from GetRows is acted on. The status is set to pending right away, so the
            // grid shows progress before the job runs.
            var services = m_windowServiceGrid.GetRows().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await Task.Run(() =>
            {
                foreach (var serviceDto in services)
                {
                    serviceDto.Status = ServiceControllerStatus.StopPending;
                    var job = new WindowsServiceJob();
                    m_hangfireScheduleClient.Enqueue(() => job.Execute(serviceDto.ServiceName, WindowsServiceAction.Stop));
                }
            });
            // The splash locks the parent form during queuing. Reset2 runs after the refresh so
            // the grid drops its current state once the new statuses are drawn.
            SplashHelper.CloseSplash(true);
            m_windowServiceGrid.RefreshView2();
            m_windowServiceGrid.Reset2();
        }

        private async void StartSelectedServices(object sender, EventArgs e)
        {
            var services = m_windowServiceGrid.GetRows().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await Task.Run(() =>
            {
                foreach (var serviceDto in services)
                {
                    serviceDto.Status = ServiceControllerStatus.StartPending;
                    var job = new WindowsServiceJob();
                    m_hangfireScheduleClient.Enqueue(() => job.Execute(serviceDto.ServiceName, WindowsServiceAction.Start));
                }
            });
            SplashHelper.CloseSplash(true);
            m_windowServiceGrid.RefreshView2();
            m_windowServiceGrid.Reset2();
        }

        private async void RestartSelectedServices(object sender, EventArgs e)
        {
            var services = m_windowServiceGrid.GetRows().ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await Task.Run(() =>
            {
                foreach (var serviceDto in services)
                {
                    // Restart marks rows StopPending, the same as Stop. Later polls replace this
                    // status with the server's value once its modification date changes.
                    serviceDto.Status = ServiceControllerStatus.StopPending;
                    var job = new WindowsServiceJob();
                    m_hangfireScheduleClient.Enqueue(() => job.Execute(serviceDto.ServiceName, WindowsServiceAction.Restart));
                }
            });
            SplashHelper.CloseSplash(true);
            m_windowServiceGrid.RefreshView2();
            m_windowServiceGrid.Reset2();
        }

        private void OnGridSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            // Start needs every row stopped, and Stop and Restart need every row running. A mixed
            // set such as one Running and one Stopped row disables all three buttons. hasRows is
            // checked because All returns true on an empty list.
            var rows = m_windowServiceGrid.GetRows().ToList();
            bool hasRows = rows.Any();
            bool allRunning = rows.All(p => p.Status == ServiceControllerStatus.Running);
            bool allStopped = rows.All(p => p.Status == ServiceControllerStatus.Stopped);
            btnStart.Enabled = hasRows & allStopped;
            btnRestart.Enabled = btnStop.Enabled = hasRows & allRunning;
        }

        /// <summary>
        ///     Update the grid data
        /// </summary>
        private async void Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped only on the first tick after cancellation, not in the closing
            // handler itself.
            if (m_cancellationToken.IsCancellationRequested)
            {
                my_timer.Stop();
                return;
            }

            // Timer_Tick is async void; a poll cancelled because the form is closing ends here,
            // other exceptions go to the application's handler.
            try
            {
                await PollServices();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private void WindowsServices_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Null when the constructor returned early for a missing scheduling client.
            m_cancellationToken?.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer was created with components as its container, so disposing components also
            // disposes the timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a fixed-size form, because its minimum and maximum sizes are equal. The grid
        /// fills the left area, and a 77-pixel button column is docked right with Start, Restart
        /// and Stop stacked from top to bottom.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(WindowsServiceMonitorForm));
            pnlMain = new PanelControl();
            pnlGrid = new PanelControl();
            m_windowService = new BillingSummaryPanel();
            pnlButtons = new PanelControl();
            btnStop = new SimpleButton();
            btnRestart = new SimpleButton();
            btnStart = new SimpleButton();
            my_timer = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize)RequiredErrorProvider).BeginInit();
            ((ISupportInitialize)RecommendedErrorProvider).BeginInit();
            ((ISupportInitialize)HeaderPanel).BeginInit();
            ((ISupportInitialize)pnlMain).BeginInit();
            pnlMain.SuspendLayout();
            ((ISupportInitialize)pnlGrid).BeginInit();
            pnlGrid.SuspendLayout();
            ((ISupportInitialize)pnlButtons).BeginInit();
            pnlButtons.SuspendLayout();
            SuspendLayout();

            HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            HeaderPanel.Appearance.Options.UseBackColor = true;
            HeaderPanel.Size = new Size(836, 4);

            pnlMain.BorderStyle = BorderStyles.NoBorder;
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlButtons);
            pnlMain.Dock = DockStyle.Fill;
            pnlMain.Location = new Point(0, 0);
            pnlMain.Name = ResourceStrings.GetString2(14564);
            pnlMain.Size = new Size(836, 389);
            pnlMain.TabIndex = 2;

            pnlGrid.BorderStyle = BorderStyles.NoBorder;
            pnlGrid.Controls.Add(m_windowService);
            pnlGrid.Dock = DockStyle.Fill;
            pnlGrid.Location = new Point(0, 0);
            pnlGrid.Name = ResourceStrings.GetString2(166330);
            pnlGrid.Size = new Size(759, 389);
            pnlGrid.TabIndex = 3;

            m_windowService.BeforeColumnHeaderMouseClick = null;
            m_windowService.BeforeResetOrderMouseClick = null;
            m_windowService.PrimaryTextBox = null;
            m_windowService.SecondaryTextBox = null;
            m_windowService.DefaultSortingDirection = SortingDirection.Ascending;
            m_windowService.Dock = DockStyle.Fill;
            m_windowService.ContentEnabled = true;
            m_windowService.SelectedRowId = null;
            m_windowService.StatusFilter = EntityStatus.Active;
            m_windowService.GridStatus = null;
            m_windowService.AllowSelection = false;
            m_windowService.IsActive = false;
            m_windowService.Location = new Point(0, 0);
            m_windowService.MultiSelect = false;
            m_windowService.Name = ResourceStrings.GetString2(8803);
            m_windowService.OtherReportParams = null;
            m_windowService.Padding = new Padding(0, 0, 8, 0);
            m_windowService.ReportFormat = default(ReportFormat);
            m_windowService.ReportType = default(ReportTypeEnum);
            m_windowService.ActiveFilter = SortOrder2.None;
            m_windowService.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_windowService.ShowRowIndicator = false;
            m_windowService.Size = new Size(759, 389);
            m_windowService.TabIndex = 1;
            m_windowService.DetailItemVisible = true;

            pnlButtons.BorderStyle = BorderStyles.NoBorder;
            pnlButtons.Controls.Add(btnStop);
            pnlButtons.Controls.Add(btnRestart);
            pnlButtons.Controls.Add(btnStart);
            pnlButtons.Dock = DockStyle.Right;
            pnlButtons.Location = new Point(759, 0);
            pnlButtons.Name = ResourceStrings.GetString2(166349);
            pnlButtons.Size = new Size(77, 389);
            pnlButtons.TabIndex = 4;

            btnStop.Location = new Point(2, 68);
            btnStop.Name = ResourceStrings.GetString2(166483);
            btnStop.Size = new Size(75, 23);
            btnStop.TabIndex = 2;
            btnStop.Text = ResourceStrings.GetString2(166504);
            btnStop.Click += StopSelectedServices;

            btnRestart.Location = new Point(2, 39);
            btnRestart.Name = ResourceStrings.GetString2(166519);
            btnRestart.Size = new Size(75, 23);
            btnRestart.TabIndex = 1;
            btnRestart.Text = ResourceStrings.GetString2(104237);
            btnRestart.Click += RestartSelectedServices;

            btnStart.Location = new Point(2, 10);
            btnStart.Name = ResourceStrings.GetString2(166534);
            btnStart.Size = new Size(75, 23);
            btnStart.TabIndex = 0;
            btnStart.Text = ResourceStrings.GetString2(166551);
            btnStart.Click += StartSelectedServices;

            my_timer.Interval = TimerInterval;
            my_timer.Tick += Timer_Tick;

            Appearance.BackColor = Color.White;
            Appearance.ForeColor = Color.Black;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Appearance.Options.UseTextOptions = true;
            Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(836, 389);
            Controls.Add(pnlMain);
            IconOptions.Icon = (Icon)resources.GetObject(ResourceStrings.GetString2(166562));
            IconOptions.ShowIcon = false;
            MaximumSize = new Size(870, 451);
            MinimumSize = new Size(870, 451);
            Name = ResourceStrings.GetString2(166647);
            Text = ResourceStrings.GetString2(130934);
            FormClosing += WindowsServices_FormClosing;
            Controls.SetChildIndex(pnlMain, 0);
            Controls.SetChildIndex(HeaderPanel, 0);
            ((ISupportInitialize)RequiredErrorProvider).EndInit();
            ((ISupportInitialize)RecommendedErrorProvider).EndInit();
            ((ISupportInitialize)HeaderPanel).EndInit();
            ((ISupportInitialize)pnlMain).EndInit();
            pnlMain.ResumeLayout(false);
            ((ISupportInitialize)pnlGrid).EndInit();
            pnlGrid.ResumeLayout(false);
            ((ISupportInitialize)pnlButtons).EndInit();
            pnlButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
