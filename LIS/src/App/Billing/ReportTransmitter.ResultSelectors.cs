/*
 * Holds the small predicates, key selectors and loaders used by the report transmitter when it
 * filters orders, matches results and TAT violations, builds transmissions and refreshes the order
 * grid. Each holder class keeps its inputs in public fields, and those fields must be assigned
 * before its method runs, because the methods read them without null checks. Orders are loaded in
 * groups of 1000 ids and merged into the form's existing order list, and the matching grid rows
 * are redrawn in place. Inquiry services are created per query and disposed before the method
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.DataTransferObjects.Settings;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;

namespace App.Billing
{
    internal partial class ReportTransmitter : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderMicrobiologyResultDTO, int> MicroKeySelector1;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultKeySelector1;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultKeySelector2;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultKeySelector3;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultKeySelector4;
            public static Func<MIVITIX.Core.DataTransferObjects.Results.Inquiry.OrderResultDTO, int> ResultKeySelector5;
            /// <summary>
            /// Lazily filled by TatHistoryScope through a null-coalescing assignment, so the first
            /// call creates the delegate and later calls reuse it.
            /// </summary>
            public static Func<ResultTATViolationHistoryDTO, int> TatOrderIdSelector2;
            public static Func<ResultTATViolationHistoryDTO, int> TatOrderIdSelector3;

            /// <summary>
            /// True only for a Culture test whose result type is PartialData; a Culture result of
            /// any other type, or any other test type, gives false.
            /// </summary>
            internal bool IsCultureOrderResult(OrderResultDTO result)
            {
                if (result.TestType == TestType.Culture)
                {
                    return result.ResultType == ResultType.PartialData;
                }
                return false;
            }

            /// <summary>
            /// Returns the order's collection as it is, with no null check, so it can serve
            /// directly as a SelectMany projection.
            /// </summary>
            internal IEnumerable<OrderMicrobiologyResultDTO> SelectMicrobiologyResults(OrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            /// <summary>
            /// Only the test type is checked; the result type plays no part here.
            /// </summary>
            internal bool IsSpecialTestResult(OrderResultDTO result)
            {
                return result.TestType == TestType.GramStain;
            }

            /// <summary>
            /// For StandarResistance or UrineSediment, any result type except DataNotReceived
            /// counts; for example, UrineSediment with DataNotReceived gives false, and every other
            /// test type gives false.
            /// </summary>
            internal bool IsReleasableResult(OrderResultDTO result)
            {
                if (result.TestType == TestType.StandarResistance || result.TestType == TestType.UrineSediment)
                {
                    return result.ResultType != ResultType.DataNotReceived;
                }
                return false;
            }

            /// <summary>
            /// Unlike IsReleasableResult, this covers StandarResistance only, so a UrineSediment
            /// result with no data is neither releasable nor pending here, while every
            /// StandarResistance result is exactly one of the two.
            /// </summary>
            internal bool IsPendingResult(OrderResultDTO result)
            {
                if (result.TestType == TestType.StandarResistance)
                {
                    return result.ResultType == ResultType.DataNotReceived;
                }
                return false;
            }

            /// <summary>
            /// All four OrderResultDTO accessors return the same OrderId, so any of them yields
            /// identical keys when grouping or joining.
            /// </summary>
            internal int GetResultOrderId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderKey(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderNumber(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetMicrobiologyOrderId(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderReference(OrderResultDTO result)
            {
                return result.OrderId;
            }

            /// <summary>
            /// GetDestinationId and GetDestinationKey both return Id and can be used
            /// interchangeably.
            /// </summary>
            internal int GetDestinationId(Destination destination)
            {
                return destination.Id;
            }

            /// <summary>
            /// Zero and negative ids are rejected.
            /// </summary>
            internal bool IsPositiveId(int id)
            {
                return id > 0;
            }

            internal int GetDestinationKey(Destination destination)
            {
                return destination.Id;
            }
        }

        /// <summary>
        /// Shared inputs for building one transmission per destination; all four fields must be set
        /// before CreateReportTransmission is called.
        /// </summary>
        private sealed class DestinationTransmissionContext
        {
            public Dictionary<int, Destination> Destinations;

            public TransmissionItems Items;

            public DateTime CreationDate;

            public List<Client> Clients;

            public DestinationTransmissionContext()
            {
            }

            internal ReportTransmission CreateReportTransmission(Destination destination)
            {
                // A destination found by Id in Destinations is used as stored; otherwise the
                // target is built from the passed destination's type and GetValue result.
                TransmissionTarget target = (Destinations.TryGetValue(destination.Id, out Destination knownDestination) ? new TransmissionTarget(knownDestination) : new TransmissionTarget(destination.Type, destination.GetValue()));
                // Every transmission built here gets the same Items and Clients references and the
                // same CreationDate, but its own new empty FileMetadata list.
                return new ReportTransmission(ReportTypeEnum.TransmissionOrderList, target, Items)
                {
                    CreationDate = CreationDate,
                    FileMetadata = new List<TransmissionFileMetadata>(),
                    Scope = TransmissionScope.LaboratoryReport,
                    Clients = Clients
                };
            }
        }

        /// <summary>
        /// Pairs a transmission with its job; it has no behaviour of its own.
        /// </summary>
        private sealed class InstantTransmissionState
        {
            public ReportTransmission Transmission;

            public InstantTransmissionJob Job;

            public InstantTransmissionState()
            {
            }
        }

        private sealed class OrderIdFilter
        {
            public IEnumerable<int> OrderIds;

            public OrderIdFilter()
            {
            }

            /// <summary>
            /// Contains scans OrderIds on every call, so filtering n orders against m ids takes up
            /// to n times m comparisons.
            /// </summary>
            internal bool ContainsOrderId(OrderDTO order)
            {
                return OrderIds.Contains(order.Id);
            }
        }

        /// <summary>
        /// The captured Order is compared by Id in all three predicates.
        /// </summary>
        private sealed class OrderMatchContext
        {
            public OrderDTO Order;

            public OrderMatchContext()
            {
            }

            internal bool MatchesMicrobiologyOrder(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId == Order.Id;
            }

            internal bool MatchesResultOrder(OrderResultDTO result)
            {
                return result.OrderId == Order.Id;
            }

            internal bool MatchesTatViolationOrder(ResultTATViolationHistoryDTO violation)
            {
                return violation.OrderId == Order.Id;
            }
        }

        private sealed class TatHistoryScope
        {
            public List<ResultTATViolationHistoryDTO> TatViolations;

            public Func<OrderMicrobiologyResultDTO, bool> MicrobiologyPredicate;

            public Func<OrderResultDTO, bool> ResultPredicate;

            public TatHistoryScope()
            {
            }

            internal bool HasTatViolationForMicrobiology(OrderMicrobiologyResultDTO result)
            {
                List<ResultTATViolationHistoryDTO> violations = TatViolations;
                // Each call projects every violation through the cached selector and looks for
                // result.Id among the projected values; an empty list gives false.
                Func<ResultTATViolationHistoryDTO, int> selector = ReportTransmitter.DelegateCache.TatOrderIdSelector2 ?? (ReportTransmitter.DelegateCache.TatOrderIdSelector2 = new Func<ResultTATViolationHistoryDTO, int>(ReportTransmitter.DelegateCache.Instance.GetViolationHistoryId));
                return violations.Select(selector).Contains(result.Id);
            }

            internal bool HasTatViolationForResult(OrderResultDTO result)
            {
                List<ResultTATViolationHistoryDTO> violations = TatViolations;
                // Same check as for microbiology results, but with its own separately cached
                // selector.
                Func<ResultTATViolationHistoryDTO, int> selector = ReportTransmitter.DelegateCache.TatOrderIdSelector3 ?? (ReportTransmitter.DelegateCache.TatOrderIdSelector3 = new Func<ResultTATViolationHistoryDTO, int>(ReportTransmitter.DelegateCache.Instance.GetViolationRecordId));
                return violations.Select(selector).Contains(result.Id);
            }
        }

        private sealed class MicroResultScope
        {
            public OrderMicrobiologyResultDTO MicrobiologyResult;

            public MicroResultScope()
            {
            }

            /// <summary>
            /// Matches on the violation's own Id against the result Id, not on the order id.
            /// </summary>
            internal bool MatchesMicrobiologyTatViolation(ResultTATViolationHistoryDTO violation)
            {
                return violation.Id == MicrobiologyResult.Id;
            }
        }

        private sealed class ResultScope
        {
            public OrderResultDTO Result;

            public ResultScope()
            {
            }

            /// <summary>
            /// Same rule as the microbiology scope, applied to a general result.
            /// </summary>
            internal bool MatchesResultTatViolation(ResultTATViolationHistoryDTO violation)
            {
                return violation.Id == Result.Id;
            }
        }

        private sealed class ApplyOrdersScope
        {
            public IEnumerable<OrderDTO> Orders;

            public ReportTransmitter Owner;

            public ApplyOrdersScope()
            {
            }

            /// <summary>
            /// Incoming orders that are not already in orderItems are skipped rather than added.
            /// SingleOrDefault throws if orderItems holds two orders with the same Id.
            /// </summary>
            internal void RefreshGridRows()
            {
                // Materialized once, so a deferred Orders query is not run again during the loop.
                List<OrderDTO> orders = Orders.ToList<OrderDTO>();
                GridView gridView = Owner.OrderSelection.GetGridView();
                foreach (OrderDTO item in orders)
                {
                    ReportTransmitter.OrderRefreshContext context = new ReportTransmitter.OrderRefreshContext();
                    context.Order = item;
                    OrderDTO existing = Owner.orderItems.SingleOrDefault(new Func<OrderDTO, bool>(context.MatchesOrder));
                    if (existing != null)
                    {
                        // The four fields are copied onto the existing instance, so the object
                        // bound to the grid keeps its identity.
                        existing.Comments = context.Order.Comments;
                        existing.PatientCode = context.Order.PatientCode;
                        existing.Results = context.Order.Results;
                        existing.MicrobiologyResults = context.Order.MicrobiologyResults;
                        int index = Owner.orderItems.IndexOf(existing);
                        // The list position is mapped to a grid row handle, and the refresh is
                        // skipped when the grid has no valid row for that index.
                        int rowHandle = gridView.GetRowHandle(index);
                        if (gridView.IsValidRowHandle(rowHandle))
                        {
                            gridView.RefreshRow(rowHandle);
                        }
                    }
                }
            }
        }

        private sealed class OrderRefreshContext
        {
            public OrderDTO Order;

            public OrderRefreshContext()
            {
            }

            internal bool MatchesOrder(OrderDTO order)
            {
                return order.Id == Order.Id;
            }
        }

        /// <summary>
        /// The four flags are passed unchanged to the service query together with OrderIds.
        /// </summary>
        private sealed class CheckResultsScope
        {
            public ReportTransmitter Owner;

            public IEnumerable<int> OrderIds;

            public bool IncludePendingOrders;

            public bool IncludeUnreleasedOrders;

            public bool IncludeRejectedOrders;

            public bool IncludeCompletedOrders;

            public CheckResultsScope()
            {
            }

            internal bool QueryPendingOrUnreleased()
            {
                // A new service is created for each query, and the using block disposes it even
                // when the query throws.
                using (InquiryService inquiryService = Owner.providerService.Create<InquiryService>())
                {
                    return inquiryService.AllOrderPendingOrUnreleased(OrderIds, IncludePendingOrders, IncludeUnreleasedOrders, IncludeRejectedOrders, IncludeCompletedOrders);
                }
            }
        }

        private sealed class HasResultsScope
        {
            public ReportTransmitter Owner;

            public IEnumerable<int> OrderIds;

            public HasResultsScope()
            {
            }

            internal bool QueryHaveTestReleased()
            {
                // Same per-call create-and-dispose pattern as QueryPendingOrUnreleased.
                using (InquiryService inquiryService = Owner.providerService.Create<InquiryService>())
                {
                    return inquiryService.HaveTestReleased(OrderIds);
                }
            }
        }

        private sealed class HistoryContext
        {
            public List<int> Ids;

            public HistoryContext()
            {
            }

            /// <summary>
            /// List.Contains is a linear scan over Ids.
            /// </summary>
            internal bool ContainsId(int id)
            {
                return Ids.Contains(id);
            }
        }

        private sealed class TatHistoryLoadScope
        {
            public TATViolationDTO TatViolationSettings;

            public ResultFilter Filter;

            public TatHistoryLoadScope()
            {
            }

            internal List<ResultTATViolationHistoryDTO> LoadTatViolationHistory()
            {
                // The provider comes from the global configuration rather than an owner form.
                // ToList runs inside the using block, so the results are fully read before the
                // service is disposed.
                using (InquiryServices inquiryServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InquiryServices>())
                {
                    return inquiryServices.GetOrdersHistoryWithTatViolation(TatViolationSettings, Filter.ClientIds, Filter.PatientIds, Filter.TestIds, Filter.StartDate, Filter.EndDate).ToList();
                }
            }
        }

        private sealed partial class BatchedOrderQuery
        {
            public IList<int> OrderIds;

            public ReportTransmitter Form;

            public List<OrderDTO> Orders;

            public Func<IEnumerable<int>, IEnumerable<OrderDTO>> BatchSelector;

            public BatchedOrderQuery()
            {
            }

            internal List<OrderDTO> LoadOrdersInBatches()
            {
                // OrderIds is passed to Split with 1000, and each resulting group of ids is loaded
                // separately.
                IEnumerable<IEnumerable<int>> batches = OrderIds.Split(1000);
                Func<IEnumerable<int>, IEnumerable<OrderDTO>> selector;
                // The method-group delegate is created on the first call and kept in BatchSelector
                // for later calls.
                if ((selector = BatchSelector) == null)
                {
                    selector = (BatchSelector = LoadOrderBatch);
                }
                // SelectMany joins the batches in group order, and ToList forces every batch query
                // to run now.
                return batches.SelectMany(selector).ToList();
            }

            internal IEnumerable<OrderDTO> LoadOrderBatch(IEnumerable<int> ids)
            {
                ReportTransmitter.PendingIdsContext context = new ReportTransmitter.PendingIdsContext();
                context.Ids = ids;
                // Each batch filters everything GetAll returns by id membership, so ids with no
                // order are simply absent, and an id repeated within a batch does not duplicate
                // its order.
                return from order in Form.inquiryService.GetAll()
                       where context.Ids.Contains(order.Id)
                       select order;
            }
        }
    }
}
