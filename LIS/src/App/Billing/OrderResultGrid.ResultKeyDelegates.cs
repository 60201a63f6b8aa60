/*
 * Supplies the order-result grid with small projection and predicate methods, held on one cached
 * instance so they can be passed as delegates for column setup, grouping call rules by rule id and
 * name, and filtering results by test and result type. BatchLoadState reloads a set of orders:
 * GetOrdersInBatches cuts the ids into chunks and queries the inquiry service once per chunk.
 * SyncOrdersIntoGrid then copies the fresh values onto the matching orders already bound to the
 * grid, refreshes their visible rows and queues their ids on the order loader. Owner, OrderIds and
 * Orders must be assigned before these calls, because GetOrdersInBatches returns its list without
 * storing it in Orders.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

#endregion

namespace App.Billing
{
    internal partial class OrderResultGrid : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Sets up a boolean column with header and cells centred both ways, and turns off both
            /// the auto-filter row and column filtering for it.
            /// </summary>
            internal void ConfigureCenteredColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, bool> column)
            {
                column.WithCaption(ResourceStrings.GetString2(249879)).WithHeaderAndCellAlignment(HorzAlignment.Center, VertAlignment.Center).WithAutoFilter(false).WithAllowFilter(false);
            }

            internal void SetColumnCaption(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(249735));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, TestStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).WithHeaderAndCellAlignment(HorzAlignment.Near, VertAlignment.Center);
            }

            /// <summary>
            /// Gives the column a caption but hides it, so it exists in the view without being
            /// shown until made visible.
            /// </summary>
            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<OrderMicrobiologyResultDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(6981)).WithVisible(false);
            }

            /// <summary>
            /// A null CallRules list and an empty one both give false, so only a result with at
            /// least one call rule counts.
            /// </summary>
            internal bool HasCallRules(OrderMicrobiologyResultDTO result)
            {
                if (result.CallRules != null) return System.Linq.Enumerable.Any<CallOrderResultDTO>(result.CallRules);
                return false;
            }

            /// <summary>
            /// The result is ignored; every row asking for an alert colour gets red.
            /// </summary>
            internal System.Drawing.Color GetAlertColor(OrderMicrobiologyResultDTO result)
            {
                return System.Drawing.Color.Red;
            }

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

            internal int GetResultItemId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetMicrobiologyResultId(OrderMicrobiologyResultDTO result)
            {
                return result.Id;
            }

            internal int GetOrderResultRowId(OrderResultDTO result)
            {
                return result.Id;
            }

            internal int GetResultClientId(OrderResultDTO result)
            {
                return result.ClientId;
            }

            internal bool HasNoPatientCode(OrderDTO order)
            {
                return string.IsNullOrEmpty(order.PatientCode);
            }

            internal int GetOrderId(OrderDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Identity projection, for a call site that expects a selector over plain ints.
            /// </summary>
            internal int PassThroughId(int id)
            {
                return id;
            }

            internal int GetCallResultId(CallOrderResultDTO callRule)
            {
                return callRule.ResultId;
            }

            /// <summary>
            /// Pairs the rule id with its display name so call rules can be grouped on both
            /// together; GetCallRuleName reads the name back from the group key.
            /// </summary>
            internal CallRoute<int, string> CreateCallRuleKey(CallOrderResultDTO callRule)
            {
                return new CallRoute<int, string>(callRule.CallRuleId, callRule.CallName);
            }

            internal string GetCallRuleName(System.Linq.IGrouping<CallRoute<int, string>, CallOrderResultDTO> group)
            {
                return group.Key.CallName;
            }

            internal int GetCallResultKey(CallOrderResultDTO callRule)
            {
                return callRule.ResultId;
            }

            internal CallRoute<int, string> CreateCallRuleGroupKey(CallOrderResultDTO callRule)
            {
                return new CallRoute<int, string>(callRule.CallRuleId, callRule.CallName);
            }

            internal string GetCallGroupName(System.Linq.IGrouping<CallRoute<int, string>, CallOrderResultDTO> group)
            {
                return group.Key.CallName;
            }

            internal int GetOrderClientId(OrderDTO order)
            {
                return order.ClientId;
            }

            internal int GetCallOrderId(CallOrderResultDTO callRule)
            {
                return callRule.OrderId;
            }

            internal int GetOrderRowId(OrderDTO order)
            {
                return order.Id;
            }

            internal System.Collections.Generic.IEnumerable<OrderResultDTO> GetOrderResults(OrderDTO order)
            {
                return order.Results;
            }

            /// <summary>
            /// Calculation and Comment tests give false; every other test type, Header and Group
            /// included, gives true.
            /// </summary>
            internal bool IsStandardTest(OrderResultDTO result)
            {
                if (result.TestType != TestType.Calculation) return result.TestType != TestType.Comment;
                return false;
            }

            /// <summary>
            /// True for Header or Group, the layout rows; false for any other type.
            /// </summary>
            internal bool IsSpecialTestType(OrderResultDTO result)
            {
                if (result.TestType != TestType.Header) return result.TestType == TestType.Group;
                return true;
            }

            /// <summary>
            /// Both conditions must hold: a Microbiology test with a Numeric result type gives
            /// true, while a Microbiology test with a Text result, or a Numeric test, gives false.
            /// </summary>
            internal bool IsNumericBatchTest(OrderResultDTO result)
            {
                if (result.TestType == TestType.Microbiology) return result.ResultType == ResultType.Numeric;
                return false;
            }

            internal System.Collections.Generic.IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResults(OrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            internal bool IsQualitativeTest(OrderResultDTO result)
            {
                return result.TestType == TestType.Qualitative;
            }

            /// <summary>
            /// Numeric or Alphanumeric tests whose result type is anything but Text. For Numeric
            /// tests this and IsTextResult split the cases: Text goes to IsTextResult and every
            /// other result type comes here.
            /// </summary>
            internal bool RequiresNonTextResult(OrderResultDTO result)
            {
                if (result.TestType == TestType.Numeric || result.TestType == TestType.Alphanumeric) return result.ResultType != ResultType.Text;
                return false;
            }

            internal bool IsTextResult(OrderResultDTO result)
            {
                if (result.TestType == TestType.Numeric) return result.ResultType == ResultType.Text;
                return false;
            }

            /// <summary>
            /// Same null-or-empty rule as HasCallRules, taking the general result type instead of
            /// the microbiology one.
            /// </summary>
            internal bool HasOrderCallRules(OrderResultDTO result)
            {
                if (result.CallRules != null) return System.Linq.Enumerable.Any<CallOrderResultDTO>(result.CallRules);
                return false;
            }

            internal bool HasMicrobiologyCallRules(OrderMicrobiologyResultDTO result)
            {
                if (result.CallRules != null) return System.Linq.Enumerable.Any<CallOrderResultDTO>(result.CallRules);
                return false;
            }

            /// <summary>
            /// Builds a plain result row from a microbiology result so both kinds can go through
            /// the same result handling. Only id, test code, name, call rules and the formatted
            /// rule name are carried over; TestType is forced to Microbiology, and every other
            /// property keeps its initializer default.
            /// </summary>
            internal OrderResultDTO ConvertToOrderResult(OrderMicrobiologyResultDTO result)
            {
                return new OrderResultDTO
                {
                    Id = result.Id,
                    TestCode = result.TestCode,
                    TestName = result.TestName,
                    TestType = TestType.Microbiology,
                    CallRules = result.CallRules,
                    CallRuleNameFormatted = result.CallRuleNameFormatted
                };
            }

            internal int GetResultOrderId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderKey(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultParentId(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetMicrobiologyOrderId(OrderMicrobiologyResultDTO result)
            {
                return result.OrderId;
            }

            internal int GetResultOrderRef(OrderResultDTO result)
            {
                return result.OrderId;
            }

            internal System.Collections.Generic.IEnumerable<OrderResultDTO> GetOrderResultList(OrderDTO order)
            {
                return order.Results;
            }

            internal System.Collections.Generic.IEnumerable<CallOrderResultDTO> GetResultCallRules(OrderResultDTO result)
            {
                return result.CallRules;
            }

            internal int GetCallRuleId2(CallOrderResultDTO callRule)
            {
                return callRule.CallRuleId;
            }

            internal System.Collections.Generic.IEnumerable<OrderMicrobiologyResultDTO> GetOrderMicrobiologyList(OrderDTO order)
            {
                return order.MicrobiologyResults;
            }

            internal System.Collections.Generic.IEnumerable<CallOrderResultDTO> GetMicrobiologyCallRules(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules;
            }

            internal int GetCallRuleKey(CallOrderResultDTO callRule)
            {
                return callRule.CallRuleId;
            }

            /// <summary>
            /// Only tests for null: an empty list still gives true, unlike HasOrderCallRules.
            /// </summary>
            internal bool HasCallRuleList(OrderResultDTO result)
            {
                return result.CallRules != null;
            }

            internal bool HasMicrobiologyCallRuleList(OrderMicrobiologyResultDTO result)
            {
                return result.CallRules != null;
            }

            internal int GetDestinationId(Destination destination)
            {
                return destination.Id;
            }

            /// <summary>
            /// Zero and negative values give false.
            /// </summary>
            internal bool IsPositive(int value)
            {
                return value > 0;
            }

            internal int GetDestinationKey(Destination destination)
            {
                return destination.Id;
            }

            internal int GetCallId(CallOrderResultDTO callRule)
            {
                return callRule.CallId;
            }

            internal int GetCallIdentifier(CallOrderResultDTO callRule)
            {
                return callRule.CallId;
            }
        }

        /// <summary>
        /// Holds what one reload pass shares: the ids to fetch, the grid that owns the orders, the
        /// loaded orders and a lazily created chunk loader.
        /// </summary>
        private sealed class BatchLoadState
        {
            public IList<int> OrderIds;
            public OrderResultGrid Owner;
            public System.Collections.Generic.List<OrderDTO> Orders;
            /// <summary>
            /// Set on the first GetOrdersInBatches call and reused afterwards, so each instance
            /// builds the delegate only once.
            /// </summary>
            public System.Func<System.Collections.Generic.IEnumerable<int>, System.Collections.Generic.IEnumerable<OrderDTO>> batchLoader;
            public BatchLoadState()
            {
            }

            /// <summary>
            /// Splits the ids and runs LoadOrdersForIds on each chunk; SelectMany joins the chunk
            /// results in chunk order. ToList runs every deferred chunk query now, so all service
            /// calls have finished when this returns.
            /// </summary>
            internal System.Collections.Generic.List<OrderDTO> GetOrdersInBatches()
            {
                IEnumerable<IEnumerable<int>> idChunks = this.OrderIds.Split(1000);
                System.Func<IEnumerable<int>, IEnumerable<OrderDTO>> loadChunk = this.batchLoader;
                if (loadChunk == null)
                {
                    loadChunk = this.batchLoader = new System.Func<IEnumerable<int>, IEnumerable<OrderDTO>>(this.LoadOrdersForIds);
                }

                return idChunks.SelectMany(loadChunk).ToList<OrderDTO>();
            }

            /// <summary>
            /// Returns a deferred query: GetAll and the Where filter run only when the result is
            /// enumerated. For the chunk {4, 9} it yields the orders from GetAll whose Id is 4 or
            /// 9, in the order GetAll returns them. Ids missing from the service are skipped
            /// without error.
            /// </summary>
            internal IEnumerable<OrderDTO> LoadOrdersForIds(IEnumerable<int> ids)
            {
                // The ids are held on a separate object that the filter lambda reads.
                OrderResultGrid.IdBatch batch = new OrderResultGrid.IdBatch();
                batch.Ids = ids;
                return this.Owner.inquiryService.GetAll().Where<OrderDTO>(order => batch.Ids.Contains(order.Id));
            }

            /// <summary>
            /// Writes reloaded values into the order objects the grid already holds, rather than
            /// replacing them, so the grid's data source keeps the same instances.
            /// </summary>
            internal void SyncOrdersIntoGrid()
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = this.Owner.mainGridLoader.GetGridView();
                using (System.Collections.Generic.List<OrderDTO>.Enumerator enumerator = this.Orders.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // A new matcher per order, so each lookup tests against that loaded order
                        // only.
                        OrderResultGrid.OrderIdMatcher matcher = new OrderResultGrid.OrderIdMatcher();
                        matcher.Order = enumerator.Current;
                        // SingleOrDefault gives null when no grid order matches, and throws if
                        // more than one does.
                        OrderDTO orderDTO = this.Owner.orders.SingleOrDefault<OrderDTO>(new System.Func<OrderDTO, bool>(matcher.Matches));
                        if (orderDTO != null)
                        {
                            // Only these fields are copied; any other property of the grid's order
                            // keeps its old value.
                            orderDTO.Id = matcher.Order.Id;
                            orderDTO.Code = matcher.Order.Code;
                            orderDTO.Client = matcher.Order.Client;
                            orderDTO.Unit = matcher.Order.Unit;
                            orderDTO.LastName = matcher.Order.LastName;
                            orderDTO.FirstName = matcher.Order.FirstName;
                            orderDTO.BirthDate = matcher.Order.BirthDate;
                            orderDTO.OrderDate = matcher.Order.OrderDate;
                            orderDTO.Status = matcher.Order.Status;
                            orderDTO.CollectionDate = matcher.Order.CollectionDate;
                            orderDTO.Tests = matcher.Order.Tests;
                            // The list index is taken as the data-source index, and GetRowHandle
                            // turns it into the view's row handle.
                            int orderIndex = this.Owner.orders.IndexOf(orderDTO);
                            int handle = gridView.GetRowHandle(orderIndex);
                            // A row outside the view, such as one hidden by a filter, gets an
                            // invalid handle and is skipped; its data was still updated above.
                            if (gridView.IsValidRowHandle(handle))
                            {
                                gridView.RefreshRow(handle);
                            }
                        }
                    }
                }

                // Every loaded order is queued, whether or not a grid order matched it. The id
                // selector is cached in a static field the first time it is needed and reused
                // after that. The projection is deferred, so the ids are read when AddToLoad
                // enumerates it.
                this.Owner.orderLoader.AddToLoad(this.Orders.Select<OrderDTO, int>((OrderResultGrid.DelegateCache.OrderIntSelector3 ?? (OrderResultGrid.DelegateCache.OrderIntSelector3 = new System.Func<OrderDTO, int>(OrderResultGrid.DelegateCache.Instance.GetOrderRowId)))));
            }
        }

        /// <summary>
        /// Carries one chunk's ids into the filter lambda of LoadOrdersForIds.
        /// </summary>
        private sealed class IdBatch
        {
            public IEnumerable<int> Ids;
            public IdBatch()
            {
            }
        }
    }
}
