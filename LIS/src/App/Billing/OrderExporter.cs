/*
 * Exports lab orders for billing in three ways: one report exporter per order into a folder the
 * user picks, a charge export run under a progress form that can lead to an order rejection
 * report, or HL7 ORU^R01 text uploaded to the drive folders of instruments the user selects. Each
 * path opens its own unit of work from the SQL provider service. The order loads eagerly include
 * patient, location, physician and test data, so the exporters can read those related entities
 * after the unit of work is disposed. The parent form owns every dialog, splash screen and report
 * window the methods open.
 */
using DevExpress.Data;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.HL7.Impl;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    /// Wraps the export workflows behind one object that is bound to a parent window; it holds no
    /// per-export state between calls.
    /// </summary>
    internal class OrderExporter : IDisposable
    {
        private Form parent;
        /// <summary>
        /// Resolved once from the global service registry in the constructor and shared by every
        /// export method, each of which creates and disposes its own unit of work.
        /// </summary>
        private readonly MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService sqlProviderService;

        public OrderExporter(Form parent)
        {
            ParentForm = parent;
            sqlProviderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>();
        }
        public Form ParentForm
        {
            get => parent;
            set => parent = value;
        }

        /// <summary>
        /// Loads the given order ids and runs one OrderReportExporter per order into the chosen
        /// folder, with exportFlag passed to each exporter unchanged.
        /// </summary>
        public void ExportOrdersToFolder(IEnumerable<int> orders, bool exportFlag = false)
        {
            var basePath = new FolderBrowserDialog
            {
                RootFolder = Environment.SpecialFolder.Desktop
            };

            // Cancelling the dialog or returning with no path ends the export before any database
            // access.
            if (WinFormsHelpers.ShowCommonDialog(basePath, ParentForm) != DialogResult.OK)
                return;

            if (string.IsNullOrEmpty(basePath.SelectedPath))
                return;

            IEnumerable<Order> loadedOrders;
            using (IUnitOfWork uow = sqlProviderService.Create())
            {
                loadedOrders = uow.GetRepository<Order>()
                    .GetById(orders, false, 1000)
                    .Include(o => o.Patient)
                    .Include(o => o.PatientCountry)
                    .Include(o => o.PatientState)
                    .Include(o => o.PatientCity)
                    .Include(o => o.PatientClient)
                    .Include(o => o.PatientRoom)
                    .Include(o => o.PatientRoom.Unit)
                    .Include(o => o.PatientPrimaryPhysician)
                    .Include(o => o.PatientZipCode)
                    .Include(o => o.Tests.Select(a => a.Test))
                    .Include(o => o.Tests.Select(a => a.ValidRun))
                    .Include(o => o.Physicians)
                    .ToList();
            }

            // Each exporter receives a single-element array, so every order is handled separately;
            // for 3 loaded orders this builds 3 exporters.
            var handlers = new List<OrderReportExporter>();
            foreach (var item in loadedOrders)
            {
                handlers.Add(new OrderReportExporter(new[] { item }, basePath.SelectedPath, exportFlag));
            }

            SplashHelper.ShowSplashForm(ParentForm, true, true, global::LIS.Properties.Resources.ExportProcessing, null, false, false, ParentFormState.Unlocked);
            // The range runs from 1 to the number of loaded orders, one step per exporter, so 3
            // orders give a range of 1 to 3.
            SplashHelper.SetProgressRange(1, loadedOrders.Count());
            foreach (OrderReportExporter handler in handlers)
            {
                SplashHelper.ResetSplash();

                // Started with a null first argument and without a cancellation option.
                handler.ExecuteAsync(null, CancellationToken.None);

            }

            // Close the splash screen
            SplashHelper.CloseSplash(true);

        }

        /// <summary>
        /// Runs the charge export for the given orders into a folder, then offers a rejection
        /// report when some orders still need results.
        /// </summary>
        public void ExportOrdersWithRejectionReport(IEnumerable<int> hl7Orders, ConfirmResult confirmResult)
        {
            var basePath = SettingsStore.GetBillingSetting();
            var folderB = new FolderBrowserDialog
            {
                RootFolder = Environment.SpecialFolder.Desktop
            };
            // The saved billing path is preselected only when that directory still exists on disk.
            if (Directory.Exists(basePath.Path))
                folderB.SelectedPath = basePath.Path;

            WinFormsHelpers.ShowCommonDialog(folderB, ParentForm);

            // The export stops only when no folder path is set.
            if (string.IsNullOrEmpty(folderB.SelectedPath))
                return;

            // The order ids are copied into a list so the builder does not re-enumerate the
            // caller's sequence.
            var builder = new OrderChargeExporter(folderB.SelectedPath, confirmResult)
            {
                Orders = hl7Orders.ToList(),
            };
            var progress = new ProgressForm(builder)
            {
                Text = global::LIS.Properties.Resources.ProgressWindowTextProcessingOrders
            };

            // The job is started before the modal progress form is shown, and ShowDialogTracked
            // returns when that form closes.
            progress.StartJob();

            var dialogResult = WinFormsHelpers.ShowDialogTracked(progress, ParentForm);

            // When the builder reports an error, the user sees the export error message and the
            // rejection report is not offered.
            if (builder.ErrorOcurred)
            {
                MessageDialogs.ShowMessage(
                    global::LIS.Properties.Resources.ExportError,
                    ReviewStage.Submitted,
                    MessageBoxButtons.OK,
                    "",
                    ParentForm,
                    Array.Empty<object>());
                return;
            }

            var requiredResults = builder.RequiredResults;

            // The rejection report is built only if the user answers Yes, and it opens modeless
            // and in landscape over the parent form.
            if (requiredResults.Any())
            {
                if (MessageDialogs.ShowMessage(
                    () => global::LIS.Properties.Resources.OrderRejectionReportMessage,
                    ReviewStage.Submitted,
                    MessageBoxButtons.YesNo, "", ParentForm,
                    Array.Empty<object>()
                    ) == DialogResult.Yes)
                {
                    WinFormsHelpers.ShowModeless(
                        ReportFactory.Instance.CreateReport<RequiredResult>(requiredResults, ReportTypeEnum.OrderRejectionReport, ReportFormat.Landscape, null, null, null),
                        ParentForm, true, true);
                }
            }
        }

        /// <summary>
        /// On a thread-pool task, loads the orders and turns each one into a pair of file name and
        /// in-memory stream holding its HL7 ORU^R01 text.
        /// </summary>
        public async Task<List<Tuple<string, Stream>>> BuildOrderReportsAsync(IEnumerable<int> orderIds)
        {
            return await Task.Run(() =>
            {
                using (IUnitOfWork uow = sqlProviderService.Create())
                {
                    var orders = uow.GetRepository<Order>()
                        .GetById(orderIds, false, 1000)
                        .Include(o => o.Patient)
                        .Include(o => o.PatientCountry)
                        .Include(o => o.PatientState)
                        .Include(o => o.PatientCity)
                        .Include(o => o.PatientClient)
                        .Include(o => o.PatientRoom)
                        .Include(o => o.PatientRoom.Unit)
                        .Include(o => o.PatientPrimaryPhysician)
                        .Include(o => o.PatientZipCode)
                        .Include(o => o.Tests.Select(ag => ag.Test))
                        .Include(o => o.Tests.Select(ag => ag.ValidRun))
                        .Include(o => o.Physicians).ToList();

                    // The current time is read once, so every message in this batch is exported
                    // with the same date.
                    DateTime now = DateTime.Now;

                    DefaultORUR01FormatExporter exporter = new DefaultORUR01FormatExporter();
                    var streams = new List<Tuple<string, Stream>>();
                    foreach (Order order in orders)
                    {
                        Tuple<string, string> hl7Text = exporter.Export(order, now.Date);

                        // FileName, HL7 text
                        streams.Add(new Tuple<string, Stream>(hl7Text.Item1, new MemoryStream(System.Text.Encoding.ASCII.GetBytes(hl7Text.Item2))));
                    }
                    return streams;
                }

            });
        }

        /// <summary>
        /// Lets the user pick instruments, then builds HL7 streams for the orders and uploads every
        /// stream to every selected instrument that has a FileId.
        /// </summary>
        public async void ImportInstrumentsAsync(IEnumerable<int> orderIds)
        {
            SplashHelper.ShowSplashForm(ParentForm, true, true, global::LIS.Properties.Resources.ExportProcessing, null, false, false, ParentFormState.Unlocked);
            using (var picker = new RelationDialog())
            {
                var instruments = new InstrumentRelation
                {
                    ListIds = new List<int>()
                };

                // The picker lists instrument Code, Name and an Active column, sorted descending,
                // starting from an empty id list.
                var relations = picker.ShowBrowserForSource<InstrumentDTO, InstrumentEditForm>(instruments, global::LIS.Properties.Resources.SelectReportsToExport,
                    query => query
                        .SortBy(columns => columns
                            .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Active"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending)
                        .ThenSortBy(columns => columns
                            .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                            .AddEditableColumn(x => x.ActiveDisplay, column => column.WithCaption("Active"), null, null, null, null, false, Priority2.None, null, null, null, null, false),
                            ColumnSortOrder.Descending),
                    false);

                // The splash covers only the time spent preparing the picker and is closed before
                // the picker dialog is shown.
                SplashHelper.CloseSplash(true);

                // Nothing is built or uploaded if the picker is cancelled or no instrument is
                // selected.
                if (WinFormsHelpers.ShowDialogTracked(picker, ParentForm) != DialogResult.OK)
                    return;

                List<InstrumentDTO> parameters = relations.GetAll<InstrumentDTO>().ToList();
                if (!parameters.Any())
                    return;

                SplashHelper.ShowSplashForm(ParentForm, true, true, global::LIS.Properties.Resources.ExportProcessing, null, false, false, ParentFormState.Unlocked);
                var streams = await BuildOrderReportsAsync(orderIds);
                // Uploads go through instrument by instrument and, within each, stream by stream;
                // for 2 instruments with a FileId and 3 orders this gives 6 uploads.
                Task.Run(() =>
                {
                    foreach (var hl7info in parameters)
                    {
                        foreach (var stream in streams)
                        {
                            // Instruments with a null or empty FileId are skipped.
                            if (!string.IsNullOrEmpty(hl7info.FileId))
                                UploadFileContent(hl7info.FileId, stream.Item1, stream.Item2);
                        }
                    }
                });
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Sends one stream under the given file name to a drive folder, checking every argument
        /// for null before any upload.
        /// </summary>
        public void UploadFileContent(string driveFolderPath, string finalFileName, Stream exportOutputStream)
        {
            if (driveFolderPath == null)
                throw new ArgumentNullException(nameof(driveFolderPath));

            if (finalFileName == null)
                throw new ArgumentNullException(nameof(finalFileName));

            if (exportOutputStream == null)
                throw new ArgumentNullException(nameof(exportOutputStream));

            // The drive service is looked up at each call, and a missing registration raises
            // InvalidOperationException rather than a null reference error.
            var driveService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.LIS.Drive.IDriveService>();

            if (driveService == null)
                throw new InvalidOperationException(nameof(driveService) + " was not found");

            var driveFileContent= new MIVITIX.LIS.Drive.FileContent(finalFileName, exportOutputStream);

            driveService.UploadFile(driveFolderPath, driveFileContent);
        }

        /// <summary>
        /// There is nothing to release, because each method disposes the unit of work it opens.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
