/*
 * A grid screen lists transmission records from a view, optionally narrowed by a filter expression
 * passed to the constructor, and lets the user act on the selected rows. LoadGridData builds the
 * query and wires the grid editor: the two date-range selectors become range filters and a radio
 * group applies a status filter to the Status column. Send and forward mark each transmission for
 * sending, queue one background job per returned id and set the status to Pending or Error
 * depending on whether queuing worked. The remaining buttons open the transmission's report from a
 * temporary file, cancel failed transmissions, or open the destination editor. Slow work runs on
 * Task.Run behind a splash screen that locks the form, and results come back to the UI thread for
 * messages and grid refresh.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using DevExpress.Data.Async.Helpers;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraSplashScreen;
    using LIS.Express.Core.GridEntity2.Enum;
    using LIS.Utils.DateTimes;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Transmissions;
    using MIVITIX.Core.DataTransferObjects.Transmissions;
    using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.Domain.Data.Views;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Transmissions;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;
    using MIVITIX.LIS.Scheduling.Hangfire;
    using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Transmission history screen
    /// </summary>
    [Area(typeof(ResourceEntry15))]
    internal class TransmissionLogForm2 : GridForm
    {
        /// <summary>
        /// Date and Time format
        /// </summary>
        protected const string DateTimeFormat = "MM/dd/yyyy hh:mm tt";

        /// <summary>
        /// Date format
        /// </summary>
        protected const string DateFormat = "MM/dd/yyyy";

        /// <summary>
        /// Provider services
        /// </summary>
        protected readonly IProviderService ProviderService;

        /// <summary>
        /// Additional filter
        /// </summary>
        protected readonly Expression<Func<vwTransmissions, bool>> ClientFilter;

        /// <summary>
        /// Transmission service
        /// </summary>
        protected TransmissionServices Services;

        /// <summary>
        /// Designer container; Dispose releases it together with Services.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private OpenFileDialog openFileDialog;

        /// <summary>
        /// Client lookup configured in InitializeSearchBox; its selected ids feed
        /// GetClientFilterExpression, and ResetFilters reloads its selection.
        /// </summary>
        protected LookupPanel SearchBox;

        private SimpleButton sendButton;

        private SimpleButton forwardButton;

        private SimpleButton resendButton;

        private SimpleButton cancelButton;

        /// <summary>
        /// Creation date range; ConfigureGrid binds its start and end editors to CreationDate as a
        /// range filter.
        /// </summary>
        protected DateRangeSelector CreationDateRange;

        /// <summary>
        /// Last send attempt date range; ConfigureGrid binds its start and end editors to
        /// LastSendAttemptDate as a range filter.
        /// </summary>
        protected DateRangeSelector LastSendDateRange;

        /// <summary>
        /// Six-item status radio group; OnStatusFilterChanged maps indexes 0 to 4 to one status
        /// each, and index 5 means no status filter.
        /// </summary>
        protected RadioGroup StatusFilter;

        protected readonly List<string> ColumnNames = new List<string>()
        {
            ResourceStrings.GetString2(167854),
            ResourceStrings.GetString2(167865),
            ResourceStrings.GetString2(167878)
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmissionLogForm2" /> class.
        /// </summary>
        public TransmissionLogForm2()
        {
            this.InitializeComponent();

            // Limits the command bar to export permission.
            this.commandBar.Permissions = CommentPermissions.Export;

            // The command bar's reset action clears the client selection and both date ranges, but
            // leaves the status radio group as it is.
            this.commandBar.ResetClicked += new CloseHandler(this.ResetFilters);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TransmissionLogForm2" /> class.
        /// </summary>
        public TransmissionLogForm2(Expression<Func<vwTransmissions, bool>> filter = null)
        {
            this.InitializeComponent();

            this.commandBar.Permissions = CommentPermissions.Export;

            this.commandBar.ResetClicked += new CloseHandler(this.ResetFilters);

            // Captions are set here in code, after InitializeComponent has created both selectors.
            this.CreationDateRange.Caption = ResourceStrings.GetString2(167893);

            this.LastSendDateRange.Caption = ResourceStrings.GetString2(167922);

            // Turns off the automatic refresh that InitializeComponent switched on, so the grid
            // reloads only when LoadGridData or RefreshGrid asks it to.
            this.reportGrid.AutoRefresh = false;

            // In the designer, the form stops here, so no service lookup or data load runs at
            // design time.
            if (this.DesignMode)
            {
                return;
            }

            // LoadGridData and every button action create their services through this provider, so
            // it must be set before InitializeData runs.
            this.ProviderService = GlobalConfiguration.Current.Services.Get<IProviderService>();

            // Stored before InitializeData because LoadGridData reads it when it builds the query;
            // a null filter means every row of the view.
            this.ClientFilter = filter;

            // Loads the grid first and then sets up the client lookup.
            this.InitializeData();
        }

        /// <summary>
        /// Initialise
        /// </summary>
        protected void InitializeData()
        {
            this.LoadGridData();

            this.InitializeSearchBox();
        }

        /// <summary>
        /// Loads the grid data
        /// </summary>
        protected virtual void LoadGridData()
        {
            // The Services instance created here is kept for the form's lifetime:
            // ConfigureGridColumns and GetClientFilterExpression use it, and Dispose releases it.
            this.Services =
                this.ProviderService.Create<TransmissionServices>();

            // The filter is appended to the view query, so for example a filter matching one
            // client's rows limits every load, sort and status filter to those rows.
            IQueryable<vwTransmissions> query =
                this.ClientFilter == null
                    ? this.Services.GetViewTransmissionAll()
                    : this.Services.GetViewTransmissionAll().Where(this.ClientFilter);

            // Registers the status enum with the grid's enum handling before the Status column is
            // configured and filtered.
            EnumProcessingHelper.RegisterEnum(typeof(TransmissionStatus));

            // The identity projection leaves the query unchanged; ConfigureGrid receives the
            // editor and the prepared query, and ConfigureGridColumns binds the query once the
            // editor reports that the query is built.
            this.LoadGrid<vwTransmissions, TransmissionlogDTO>(
                q => q,
                editor => this.ConfigureGrid(editor, query),
                null,
                false,
                true);

            // Loads the rows now, because automatic refresh was turned off in the constructor.
            this.Content.Reload();

            this.reportGrid.SuppressEvents = true;

            // Each time the grid raises this event, OnGridRefreshRequested recomputes which
            // buttons are enabled.
            this.reportGrid.PrintRequested += new BillingSummaryPanel.GridEventHandler(this.OnGridRefreshRequested);

            // Index 5 is the last radio item and means no status filter; if this changes the
            // index, SelectedIndexChanged runs OnStatusFilterChanged, which clears the Status
            // column filter.
            this.StatusFilter.SelectedIndex = 5;

            // Nothing is selected right after loading, so this disables all four action buttons.
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Raises the status filter change
        /// </summary>
        protected void RaiseFilterChanged()
        {
            // Applies the radio group's current choice to the grid again; ConfigureGrid calls this
            // when the editor closes.
            this.OnStatusFilterChanged(this.reportGrid, new EventArgs());
        }

        /// <summary>
        /// Gets the transmission query
        /// </summary>
        /// <returns>The query</returns>
        protected virtual IQueryable<vwTransmissions> GetTransmissionQuery()
        {
            // Creates a new services instance, replaces Services with it and builds the same
            // optional filtered query as LoadGridData.
            this.Services = this.ProviderService.Create<TransmissionServices>();
            if (this.ClientFilter == null)
            {
                return this.Services.GetViewTransmissionAll();
            }

            return this.Services.GetViewTransmissionAll().Where(this.ClientFilter);
        }

        /// <summary>
        /// Initializes the client search box
        /// </summary>
        protected void InitializeSearchBox()
        {
            // The relation starts with an empty id list, so no clients are preselected in the
            // lookup.
            ClientRelation relation = new ClientRelation();
            relation.ListIds = new List<int>();

            // Both sort steps take their column setup from ConfigureClientColumns and sort
            // descending; the lookup list itself shows only the Code and Name columns.
            this.SearchBox
                .SetSource<ClientSummary, ClientEditForm>(
                    relation,
                    ResourceStrings.GetString2(17756),
                    query => query
                        .SortBy(ConfigureClientColumns, ColumnSortOrder.Descending)
                        .ThenSortBy(ConfigureClientColumns, ColumnSortOrder.Descending))
                .Configure<ClientSummary>(
                    configurator => configurator
                        .AddColumn<string>(c => c.Code, null, null, null, null)
                        .AddColumn<string>(c => c.Name, null, null, null, null));

            // Rebuilds the lookup layout before the display flags below change.
            this.SearchBox.RefreshLayout();
            // Up to 1000 clients can be selected at once.
            this.SearchBox.MaxSelectionCount = 1000;
            // Hides the check panel and the required mark that InitializeComponent turned on,
            // because a client selection is optional on this screen.
            this.SearchBox.ShowCheckPanel = false;
            this.SearchBox.ShowRequiredMark = false;
        }

        /// <summary>
        /// Grid selection changed handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Args</param>
        protected void OnGridRefreshRequested(object sender, SelectedRowsEventArgs e)
        {
            // Selection changes can switch the enabled state of every action button, so the state
            // is recomputed on each event.
            this.UpdateButtonStates();
        }

        /// <summary>
        /// Status filter changed handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Args</param>
        protected void OnStatusFilterChanged(object sender, EventArgs e)
        {
            // Reads the grid column path from the DTO's Status property, so the filter targets
            // whatever column is bound to that property.
            GridView view = this.reportGrid.MainGridView;
            string statusField = ExpressionHelper.GetExpressionPath<TransmissionDTO, TransmissionStatus>(t => t.Status);
            GridColumn statusColumn = view.Columns[statusField];

            // Index 5, the last radio item, removes the status filter, so every row shows again.
            if (this.StatusFilter.SelectedIndex == 5)
            {
                statusColumn.ClearFilter();
                return;
            }

            // New is only the starting value; the switch covers indexes 0 to 4, and index 5
            // already returned, so each reachable index sets its own status.
            TransmissionStatus status = TransmissionStatus.New;
            switch (this.StatusFilter.SelectedIndex)
            {
                case 0:
                    status = TransmissionStatus.Canceled;
                    break;
                case 1:
                    status = TransmissionStatus.Sent;
                    break;
                case 2:
                    status = TransmissionStatus.Pending;
                    break;
                case 3:
                    status = TransmissionStatus.New;
                    break;
                case 4:
                    status = TransmissionStatus.Error;
                    break;
            }

            // The filter text is built from a resource format string, the column path, the enum's
            // full type name and the chosen status value; the Status column disables its header
            // filter in ConfigureGridColumns, so its filter is set here in code.
            string filterText = string.Format(ResourceStrings.GetString2(146263), statusField, typeof(TransmissionStatus).FullName, status);
            statusColumn.FilterInfo = new ColumnFilterInfo(filterText);
        }

        /// <summary>
        /// Send button click event handle
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected async void OnSendButtonClick(object sender, EventArgs e)
        {
            // The values from SelectedRowHandles are passed to ResendTransmissions as transmission
            // ids; with nothing selected, the method returns before the splash screen opens.
            List<int> selectedIds = this.reportGrid.SelectedRowHandles.ToList();
            if (!selectedIds.Any())
            {
                return;
            }

            // Locks the parent form while the background work runs, so the selection cannot
            // change.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394568), false, false, ParentFormState.Locked);

            // The work runs on a thread-pool thread; the await resumes on the UI thread, so
            // closing the splash screen and showing messages happen there.
            bool succeeded = await Task.Run(() => this.ResendTransmissions(selectedIds));

            SplashHelper.CloseSplash(true);

            // The result is false only when ResendTransmissions caught an exception; failed
            // queuing of single ids sets those rows to Error but still counts as success.
            if (succeeded)
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                // Refreshes only on success, so the new Pending or Error statuses appear.
                this.RefreshGrid();
            }
            else
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ReportSendingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }
        }

        /// <summary>
        /// Forward button click event handle
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected async void OnForwardButtonClick(object sender, EventArgs e)
        {
            // Same selection rule as send: with nothing selected, nothing happens.
            List<int> selectedIds = this.reportGrid.SelectedRowHandles.ToList();
            if (!selectedIds.Any())
            {
                return;
            }

            // The splash screen covers only the construction of the destination picker and closes
            // before the modal dialog is shown.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var destinations = new DestinationPickerDialog();

            SplashHelper.CloseSplash(true);

            // Cancelling the picker leaves everything unchanged.
            if (WinFormsHelpers.ShowDialogTracked(destinations, this) != DialogResult.OK)
            {
                return;
            }

            List<DestinationDTO> dest = destinations.SelectedDestinations.ToList();
            // Confirming without any destination also leaves everything unchanged.
            if (dest.Count <= 0)
            {
                return;
            }

            // Forwards and queues on a background thread; as with send, false means an exception
            // was caught in ForwardTransmissions.
            if (await Task.Run(() => this.ForwardTransmissions(selectedIds, dest)))
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.SuccessfulReportSent, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }
            else
            {
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ReportSendingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }

            // Refreshes after success or failure, because ForwardTransmissions may have changed
            // statuses before it failed.
            this.RefreshGrid();
        }

        /// <summary>
        /// Opens the report of the selected transmission
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected async void OnResendButtonClick(object sender, EventArgs e)
        {
            // Needs exactly one selected row, because only one report is opened at a time.
            if (this.reportGrid.SelectedRowHandles.Count() != 1)
            {
                return;
            }

            int? transmissionId = this.reportGrid.SelectedRowId;
            if (!transmissionId.HasValue)
            {
                return;
            }

            // Shows a locking splash screen while the report is fetched and written to disk.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394511), false, false, ParentFormState.Locked);

            FileStream fileStream = null;

            // The out parameter cannot be used inside the lambda directly, so the lambda writes
            // into the captured local, which is read after the await.
            ReportResult attachmentResult = await Task.Run(() =>
            {
                return this.CreateReportFile(transmissionId.Value, out fileStream);
            });

            SplashHelper.CloseSplash(true);

            // On any failure result, the user sees a message and no file is opened.
            if (attachmentResult == ReportResult.NotFound || attachmentResult == ReportResult.Failure)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UnableOpenReport, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                return;
            }

            // The path is read and the stream closed before the launch, so the form holds no
            // handle on the file when the viewer opens it or when DeleteTemporaryReport deletes
            // it.
            string reportPath = fileStream.Name;
            fileStream.Dispose();

            // Opens the file with the program the shell associates with it; when the shell hands
            // the file to an already running program, no process object is returned, and the
            // temporary file is not deleted.
            var process = Process.Start(reportPath);
            if (process == null)
            {
                return;
            }

            // Exited fires only when EnableRaisingEvents is set; the handler then deletes the file
            // once the viewer closes.
            process.EnableRaisingEvents = true;
            process.Exited += DeleteTemporaryReport;
        }

        /// <summary>
        /// Cancel button click event handle
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected async void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Reads the selected rows as DTOs so that their status can be checked.
            List<TransmissionlogDTO> transmissions = this.GetSelectedTransmissions().ToList();
            if (!transmissions.Any())
            {
                return;
            }

            try
            {
                // The splash screen is shown inside the try block, so any exception still closes
                // it in the catch.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394458), false, false, ParentFormState.Locked);

                // The using block waits for the awaited task, so the service is disposed only
                // after UpdateStatus has finished.
                using (TransmissionService transmissionService = this.ProviderService.Create<TransmissionService>())
                {
                    await Task.Run(() =>
                    {
                        // Only rows in Error are cancelled: for a selection of one Error row and
                        // one Sent row, only the Error row's id becomes Canceled.
                        transmissionService.UpdateStatus(transmissions.Where(q => q.Status == TransmissionStatus.Error).Select(q => q.Id), TransmissionStatus.Canceled);
                    });
                }

                // The grid is refreshed before the splash screen closes, so the message appears
                // over current data.
                this.RefreshGrid();
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ReportCancelingSuccess, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
            }
            catch (Exception ex)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(() => LIS.Properties.Resources.ReportCancelingError, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                // The error is logged after the message has been shown to the user.
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Deletes the temporary report file after the viewer has exited
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected static void DeleteTemporaryReport(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a path stores that path in StartInfo.FileName, so this is the
                // temporary report path; a sender that is not a Process gives null.
                string processFileName = (sender as Process)?.StartInfo.FileName;
                if (processFileName == null)
                {
                    return;
                }

                // Errors are logged and not rethrown, so a file that is still locked or already
                // gone does not escape from the event handler.
                File.Delete(processFileName);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// Opens the destinations of the selected transmissions
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Agrs</param>
        protected void OnEditDestinationsItemClick(object sender, ItemClickEventArgs e)
        {
            // Destinations are collected from the selected rows; with no selection, nothing opens.
            var transmissions = this.GetSelectedTransmissions().ToList();
            if (!transmissions.Any())
            {
                return;
            }

            // This splash screen locks the parent form rather than this form, matching the owner
            // of the dialog below.
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(167399), false, false, ParentFormState.Locked);

            // Ids repeat when several selected rows share a destination; Contains in the filter
            // matches each destination once either way.
            var destinationIds = transmissions.Select(s => s.DestinationId).ToList();

            Expression<Func<MIVITIX.Core.Domain.Data.Entities.Transmissions.Destination, bool>> filter =
                destination => destinationIds.Contains(destination.Id);
            // The destination form receives a filter that shows only the destinations of the
            // selected transmissions.
            var form = new DestinationForm(filter) { Source = CommentPermissions.Delete };

            try
            {
                // Closes the splash screen before the modal dialog opens, so the dialog is not
                // covered.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this.ParentForm);
                // The grid is reloaded only when the dialog reports that something changed.
                if (form.Updated)
                {
                    this.RefreshGrid();
                }
            }
            finally
            {
                // Disposes the dialog even if showing it or refreshing the grid throws.
                form?.Dispose();
            }
        }

        /// <summary>
        /// Resend forms to HL7
        /// </summary>
        /// <param name="selectedTransmissionIds">Selected transmisions</param>
        /// <returns>True if succsess</returns>
        protected bool ResendTransmissions(List<int> selectedTransmissionIds)
        {
            // Any exception from the service, including a failing status update, is logged and
            // turns into false.
            try
            {
                using (TransmissionService transmissionService =
                    this.ProviderService.Create<TransmissionService>())
                {
                    // Enqueues and updates only the ids returned by the service, which can differ
                    // from the selected ids.
                    List<int> idsToProccess =
                        transmissionService
                            .ResendTransmissions(selectedTransmissionIds)
                            .ToList();

                    List<int> completale = new List<int>();
                    List<int> notCompletale = new List<int>();

                    // Sorts each id by whether its job could be queued; for example, ids 10, 11
                    // and 12 with a failure on 11 give Pending for 10 and 12 and Error for 11.
                    foreach (int item in idsToProccess)
                    {
                        if (this.EnqueueInstantTransmission(item))
                        {
                            completale.Add(item);
                            continue;
                        }

                        notCompletale.Add(item);
                    }

                    // Each status update runs only for a non-empty list, so the service is not
                    // called with an empty set.
                    if (completale.Any())
                    {
                        transmissionService.UpdateStatus(completale, TransmissionStatus.Pending);
                    }

                    if (notCompletale.Any())
                    {
                        transmissionService.UpdateStatus(notCompletale, TransmissionStatus.Error);
                    }
                }
            }
            catch (Exception err)
            {
                LISLogger.WriteErrorLog(err);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forward forms to HL7
        /// </summary>
        /// <param name="selectedTransmissionIds">Selected transmisions</param>
        /// <param name="destinations">Selected destination</param>
        /// <returns>True if succsess</returns>
        protected bool ForwardTransmissions(
            IEnumerable<int> selectedTransmissionIds,
            IEnumerable<DestinationDTO> destinations)
        {
            // Same flow as ResendTransmissions, except that the service builds the ids to process
            // from the selection together with the chosen destinations.
            try
            {
                using (TransmissionService transmissionService =
                    this.ProviderService.Create<TransmissionService>())
                {
                    // Only the ids returned by the service are queued and updated.
                    List<int> idsToProccess =
                        transmissionService
                            .ForwardTransmissions(selectedTransmissionIds, destinations)
                            .ToList();

                    List<int> completale = new List<int>();
                    List<int> notCompletale = new List<int>();

                    // Ids whose job was queued become Pending; the others become Error.
                    foreach (int item in idsToProccess)
                    {
                        if (this.EnqueueInstantTransmission(item))
                        {
                            completale.Add(item);
                        }
                        else
                        {
                            notCompletale.Add(item);
                        }
                    }

                    if (completale.Any())
                    {
                        transmissionService.UpdateStatus(completale, TransmissionStatus.Pending);
                    }

                    if (notCompletale.Any())
                    {
                        transmissionService.UpdateStatus(notCompletale, TransmissionStatus.Error);
                    }
                }
            }
            catch (Exception err)
            {
                LISLogger.WriteErrorLog(err);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prepare pdf file
        /// </summary>
        /// <param name="transmissionId">Transmission id</param>
        /// <param name="fileStream">The file Stream</param>
        /// <returns>The report result</returns>
        protected ReportResult CreateReportFile(int transmissionId, out FileStream fileStream)
        {
            // Set first because an out parameter must be assigned on every return path, including
            // the early Failure return.
            fileStream = null;

            // Loads the report's file name and bytes for the transmission through the SQL provider
            // service.
            TransmissionExtension.GetReportForTransmission(transmissionId, GlobalConfiguration.Current.Services.Get<ISqlProviderService>(), out string reportName, out byte[] reportResult);

            // Missing or empty report bytes count as Failure, so no empty file is written.
            if (reportResult == null || reportResult.Length == 0)
            {
                return ReportResult.Failure;
            }

            try
            {
                // The report name becomes the file name in the user's temp folder;
                // File.WriteAllBytes replaces any existing file with that name.
                string filePath = Path.Combine(Path.GetTempPath(), reportName);
                File.WriteAllBytes(filePath, reportResult);

                // On Success the caller owns this open read stream and must dispose it;
                // FileShare.ReadWrite lets other programs open and write the file meanwhile.
                fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                return ReportResult.Success;
            }
            catch (IOException ex)
            {
                // Only IOException is turned into Failure here; any stream that was opened is
                // closed first.
                fileStream?.Dispose();
                fileStream = null;
                LISLogger.WriteErrorLog(ex);
                return ReportResult.Failure;
            }
        }

        /// <summary>
        /// Refreshes the grid
        /// </summary>
        protected void RefreshGrid()
        {
            // Asks the grid to rebuild its data, so statuses changed by the service are shown.
            this.reportGrid.RebuildGridSummary();
        }

        /// <summary>
        /// Apply button state
        /// </summary>
        protected virtual void UpdateButtonStates()
        {
            // Reads the current selection again on each call, so the button states always match
            // the grid.
            var transmissions = this.GetSelectedTransmissions().ToList();
            // All returns true for an empty list, so the Any checks below keep the buttons
            // disabled when nothing is selected.
            var allFailed = transmissions.All(q => q.Status == TransmissionStatus.Error);
            // Send and forward need at least one row that is not in Error; for example, selecting
            // one Error row and one Sent row enables both, while cancel stays disabled.
            this.sendButton.Enabled =
                this.forwardButton.Enabled =
                transmissions.Any() && !allFailed;
            // The report button needs any selection; OnResendButtonClick itself also requires
            // exactly one row.
            this.resendButton.Enabled =
                transmissions.Any();
            // Cancel is enabled only when every selected row is in Error, which matches the rows
            // that OnCancelButtonClick actually cancels.
            this.cancelButton.Enabled =
                transmissions.Any() && allFailed;
        }

        /// <summary>
        /// Resets the filters
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event Args</param>
        protected void ResetFilters(object sender, EventArgs e)
        {
            // Resets the client selection and both date ranges; the status radio group keeps its
            // choice.
            this.SearchBox.ReloadSelection();
            this.CreationDateRange.ResetDates();
            this.LastSendDateRange.ResetDates();
        }

        /// <summary>
        /// Get selected transmissions from grid
        /// </summary>
        /// <returns>List of TransmissionlogDTO</returns>
        public IEnumerable<TransmissionlogDTO> GetSelectedTransmissions()
        {
            // Works on the grid's main view, the view whose Status column OnStatusFilterChanged
            // filters.
            GridView grid = this.reportGrid.MainGridView;

            // With a FeedBack source, rows still loading come back as NotLoadedObject and are
            // skipped; loaded rows are proxies whose OriginalRow holds the DTO. The list is built
            // at once, so callers can enumerate it again without asking the grid twice.
            return grid.GetSelectedRows()
                .Select(handle => grid.GetRow(handle))
                .Where(row => !(row is NotLoadedObject))
                .Select(row => ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as TransmissionlogDTO)
                .ToList();
        }

        /// <summary>
        /// Schedules the instant transmission
        /// </summary>
        /// <param name="transmissionId">The transmission id</param>
        /// <returns>True if the job was scheduled</returns>
        protected bool EnqueueInstantTransmission(int transmissionId)
        {
            // Every failure, including a missing scheduling client, is logged and returned as
            // false rather than thrown, so the callers mark that id as Error and move on.
            try
            {
                // A null result means no scheduling client is registered; the exception thrown
                // below is caught a few lines down.
                var hangfireScheduleClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
                if (hangfireScheduleClient == null)
                {
                    throw new InvalidOperationException(LIS.Properties.Resources.UnavailableSchedulingService);
                }

                var job = new InstantTransmissionJob();
                // Hangfire stores this Execute call together with its transmissionId argument as a
                // background job; the job runs later and not here.
                hangfireScheduleClient.Enqueue(() => job.Execute(transmissionId));
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get filter of transmissions client DTO by ids.
        /// </summary>
        /// <returns>Expression for client criteria</returns>
        protected Expression<Func<vwTransmissions, bool>> GetClientFilterExpression()
        {
            // Returns null when no client is selected, meaning no client restriction.
            Expression<Func<vwTransmissions, bool>> clientExpression = null;

            if (this.SearchBox.SelectedIdsView.Any())
            {
                // Uses Services, which LoadGridData sets, so this must not be called before the
                // grid has loaded.
                clientExpression =
                    this.Services.GetClientFilter(this.SearchBox.SelectedIdsView);
            }

            return clientExpression;
        }

        /// <summary> 
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only when called from Dispose; base.Dispose runs in
            // either case.
            if (disposing)
            {
                // Releases the designer components together with the services instance kept since
                // LoadGridData.
                this.components?.Dispose();

                this.Services?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Column setup that InitializeSearchBox uses for both sort steps of the client lookup; the
        /// third column shows the active state under a resource caption.
        /// </summary>
        private static void ConfigureClientColumns(GridColumnConfigurator<ClientSummary> columns)
        {
            columns
                .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                .AddEditableColumn<string>(c => c.ActiveDisplay, column => column.WithCaption(ResourceStrings.GetString2(13842)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
        }

        /// <summary>
        /// Adds the date-range filters and the grid callbacks to the editor that LoadGrid passes
        /// in.
        /// </summary>
        private void ConfigureGrid(EntityEditor<vwTransmissions, TransmissionlogDTO> editor, IQueryable<vwTransmissions> query)
        {
            // An empty start or end editor falls back to DateTimeSqlRange.MinValue; the last-send
            // range reads LastSendAttemptDate.Value.
            editor
                .BindRange<DateTime, DateTimeSelector>(
                    v => v.CreationDate,
                    this.CreationDateRange.StartEditor,
                    this.CreationDateRange.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .BindRange<DateTime, DateTimeSelector>(
                    v => v.LastSendAttemptDate.Value,
                    this.LastSendDateRange.StartEditor,
                    this.LastSendDateRange.EndEditor,
                    selector => selector.Value ?? DateTimeSqlRange.MinValue,
                    "",
                    "")
                .SetShowStatus(false)
                .OnClosed(this.RaiseFilterChanged)
                .OnQueryBuilt(grid => this.ConfigureGridColumns(grid, query));
        }

        /// <summary>
        /// Binds the query with a FeedBack data source, which loads rows in the background and is
        /// why GetSelectedTransmissions skips rows that are not loaded yet and unwraps proxies.
        /// </summary>
        private void ConfigureGridColumns(EntityGrid<vwTransmissions, TransmissionlogDTO> grid, IQueryable<vwTransmissions> query)
        {
            // Rows are grouped by destination; dates are shown in local time, a missing last send
            // date shows as empty text, extended status is shown in upper case, Active is hidden,
            // and rows in Error are drawn in red. The Status column's own header filter is turned
            // off, so that column is filtered only through the status radio group.
            grid
                .BindRows(query, this.Services.GetAll(), GridDataSourceType.FeedBack)
                .WithMultiSelect(true)
                .SetGroupBy<string>(t => t.DestinationValue)
                .ConfigureColumn<TransmissionScope>(
                    t => t.Scope,
                    column => column.WithCaption(ResourceStrings.GetString2(394016)).WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null,
                    scope => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(scope, true),
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<string>(
                    t => t.DestinationValue,
                    column => column.WithCaption(ResourceStrings.GetString2(289322)).WithAllowSort(false).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.Fill),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<DateTime>(
                    t => t.CreationDate,
                    column => column.WithCaption(ResourceStrings.GetString2(394041)).WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithDisplayFormat(ResourceStrings.GetString2(146199)),
                    null,
                    date => date.ToLocalTime().ToString(ResourceStrings.GetString2(146199)),
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<DateTime?>(
                    t => t.LastSendAttemptDate,
                    column => column.WithCaption(ResourceStrings.GetString2(167708)).WithWidth(120).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithDisplayFormat(ResourceStrings.GetString2(146199)),
                    null,
                    date => date.HasValue ? date.Value.ToLocalTime().ToString(ResourceStrings.GetString2(146199)) : string.Empty,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<int?>(
                    t => t.Pages,
                    column => column.WithCaption(ResourceStrings.GetString2(394060)).WithWidth(50).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<TransmissionStatus>(
                    t => t.Status,
                    column => column.WithCaption(ResourceStrings.GetString2(394071)).WithWidth(100).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithAllowFilter(false),
                    null,
                    status => global::MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, true),
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<string>(
                    t => t.ExtendedStatus,
                    column => column.WithCaption(ResourceStrings.GetString2(394108)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.ColumnHeader),
                    null,
                    text => text.ToUpper(),
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<int>(
                    t => t.RetryCount,
                    column => column.WithCaption(ResourceStrings.GetString2(394139)).WithWidth(50).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .ConfigureColumn<bool>(
                    t => t.Active,
                    column => column.WithVisible(false),
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                .HighlightRows(t => t.Status == TransmissionStatus.Error, t => Color.Red);
        }

        /// <summary>
        /// Builds the layout: the date ranges and client lookup sit in the top panel beside four
        /// action buttons, the status radio group sits in the grid panel, and each button's Click
        /// event and the radio group's SelectedIndexChanged event are wired to the handlers above.
        /// The six radio items are added in the order whose indexes OnStatusFilterChanged maps,
        /// with the last item meaning no filter. AutoRefresh set to true here is switched off again
        /// by the constructor that takes a filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDialog = new OpenFileDialog();
            this.CreationDateRange = new DateRangeSelector();
            this.SearchBox = new LookupPanel();
            this.LastSendDateRange = new DateRangeSelector();
            this.cancelButton = new SimpleButton();
            this.resendButton = new SimpleButton();
            this.forwardButton = new SimpleButton();
            this.sendButton = new SimpleButton();
            this.StatusFilter = new RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).BeginInit();
            this.rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).BeginInit();
            this.statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusFilter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.sendButton);
            this.topPanel.Controls.Add(this.forwardButton);
            this.topPanel.Controls.Add(this.resendButton);
            this.topPanel.Controls.Add(this.cancelButton);
            this.topPanel.Controls.Add(this.LastSendDateRange);
            this.topPanel.Controls.Add(this.SearchBox);
            this.topPanel.Controls.Add(this.CreationDateRange);
            this.topPanel.Location = new Point(0, 2);
            this.topPanel.Size = new Size(1046, 185);
            this.topPanel.Tag = ResourceStrings.GetString2(11963);
            this.topPanel.Controls.SetChildIndex(this.CreationDateRange, 0);
            this.topPanel.Controls.SetChildIndex(this.SearchBox, 0);
            this.topPanel.Controls.SetChildIndex(this.rightPanel, 0);
            this.topPanel.Controls.SetChildIndex(this.LastSendDateRange, 0);
            this.topPanel.Controls.SetChildIndex(this.cancelButton, 0);
            this.topPanel.Controls.SetChildIndex(this.resendButton, 0);
            this.topPanel.Controls.SetChildIndex(this.forwardButton, 0);
            this.topPanel.Controls.SetChildIndex(this.sendButton, 0);
            // 
            // gridPanel
            // 
            this.gridPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.gridPanel.Appearance.Options.UseBackColor = true;
            this.gridPanel.Appearance.Options.UseBorderColor = true;
            this.gridPanel.Controls.Add(this.StatusFilter);
            this.gridPanel.Location = new Point(0, 187);
            this.gridPanel.Size = new Size(1046, 358);
            this.gridPanel.Controls.SetChildIndex(this.reportGrid, 0);
            this.gridPanel.Controls.SetChildIndex(this.StatusFilter, 0);
            // 
            // rightPanel
            // 
            this.rightPanel.Location = new Point(957, 0);
            this.rightPanel.Size = new Size(89, 185);
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Size = new Size(89, 171);
            // 
            // statusPanel
            // 
            this.statusPanel.Location = new Point(0, 171);
            this.statusPanel.Size = new Size(89, 14);
            // 
            // statusSwitcher
            // 
            this.statusSwitcher.Size = new Size(73, 0);
            // 
            // commandBar
            // 
            this.commandBar.Appearance.BackColor = SystemColors.ControlLightLight;
            this.commandBar.Appearance.Options.UseBackColor = true;
            // 
            // reportGrid
            // 
            this.reportGrid.MultiSelect = true;
            this.reportGrid.ShowRowIndicator = true;
            this.reportGrid.AllowEditing = true;
            this.reportGrid.Size = new Size(1046, 354);
            this.reportGrid.Tag = ResourceStrings.GetString2(11963);
            this.reportGrid.AutoRefresh = true;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Appearance.BackColor = Color.FromArgb(204, 204, 204);
            this.HeaderPanel.Appearance.Options.UseBackColor = true;
            this.HeaderPanel.Size = new Size(1046, 2);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = ResourceStrings.GetString2(162954);
            this.openFileDialog.Title = ResourceStrings.GetString2(162961);
            // 
            // CreationDateRange
            // 
            this.CreationDateRange.LabelWidth = 65;
            this.CreationDateRange.EndDate = null;
            this.CreationDateRange.Location = new Point(9, 11);
            this.CreationDateRange.Margin = new Padding(0);
            this.CreationDateRange.Name = ResourceStrings.GetString2(167446);
            this.CreationDateRange.Size = new Size(267, 74);
            this.CreationDateRange.StartDate = null;
            this.CreationDateRange.TabIndex = 40;
            // 
            // SearchBox
            // 
            this.SearchBox.CaptionText = ResourceStrings.GetString2(17756);
            this.SearchBox.SelectAll = false;
            this.SearchBox.IgnoredOnSearch = true;
            this.SearchBox.Location = new Point(293, 11);
            this.SearchBox.Margin = new Padding(0);
            this.SearchBox.Name = ResourceStrings.GetString2(108914);
            this.SearchBox.ShowCheckPanel = true;
            this.SearchBox.ShowSelectColumn = true;
            this.SearchBox.ShowRequiredMark = true;
            this.SearchBox.Size = new Size(525, 160);
            this.SearchBox.TabIndex = 845;
            this.SearchBox.ExcludeInactive = false;
            this.SearchBox.UseSelectable = false;
            // 
            // LastSendDateRange
            // 
            this.LastSendDateRange.LabelWidth = 65;
            this.LastSendDateRange.EndDate = null;
            this.LastSendDateRange.Location = new Point(9, 97);
            this.LastSendDateRange.Margin = new Padding(0);
            this.LastSendDateRange.Name = ResourceStrings.GetString2(167483);
            this.LastSendDateRange.Size = new Size(267, 74);
            this.LastSendDateRange.StartDate = null;
            this.LastSendDateRange.TabIndex = 846;
            // 
            // cancelButton
            // 
            this.cancelButton.ImageOptions.Image = LIS.Properties.Resources.Cancel2;
            this.cancelButton.Location = new Point(846, 98);
            this.cancelButton.Name = ResourceStrings.GetString2(106276);
            this.cancelButton.Size = new Size(88, 23);
            this.cancelButton.TabIndex = 847;
            this.cancelButton.Text = ResourceStrings.GetString2(106295);
            this.cancelButton.Click += new EventHandler(this.OnCancelButtonClick);
            // 
            // resendButton
            // 
            this.resendButton.Location = new Point(846, 69);
            this.resendButton.Name = ResourceStrings.GetString2(167520);
            this.resendButton.Size = new Size(88, 23);
            this.resendButton.TabIndex = 848;
            this.resendButton.Text = ResourceStrings.GetString2(167539);
            this.resendButton.Click += new EventHandler(this.OnResendButtonClick);
            // 
            // forwardButton
            // 
            this.forwardButton.Location = new Point(846, 40);
            this.forwardButton.Name = ResourceStrings.GetString2(167560);
            this.forwardButton.Size = new Size(88, 23);
            this.forwardButton.TabIndex = 849;
            this.forwardButton.Text = ResourceStrings.GetString2(167585);
            this.forwardButton.Click += new EventHandler(this.OnForwardButtonClick);
            // 
            // sendButton
            // 
            this.sendButton.ImageOptions.Image = LIS.Properties.Resources.Sent;
            this.sendButton.Location = new Point(846, 11);
            this.sendButton.Name = ResourceStrings.GetString2(167612);
            this.sendButton.Size = new Size(88, 23);
            this.sendButton.TabIndex = 850;
            this.sendButton.Text = ResourceStrings.GetString2(167637);
            this.sendButton.Click += new EventHandler(this.OnSendButtonClick);
            // 
            // StatusFilter
            // 
            this.StatusFilter.Location = new Point(683, 6);
            this.StatusFilter.Name = ResourceStrings.GetString2(167658);
            this.StatusFilter.Properties.Appearance.BackColor = Color.White;
            this.StatusFilter.Properties.Appearance.Options.UseBackColor = true;
            this.StatusFilter.Properties.BorderStyle = BorderStyles.NoBorder;
            this.StatusFilter.Properties.ItemHorzAlignment = RadioItemHorzAlignment.Near;
            this.StatusFilter.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(null, ResourceStrings.GetString2(167691)),
                new RadioGroupItem(null, ResourceStrings.GetString2(167708)),
                new RadioGroupItem(null, ResourceStrings.GetString2(167727)),
                new RadioGroupItem(null, ResourceStrings.GetString2(167748)),
                new RadioGroupItem(null, ResourceStrings.GetString2(167763)),
                new RadioGroupItem(null, ResourceStrings.GetString2(6093))
            });
            this.StatusFilter.Size = new Size(363, 25);
            this.StatusFilter.TabIndex = 1;
            this.StatusFilter.SelectedIndexChanged += new EventHandler(this.OnStatusFilterChanged);
            // 
            // TransmissionLogForm2
            // 
            this.Appearance.BackColor = Color.White;
            this.Appearance.ForeColor = Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1046, 545);
            this.MaximumSize = new Size(1080, 3000);
            this.MinimumSize = new Size(1080, 607);
            this.Name = ResourceStrings.GetString2(167776);
            this.Text = ResourceStrings.GetString2(167821);
            ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightPanel)).EndInit();
            this.rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusPanel)).EndInit();
            this.statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RequiredErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RecommendedErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusFilter.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Result of preparing a report file
        /// </summary>
        protected enum ReportResult : int
        {
            /// <summary>
            /// With Success, the out stream from CreateReportFile is open and must be disposed by
            /// the caller; NotFound and Failure both make OnResendButtonClick show an error
            /// message.
            /// </summary>
            Success = 0,
            NotFound = 1,
            Failure = 2,
        }
    }
}
