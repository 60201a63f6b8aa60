/*
 * Provides the delegate targets and captured-state objects that the order result grid form hands
 * to grid column builders, LINQ queries and background tasks. DelegateCache holds stateless
 * members: column setup for the microbiology grid, projections of Id or OrderId, and test-type
 * predicates. Each state class holds a form reference and the few values one lambda needs, so code
 * running as a task can call back into the form. For example, ReleaseCheckState runs
 * CreateReportTransmissions as the task body, and ApplyReleaseResult then passes the task's result
 * to UpdateReportSentStatus. Orders are fetched in groups by BatchedOrderLoadState, shown through
 * LoadCompletionState, and merged into the form's orderList by GetGridRefreshState-style refreshes
 * in GridRefreshState.
 */
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderResultGridConfigurator : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets only the caption, which is read from the resource table by its numeric key.
            /// </summary>
            internal void ConfigureNameColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(396282));
            }

            /// <summary>
            /// The column is still configured, but WithVisible(false) keeps it off screen.
            /// </summary>
            internal void ConfigureHiddenColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(145293)).WithVisible(false);
            }

            /// <summary>
            /// The true/false column is centred in both header and cell. Both the auto-filter row
            /// and column filtering are switched off for it.
            /// </summary>
            internal void ConfigureFlagColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> column = builder.WithCaption(ResourceStrings.GetString2(249879)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Center, DevExpress.Utils.VertAlignment.Center).WithAutoFilter(false).WithAllowFilter(false);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(249735));
            }

            /// <summary>
            /// The header and cells are left-aligned (Near) horizontally and centred vertically.
            /// </summary>
            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, TestStatus> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, TestStatus> column = builder.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(DevExpress.Utils.HorzAlignment.Near, DevExpress.Utils.VertAlignment.Center);
            }

            internal void HideTextColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> builder)
            {
                GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// GetResultId, GetResultKey, GetResultIdentifier, GetResultRecordId and
            /// GetResultNumber all return result.Id unchanged, so any of them works as a result key
            /// selector.
            /// </summary>
            internal int GetResultId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultKey(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultIdentifier(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultRecordId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetMicrobiologyResultId(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultNumber(OrderResultDTO result)
            {
                return result.Id;
            }

            /// <summary>
            /// Returns true for both a null and an empty PatientCode.
            /// </summary>
            internal bool IsPatientCodeEmpty(OrderDTO order)
            {
                return string.IsNullOrEmpty(order.PatientCode);
            }

            internal int GetOrderId(OrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns its argument unchanged, for APIs that require an int selector.
            /// </summary>
            internal int GetIdentity(int value)
            {
                return value;
            }

            internal int GetOrderKey(OrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns the order's own Results collection reference, so changes made through it
            /// affect the order.
            /// </summary>
            internal IEnumerable<OrderResultDTO> GetOrderResults(OrderDTO order)
            {
                return order.Results;
            }

            /// <summary>
            /// Returns true for every test type except Organism and AntimicrobialResistance, so
            /// Comment and Graphic tests also pass this filter.
            /// </summary>
            internal bool IsStandardTestType(OrderResultDTO result)
            {
                return result.TestType != TestType.Organism && result.TestType != TestType.AntimicrobialResistance;
            }

            /// <summary>
            /// Returns true only for QualitativeAssay or EndPointAssay.
            /// </summary>
            internal bool IsSingleOrSplitTest(OrderResultDTO result)
            {
                return result.TestType == TestType.QualitativeAssay || result.TestType == TestType.EndPointAssay;
            }

            /// <summary>
            /// Both conditions must hold. A Graphic test with any result type other than
            /// MultiReceptor returns false.
            /// </summary>
            internal bool IsCommentResult(OrderResultDTO result)
            {
                return result.TestType == TestType.Graphic && result.ResultType == ResultType.MultiReceptor;
            }

            internal IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResults(OrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            /// <summary>
            /// Returns true only for the Comment test type.
            /// </summary>
            internal bool IsSpecialTestType(OrderResultDTO result)
            {
                return result.TestType == TestType.Comment;
            }

            /// <summary>
            /// A QualitativeTest or QuantitativeTest matches only when its result type is not
            /// Enumeration. Together with IsQualitativeTest below, a QualitativeTest falls into
            /// exactly one of the two. A QuantitativeTest with Enumeration falls into neither.
            /// </summary>
            internal bool RequiresResultEntry(OrderResultDTO result)
            {
                return (result.TestType == TestType.QualitativeTest || result.TestType == TestType.QuantitativeTest) && result.ResultType != ResultType.Enumeration;
            }

            internal bool IsQualitativeTest(OrderResultDTO result)
            {
                return result.TestType == TestType.QualitativeTest && result.ResultType == ResultType.Enumeration;
            }

            /// <summary>
            /// These five selectors project OrderId, the id of the owning order, and not the
            /// result's own Id.
            /// </summary>
            internal int GetOrderIdOfResult(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetOrderRefId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetMicrobiologyOrderId(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOwnerId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            /// <summary>
            /// GetDestinationId and GetDestinationKey both return destination.Id.
            /// </summary>
            internal int GetDestinationId(Destination destination)
            {
                return destination.Id;
            }

            /// <summary>
            /// The comparison is strict, so 0 and all negatives give false.
            /// </summary>
            internal bool IsPositive(int value)
            {
                return value > 0;
            }

            internal int GetDestinationKey(Destination destination)
            {
                return destination.Id;
            }
        }

        /// <summary>
        /// EvaluateRelease is meant as the task body and ApplyReleaseResult as its continuation.
        /// Both use the Form and Rules captured here.
        /// </summary>
        private sealed class ReleaseCheckState
        {
            public OrderResultGridConfigurator Form;
            public TransmissionFilter Rules;
            public ReleaseCheckState()
            {
            }

            internal bool EvaluateRelease()
            {
                return Form.CreateReportTransmissions(Rules);
            }

            /// <summary>
            /// Reading task.Result on a faulted task rethrows its error wrapped in an
            /// AggregateException. In that case UpdateReportSentStatus is not reached.
            /// </summary>
            internal void ApplyReleaseResult(System.Threading.Tasks.Task<bool> task)
            {
                Form.UpdateReportSentStatus(task.Result);
            }
        }

        /// <summary>
        /// Keeps the flag value captured at creation, so ShowReportSentMessage is later called with
        /// that value.
        /// </summary>
        private sealed class ReleaseFlagState
        {
            public OrderResultGridConfigurator Form;
            public bool ReleaseFlag;
            public ReleaseFlagState()
            {
            }

            internal void ApplyReleaseFlag()
            {
                Form.ShowReportSentMessage(ReleaseFlag);
            }
        }

        /// <summary>
        /// Every transmission built from one instance shares the same Items, CreationDate and
        /// Clients list instances.
        /// </summary>
        private sealed class TransmissionBuildState
        {
            public Dictionary<int, Destination> Destinations;
            public TransmissionItems Items;
            public DateTime CreationDate;
            public List<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client> Clients;
            public TransmissionBuildState()
            {
            }

            internal ReportTransmission BuildReportTransmission(Destination destination)
            {
                // A destination whose Id is a key in Destinations uses the stored Destination
                // object. For example, if Id 7 is present, the target wraps Destinations[7] rather
                // than the argument. An unknown Id builds the target from the argument's Type and
                // GetValue().
                TransmissionTarget target = Destinations.TryGetValue(destination.Id, out Destination knownDestination) ? new TransmissionTarget(knownDestination) : new TransmissionTarget(destination.Type, destination.GetValue());
                // Each transmission gets its own new, empty FileMetadata list, the
                // PatientReportResult report type and Automatic scope.
                return new ReportTransmission(ReportTypeEnum.PatientReportResult, target, Items)
                {
                    CreationDate = CreationDate,
                    FileMetadata = new List<TransmissionFileMetadata>(),
                    Scope = TransmissionScope.Automatic,
                    Clients = Clients
                };
            }
        }

        /// <summary>
        /// Holds the transmission and job pair captured for enqueuing. It has no behaviour of its
        /// own.
        /// </summary>
        private sealed class EnqueueClosure
        {
            public ReportTransmission Transmission;
            public MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.InstantTransmissionJob Job;
            public EnqueueClosure()
            {
            }
        }

        private sealed class PatientFilterState
        {
            public int RowId;
            public PatientFilterState()
            {
            }
        }

        private sealed class IdFilterState
        {
            public IEnumerable<int> AllowedIds;
            public IdFilterState()
            {
            }

            /// <summary>
            /// Enumerable.Contains uses the collection's own Contains when AllowedIds implements
            /// ICollection&lt;int&gt;. Otherwise it scans AllowedIds again for every order tested.
            /// </summary>
            internal bool IsAllowedOrder(OrderDTO order)
            {
                return AllowedIds.Contains(order.Id);
            }
        }

        private sealed class LoadCompletionState
        {
            public OrderResultGridConfigurator Form;
            public List<OrderDTO> LoadedOrders;
            public LoadCompletionState()
            {
            }

            internal void OnLoadCompleted(System.Threading.Tasks.Task task)
            {
                // IsCompleted is also true for faulted or cancelled tasks. DisplayOrderResults
                // therefore runs whenever the task has ended, whatever its outcome.
                if (task.IsCompleted)
                {
                    Form.DisplayOrderResults(LoadedOrders);
                }
            }
        }

        private sealed class OrderMatchState
        {
            public OrderDTO Order;
            public OrderMatchState()
            {
            }

            /// <summary>
            /// Both predicates compare a child's OrderId with the captured Order.Id, which picks
            /// one order's results out of a flat list.
            /// </summary>
            internal bool IsSameOrderMicrobiology(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId == Order.Id;
            }

            internal bool IsSameOrderResult(OrderResultDTO result)
            {
                return result.OrderId == Order.Id;
            }
        }

        private sealed class GridRefreshState
        {
            public IEnumerable<OrderDTO> Orders;
            public OrderResultGridConfigurator Form;
            public GridRefreshState()
            {
            }

            internal void RefreshGridRows()
            {
                // Materialises Orders once, so a lazy source is not re-evaluated during the loop.
                List<OrderDTO> orders = Orders.ToList();
                GridView view = Form.orderGrid.GetGridView();
                foreach (OrderDTO current in orders)
                {
                    OrderDTO order = current;
                    // SingleOrDefault throws if orderList holds two orders with this Id. Incoming
                    // orders that are not found in orderList are skipped.
                    OrderDTO existing = Form.orderList.SingleOrDefault(o => o.Id == order.Id);
                    if (existing != null)
                    {
                        // Fields are copied into the instance already held by orderList instead of
                        // replacing it, so that object keeps its identity and only its row needs
                        // redrawing.
                        existing.Comments = order.Comments;
                        existing.PatientCode = order.PatientCode;
                        existing.Results = order.Results;
                        existing.MicrobiologyResults = order.MicrobiologyResults;
                        existing.IsLoaded = true;
                        int index = Form.orderList.IndexOf(existing);
                        // Maps the list index to the grid's row handle, which can differ from the
                        // index when the view is sorted or grouped. The validity check skips rows
                        // the view cannot show, such as filtered-out ones.
                        int rowHandle = view.GetRowHandle(index);
                        if (view.IsValidRowHandle(rowHandle))
                        {
                            view.RefreshRow(rowHandle);
                        }
                    }
                }
            }
        }

        private sealed class OrderIdMatchState
        {
            public OrderDTO Order;
            public OrderIdMatchState()
            {
            }

            internal bool MatchesOrderId(OrderDTO order)
            {
                return order.Id == Order.Id;
            }
        }

        /// <summary>
        /// The four flags are passed unchanged to AllOrderPendingOrUnreleased with the captured
        /// ids.
        /// </summary>
        private sealed class PendingOrdersQueryState
        {
            public OrderResultGridConfigurator Form;
            public System.Collections.Generic.IEnumerable<int> OrderIds;
            public bool IncludePending;
            public bool IncludeUnreleased;
            public bool IncludeAmended;
            public bool IncludeRejected;
            public PendingOrdersQueryState()
            {
            }

            internal bool QueryPendingOrUnreleased()
            {
                // A fresh service is created for each query. The using block disposes it even if
                // the query throws.
                using (MIVITIX.Core.BusinessLogic.Services.Results.InquiryService service = Form.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Results.InquiryService>())
                {
                    return service.AllOrderPendingOrUnreleased(OrderIds, IncludePending, IncludeUnreleased, IncludeAmended, IncludeRejected);
                }
            }
        }

        private sealed class BackgroundValidationClosure
        {
            public OrderResultGridConfigurator Form;
            public System.Collections.Generic.IEnumerable<int> OrderIds;
            public BackgroundValidationClosure()
            {
            }

            internal bool HasTestReleased()
            {
                // The service is created per call and disposed by the using block. The answer
                // comes from HaveTestReleased for the captured ids.
                using (MIVITIX.Core.BusinessLogic.Services.Results.InquiryService service = Form.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Results.InquiryService>())
                {
                    return service.HaveTestReleased(OrderIds);
                }
            }
        }

        private sealed partial class BatchedOrderLoadState
        {
            public System.Collections.Generic.IList<int> OrderIds;
            public OrderResultGridConfigurator Form;
            public List<OrderDTO> Orders;
            public Func<System.Collections.Generic.IEnumerable<int>, IEnumerable<OrderDTO>> BatchLoader;
            public BatchedOrderLoadState()
            {
            }

            internal List<OrderDTO> LoadOrdersInBatches()
            {
                // Orders are loaded one id group at a time, as produced by Split(1000), and the
                // results are flattened into a single list. On the first call BatchLoader is null,
                // so FilterOrdersByIds is assigned to it and reused on later calls.
                return OrderIds.Split(1000).SelectMany(BatchLoader ?? (BatchLoader = new Func<System.Collections.Generic.IEnumerable<int>, IEnumerable<OrderDTO>>(FilterOrdersByIds))).ToList();
            }
        }
    }
}
