/*
 * Exposes the rows of six result grids and the action button's enabled state, builds transmission
 * item sets from a filter, queues an instant transmission job, and releases the form's resources.
 * CreateTransmissionItems uses the filter's result ids when there are any. It falls back to whole
 * orders otherwise and throws when no orders load. CreateOrderTestTransmissionItems keeps only
 * urinalysis tests and returns null when none remain. EnqueueInstantTransmission fetches the
 * schedule client from the global service registry and queues a job keyed by the transmission id.
 * Dispose unhooks event handlers and cancels pending loads before disposing the data sources.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using LIS.Express.Forms.Results;
using DevExpress.XtraEditors;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {

        #region Properties
        /// <summary>
        /// Reads its rows from the chemistry grid, not from a grid of pending results.
        /// </summary>
        public IEnumerable<OrderResultDTO> PendingResults
        {
            get { return chemistryResults.GetRows(); }
        }

        /// <summary>
        /// Reads its rows from the haematology grid.
        /// </summary>
        public IEnumerable<OrderResultDTO> StandardResults
        {
            get { return haematologyResults.GetRows(); }
        }

        /// <summary>
        /// Reads its rows from the fourth result grid.
        /// </summary>
        public IEnumerable<OrderResultDTO> ToxicologyResults
        {
            get { return fourthResultGrid.GetRows(); }
        }

        public IEnumerable<OrderMicrobiologyResultDTO> MicrobiologyResults
        {
            get { return microbiologyResults.GetRows(); }
        }

        /// <summary>
        /// Reads its rows from the grid behind alphaResultsLoader.
        /// </summary>
        public IEnumerable<OrderResultDTO> PathologyResults
        {
            get { return alphaResultsLoader.GetRows(); }
        }

        /// <summary>
        /// Reads its rows from the immunology grid.
        /// </summary>
        public IEnumerable<OrderResultDTO> ReportedResults
        {
            get { return immunologyResults.GetRows(); }
        }

        /// <summary>
        /// Passes straight through to actionButton, so setting it enables or disables the button at
        /// once.
        /// </summary>
        public bool ButtonEnabled
        {
            get { return actionButton.Enabled; }
            set { actionButton.Enabled = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns true only when the service lookup, the id read and the enqueue all finish
        /// without an exception. Any exception, including a missing schedule client, is logged and
        /// turned into false, so callers see only the bool.
        /// </summary>
        private bool EnqueueInstantTransmission(ReportTransmission targetTransmission)
        {
            try
            {
                HangfireScheduleClient scheduleClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
                // A missing client is thrown into the surrounding catch, so it ends up logged and
                // returned as false rather than escaping.
                if (scheduleClient == null)
                {
                    throw new InvalidOperationException(Resources.UnavailableSchedulingService);
                }
                // Ensure Job
                var job = new MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.InstantTransmissionJob();

                // Enqueue Job
                scheduleClient.Enqueue(() => job.Execute(targetTransmission.Id));
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null in two cases: the filter lists no result ids, or none of the loaded order
        /// tests are urinalysis tests. For example, three result ids of which one is a urinalysis
        /// test give items that wrap just that one test.
        /// </summary>
        private static TransmissionItems CreateOrderTestTransmissionItems(IUnitOfWork _ut, TransmissionFilter dto)
        {
            if (dto.Results.Any())
            {
                List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> orderTests = _ut.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                    .GetById(dto.Results, false, 1000)
                    .Where(i => i.Test.Type == MIVITIX.Core.Shared.Enums.TestType.Urinalysis)
                    .ToList();
                if (orderTests.Count == 0)
                {
                    return null;
                }
                OrderTestTransmissionItems transmissionItems = new OrderTestTransmissionItems(orderTests);
                // Pending results are always included; every other option is copied from the
                // filter.
                transmissionItems.IncludePendingResults = true;
                transmissionItems.IncludeStandardTests = dto.IncludeStandard;
                transmissionItems.IncludeMicrobiologyTests = dto.IncludeMicrobiology;
                transmissionItems.IncludeToxicologyTests = dto.IncludeToxicology;
                transmissionItems.IncludePathologyTests = dto.IncludePathologyTest;
                transmissionItems.Attention = dto.Attention;
                transmissionItems.AttentionComment = dto.AttentionComment;
                transmissionItems.IncludeLabResultsDocuments = dto.IncludeLabResultsDocuments;

                return transmissionItems;
            }
            return null;
        }

        /// <summary>
        /// Result ids take precedence: when the filter lists any, dto.Orders is ignored. Unlike the
        /// urinalysis variant, this path applies no test-type filter and no empty check, so it can
        /// wrap an empty test list.
        /// </summary>
        private static TransmissionItems CreateTransmissionItems(IUnitOfWork _ut, TransmissionFilter dto)
        {
            if (dto.Results.Any())
            {
                List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest> orderTests = _ut.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                    .GetById(dto.Results, false, 1000)
                    .ToList();
                OrderTestTransmissionItems transmissionItems = new OrderTestTransmissionItems(orderTests);
                transmissionItems.IncludePendingResults = true;
                transmissionItems.IncludeStandardTests = dto.IncludeStandard;
                transmissionItems.IncludeMicrobiologyTests = dto.IncludeMicrobiology;
                transmissionItems.IncludeToxicologyTests = dto.IncludeToxicology;
                transmissionItems.IncludePathologyTests = dto.IncludePathologyTest;
                transmissionItems.Attention = dto.Attention;
                transmissionItems.AttentionComment = dto.AttentionComment;
                transmissionItems.IncludeLabResultsDocuments = dto.IncludeLabResultsDocuments;

                return transmissionItems;
            }

            // Order fallback, reached only when the filter lists no result ids.
            List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order> orders = _ut.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>()
                                                                            .GetById(dto.Orders, false, 1000)
                                                                            .ToList();
            // Throws when no orders load, which includes an empty dto.Orders, so callers never get
            // order items over an empty list.
            if (!orders.Any())
            {
                throw new Exception(Resources.ClinicalInformacionCantBeRetrievedForNoOrders);
            }
            // Takes the same option copies as the test path, with pending results again forced on.
            LaboratoryOrderTransmissionItems transmissionItems2 = new LaboratoryOrderTransmissionItems(orders);
            transmissionItems2.IncludePendingResults = true;
            transmissionItems2.IncludeStandardTests = dto.IncludeStandard;
            transmissionItems2.IncludeMicrobiologyTests = dto.IncludeMicrobiology;
            transmissionItems2.IncludeToxicologyTests = dto.IncludeToxicology;
            transmissionItems2.IncludePathologyTests = dto.IncludePathologyTest;
            transmissionItems2.Attention = dto.Attention;
            transmissionItems2.AttentionComment = dto.AttentionComment;
            transmissionItems2.IncludeLabResultsDocuments = dto.IncludeLabResultsDocuments;
            return transmissionItems2;
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose(bool disposing)
        {
            // The managed cleanup runs at most once, because the flag is set only inside the
            // disposing branch. Repeat calls skip the cleanup but still reach base.Dispose.
            if (!disposed)
                if (disposing)
                {
                    disposed = true;
                    // Detaching the handler stops the grid from calling back into the form once it
                    // is torn down.
                    gridEditEntity.RowSelected -= new LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity.RowSelectedHandler(HandleRowSelected);
                    if (components != null)
                        components.Dispose();

                    // Due to the nature of the Task<> functionality, and since we are deleting references for Sample and SampleDTO
                    // there is a risk that something else could be hanging while this happens. That's why the Cancellation is set here.
                    loadCancellation.Cancel();

                    // The data source is disposed only after the load is cancelled.
                    orderDataSource.Dispose();

                    // The handler is detached before loadDataManager is disposed, so a late
                    // OnProcess cannot push orders into the disposed form.
                    loadDataManager.OnProcess -= new EventHandler<IEnumerable<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderDTO>>(DisplayOrders);
                    loadDataManager.Dispose();
                    inquiryService.Dispose();
                }
            base.Dispose(disposing);
        }

    }
}
