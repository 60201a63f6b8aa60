/*
 * Turns an order's additional copies into report transmissions and saves them. The transmission
 * list is built lazily, so each copy is turned into a transmission only while the insert loop
 * walks it, inside the same try block. Every transmission is inserted into a unit of work opened
 * from the global service registry, and all of them are committed together. Any exception is
 * logged and not rethrown, so callers of either public entry point never see a failure.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OrderEntity = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

namespace App.Billing
{
    internal class AdditionalCopyTransmissionService : IDisposable{
        private IUnitOfWork _unitOfWork;
        private OrderEntity _order;

        public AdditionalCopyTransmissionService(OrderEntity order, IUnitOfWork unitOfWork)
        {
            _order = order;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Runs the synchronous save on a thread-pool thread, so exceptions are already logged and
        /// swallowed by then.
        /// </summary>
        public async Task CreateTransmissionsAsync()
        {
            Task createTransmissionsTask= Task.Run(new Action(RunCreateTransmissions));
            await createTransmissionsTask;
        }

        public void CreateTransmissions()
        {
            try
            {
                IEnumerable<ReportTransmission> ienumerableReportTransmissions = BuildTransmissions();
                // This unit of work is created here and disposed by the using block; the one
                // passed to the constructor is not involved in the save.
                using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
                {
                    using (IEnumerator<ReportTransmission> enumerator = ienumerableReportTransmissions.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            ReportTransmission current = enumerator.Current;
                            unitOfWork.Insert(current);
                        }
                    }

                    // All inserts go in a single commit; if building or inserting fails first, the
                    // commit is skipped and nothing is saved.
                    unitOfWork.Commit(true);
                }
            }
            catch (Exception exception)
            {
                LISLogger.WriteErrorLog(exception);
            }
        }

        private IEnumerable<ReportTransmission> BuildTransmissions()
        {
            // With no copies (null or empty), nothing is yielded and an empty commit follows.
            if (_order.AdditionalCopies != null && _order.AdditionalCopies.Any())
            {
                using (IEnumerator<OrderAdditionalCopy> enumerator = _order.AdditionalCopies.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        OrderAdditionalCopy current = enumerator.Current;
                        int? destinationId = current.DestinationId;
                        // A copy with a DestinationId gets a target built from its Destination;
                        // otherwise the target is built from the Destination's Type and its string
                        // form from EnumHelper.
                        TransmissionTarget item = (destinationId.HasValue ? new TransmissionTarget(current.Destination) : new TransmissionTarget(current.Destination.Type, EnumHelper.ValueToString(current.Destination, true)));
                        ReportTransmission reportTransmission3 = new ReportTransmission(ReportTypeEnum.SLF_PATIENTORDERREPORT, item, new AdditionalCopyTransmissionItems(current));
                        reportTransmission3.Scope = TransmissionScope.Order;
                        ReportTransmission copyTransmission = reportTransmission3;
                        // Each copy is sent only to the order's patient client.
                        copyTransmission.Clients = new List<Client>
                        {
                            _order.PatientClient
                        };
                        yield return copyTransmission;
                    }
                }
            }
        }

        public void Dispose()
        {
            // After this, any later save would fail on the null order inside the try block and
            // only be logged.
            _order = null;
            _unitOfWork = null;
        }

        private void RunCreateTransmissions()
        {
             CreateTransmissions();
        }
    }
}
