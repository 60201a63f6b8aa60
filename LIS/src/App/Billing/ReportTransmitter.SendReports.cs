/*
 * Saves report transmissions for a filter row in the billing report transmitter form, and releases
 * the form's resources on disposal. SendReports opens one unit of work, builds the items to send,
 * loads the orders' distinct patient clients and the stored destinations, then makes one
 * ReportTransmission per row destination, all with the same server UTC time. It inserts them,
 * commits and passes each to ValidateTransmission. Any exception is logged and returned as false
 * instead of propagating. ScheduleInstantTransmission queues a background job that runs with a
 * transmission's id.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls skip the cleanup, so the cancellation
            // and the event detach run only once.
            if (!disposed && disposing)
            {
                disposed = true;
                components?.Dispose();
                cancellation.Cancel();
                // ApplyOrders is detached before the manager is disposed, so the manager no longer
                // holds a handler on this form.
                orderDataManager.OnProcess -= ApplyOrders;
                orderDataManager.Dispose();
                orderGrid.Dispose();
            }
            
            base.Dispose(disposing);
        }
        
        private bool SendReports(TransmissionFilter row)
        {
            try
            {
                using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    TransmissionItems items = CreateTransmissionItems(unitOfWork, row);
                    TransmissionItems microbiologyItems = CreateMicrobiologyItems(unitOfWork, row);

                    // When neither builder produced items, nothing is inserted and the call still
                    // counts as success.
                    if (items == null && microbiologyItems == null)
                    {
                        return true;
                    }
                    
                    var orders = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetById(row.Orders);
                    var clients = orders.Select(order => order.PatientClient).Distinct().ToList();

                    // Only ids above zero are queried. For row destinations with ids 3, 0 and 7,
                    // only 3 and 7 are loaded, so the dictionary holds no entry for the
                    // destination with id 0.
                    var destinations = unitOfWork.GetRepository<Destination>().GetById(row.Destinations.Select(destination => destination.Id).Where(id => id > 0)).ToDictionary(destination => destination.Id);
                    
                    var creationDate = unitOfWork.GetUTCServerTime();

                    // One context instance is shared by every destination. Its
                    // CreateReportTransmission turns each row destination into a transmission,
                    // using the same items, clients and creation date for all of them.
                    var transmissions = row.Destinations.Select(new DestinationTransmissionContext { Destinations = destinations, Items = items, CreationDate = creationDate, Clients = clients }.CreateReportTransmission).ToList();
                    
                    foreach (var transmission in transmissions)
                    {
                        unitOfWork.Insert(transmission);
                    }
                    
                    // All inserts from this call go through this one commit.
                    bool committed = unitOfWork.Commit(true);
                    transmissions.ForEach(ValidateTransmission);
                    
                    return true;
                }
            }
            catch (Exception exc)
            {
                LISLogger.WriteErrorLog(exc);
                return false;
            }
        }

        private bool ScheduleInstantTransmission(ReportTransmission transmission)
        {
            try
            {
                HangfireScheduleClient _hangfireScheduleClient = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
                // A missing scheduling client is turned into an exception, so it is logged and
                // returns false like any other failure.
                if (_hangfireScheduleClient == null)
                    throw new InvalidOperationException(LIS.Properties.Resources.UnavailableSchedulingService);
                var job = new InstantTransmissionJob();
                // Hangfire records the call expression, with transmission.Id evaluated at enqueue
                // time, and runs it later in the background.
                _hangfireScheduleClient.Enqueue(() => job.Execute(transmission.Id));
            }
            catch (Exception exc)
            {
                LISLogger.WriteErrorLog(exc);
                return false;
            }

            return true;
        }

        private static TransmissionItems CreateMicrobiologyItems(IUnitOfWork unitOfWork, TransmissionFilter row)
        {
            if (!row.Results.Any())
            {
                return null;
            }

            // Only results whose test type is microbiology are kept. If no selected result is a
            // microbiology test, the method returns null, just as it does when the row has no
            // results.
            var microbiologyTests = unitOfWork.GetRepository<M2MOrderTest>().GetById(row.Results).Where(orderTest => orderTest.Test.Type == TestType.Microbiology).ToList();

            if (microbiologyTests.Count == 0)
                return null;
            
            return new OrderTestTransmissionItems(microbiologyTests)
            {
                IncludePendingResults = true,
                IncludeStandardTests = row.IncludeStandard,
                IncludeMicrobiologyTests = row.IncludeMicrobiology,
                IncludeToxicologyTests = row.IncludeToxicology,
                IncludePathologyTests = row.IncludePathologyTest,
                Attention = row.Attention,
                AttentionComment = row.AttentionComment
            };
        }

        private static TransmissionItems CreateTransmissionItems(IUnitOfWork unitOfWork, TransmissionFilter row)
        {
            // Selected results take precedence. The row's orders are used only when no result ids
            // are selected.
            if (row.Results.Any())
            {
                var testItems = new OrderTestTransmissionItems(unitOfWork.GetRepository<M2MOrderTest>().GetById(row.Results).ToList())
                {
                    IncludePendingResults = true,
                    IncludeStandardTests = row.IncludeStandard,
                    IncludeMicrobiologyTests = row.IncludeMicrobiology,
                    IncludeToxicologyTests = row.IncludeToxicology,
                    IncludePathologyTests = row.IncludePathologyTest,
                    Attention = row.Attention,
                    AttentionComment = row.AttentionComment
                };

                return testItems;
            }
            
            var orders = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetById(row.Orders).ToList();
                        
            if (!orders.Any())
            {
                // With neither results nor matching orders, this throws. SendReports catches the
                // exception, logs it and returns false.
                throw new Exception(LIS.Properties.Resources.ReportTransmitOptionNotAvailable);
            }

            var orderItems = new LaboratoryOrderTransmissionItems(orders)
            {
                IncludePendingResults = true,
                IncludeStandardTests = row.IncludeStandard,
                IncludeMicrobiologyTests = row.IncludeMicrobiology,
                IncludeToxicologyTests = row.IncludeToxicology,
                IncludePathologyTests = row.IncludePathologyTest,
                Attention = row.Attention,
                AttentionComment = row.AttentionComment
            };

            return orderItems;
        }
    }
}
