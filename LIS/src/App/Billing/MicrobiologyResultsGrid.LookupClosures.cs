/*
 * Holds part of the microbiology results grid: single-field predicate classes, an async factory, a
 * step that copies published collection sites onto loaded orders, and a routine that builds text
 * lines describing result differences between orders. Each predicate class has its field set
 * first, and then its method is passed to a LINQ query. AssignCollectionSites marks the orders it
 * fills as loaded, and BuildComparisonLines reads that flag to decide which orders still need
 * priority loading before comparing.
 */
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CultureQuantityDTO = LIS.Express.ViewModels.Results.Microbiology.CultureQuantityDTO;

namespace App.Billing
{
    internal partial class MicrobiologyResultsGrid : ResultEntryForm3
    {
        private sealed partial class CollectionSiteAssigner
        {
            /// <summary>
            /// Looks up one order per item. SingleOrDefault throws if two orders share the item's
            /// Id, and an item with no matching MicrobiologyResultEntity is skipped.
            /// </summary>
            internal void AssignCollectionSites()
            {
                foreach (var item in Items)
                {
                    // A fresh matcher per item lets MatchesId compare against the current item
                    // rather than a shared variable.
                    var matcher = new ResultIdMatcher { Target = item };
                    if (Loader.OrderDataSource.SingleOrDefault(matcher.MatchesId) is MicrobiologyResultEntity order)
                    {
                        // Only items that are MicrobiologyAlertModel are copied; other item types
                        // leave the order untouched and not marked loaded.
                        if (matcher.Target is MicrobiologyAlertModel publishedOrder)
                        {
                            order.ShowMicrobiologyAlert = publishedOrder.ShowMicrobiologyAlert;
                            // The list is built once and the same instance is assigned to every
                            // result of the order.
                            var collectionSiteIds = publishedOrder.CollectionSites.Select(a => a.Id).ToList();
                            foreach (var r in order.Results)
                            {
                                if (r is MicrobiologyResultModel result)
                                {
                                    result.OrderCollectionSites = collectionSiteIds;
                                }
                            }
                            // Clearing before re-adding makes the order's sites mirror the
                            // published ones instead of piling up duplicates across repeated
                            // calls.
                            order.CollectionSites.Clear();
                            foreach (var d in publishedOrder.CollectionSites)
                            {
                                order.CollectionSites.Add(d);
                            }
                            // BuildComparisonLines treats orders without this flag as pending and
                            // queues them for loading.
                            order.IsLoaded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Target must be assigned before MatchesId is used, because the method reads Target.Id.
        /// </summary>
        private sealed class ResultIdMatcher
        {
            public OrderResultBase Target;

            internal bool MatchesId(PatientOrder order)
            {
                return order.Id == Target.Id;
            }
        }

        /// <summary>
        /// Contains is a linear scan of TestIds for every result tested.
        /// </summary>
        private sealed class SelectedOrderIdsContext
        {
            public List<int> TestIds;

            internal bool MatchesTestId(EditableResult result)
            {
                return TestIds.Contains(result.TestId);
            }
        }

        private sealed class ClientLookupContext
        {
            public List<int> Ids;

            /// <summary>
            /// Matches orders whose Id appears in Ids; TestIds-style lists must be set before use.
            /// </summary>
            internal bool ContainsId(MicrobiologyResultEntity order)
            {
                return Ids.Contains(order.Id);
            }
        }

        private sealed class ItemIdMatcher
        {
            public MicrobiologyAlertModel Target;

            internal bool MatchesId(ClientOrderPair<int, int> pair)
            {
                return pair.Id == Target.Id;
            }
        }

        private sealed class ClientInfoContext
        {
            public int? ClientId;

            internal bool MatchesClient(ClientAdditionalInfoDTO info)
            {
                return info.Id == ClientId;
            }
        }

        private sealed class CultureQuantityFilter
        {
            public OrganismFinalResultDetails Organism;

            /// <summary>
            /// Pairs an organism's final result with its culture quantity by comparing ids.
            /// </summary>
            internal bool MatchesCultureQuantity(CultureQuantityDTO quantity)
            {
                return quantity.Id == Organism.CultureQuantityId;
            }
        }

        private sealed class FindingContext
        {
            public FindingPreliminaryResultDetails FindingPreliminary;

            /// <summary>
            /// Does the same lookup as the organism filter, but for a preliminary finding.
            /// </summary>
            internal bool MatchesPreliminaryCultureQuantity(CultureQuantityDTO quantity)
            {
                return quantity.Id == FindingPreliminary.CultureQuantityId;
            }
        }

        public static async Task<MicrobiologyResultsGrid> CreateAsync(IEnumerable<int> idsToLoad, IEnumerable<int> extraIds, IEnumerable<int> optionalIds, SelectionOptions siteLoader)
        {
            // Results are loaded before the grid is returned, so callers get a populated instance.
            // Null extra or optional sequences become empty; idsToLoad is passed through
            // unchanged.
            var loader = new MicrobiologyResultsGrid(siteLoader);
            await loader.LoadResultsAsync(idsToLoad, extraIds ?? Enumerable.Empty<int>(), optionalIds ?? Enumerable.Empty<int>());
            return loader;
        }

        /// <summary>
        /// Returns an empty sequence when no results are given; otherwise it collects lines from a
        /// pairwise pass over loaded orders and then from the service comparison.
        /// </summary>
        public async Task<IEnumerable<string>> BuildComparisonLines(IReadOnlyCollection<MicrobiologyResultModel> orders)
        {
            var context = new ComparisonContext();
            if (!orders.Any())
            {
                return Enumerable.Empty<string>();
            }
            // Duplicate order ids collapse, for example results with OrderIds 5, 5 and 7 give [5,
            // 7].
            context.OrderIds = orders.Select(a => a.OrderId).Distinct().ToList();
            List<MicrobiologyResultEntity> matchedOrders = orderItems.Where(context.ContainsOrderId).ToList();
            // This covers every unloaded order in orderItems, not just the matched ones. Ids are
            // queued highest first, so 3, 9 and 4 become 9, 4, 3.
            List<int> pendingIds = orderItems.Where(a => !a.IsLoaded).Select(a => a.Id).OrderByDescending(a => a).ToList();
            if (pendingIds.Any())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394171), false, false, ParentFormState.Locked);
                await ResultLoader3.AddToLoadWithPriority(pendingIds, CancelSource.Token);
                SplashHelper.CloseSplash(true);
            }
            var critialResultDetails = new List<string>();
            foreach (var order in matchedOrders)
            {
                // Each line pairs the current order's code with another order's code and one
                // differing detail, joined by resource separator text.
                var filter = new OrderFilterClosure { CurrentOrder = order };
                var orderResults = LISMapper.Instance.Mapper.Map<IEnumerable<ResultMicrobiologyComparisonDTO>>(filter.CurrentOrder.Results).ToList();
                foreach (var other in orderItems.Where(filter.IsDuplicateOrder))
                {
                    var otherResults = LISMapper.Instance.Mapper.Map<IEnumerable<ResultMicrobiologyComparisonDTO>>(other.Results).ToList();
                    foreach (var detail in MicrobiologyResultServices.GetDistinctResults(orderResults, otherResults))
                    {
                        critialResultDetails.Add(filter.CurrentOrder.Code + ResourceStrings.GetString2(397866) + other.Code + ResourceStrings.GetString2(397875) + detail + ResourceStrings.GetString2(105926));
                    }
                }
            }

            // The service instance lives only for the second pass and is disposed when the method
            // returns.
            context.Services = ProviderService.Create<MicrobiologyResultServices>();
            using (context.Services)
            {
                context.ComparisonItems = LISMapper.Instance.Mapper.Map<
                    IEnumerable<OrderMicrobiologyComparisonDTO>>
                    (matchedOrders).ToList();
                context.ClientIds = orderItems.Select(a => a.Id).ToList();

                // The comparison runs on a thread-pool thread, so the awaiting caller's thread is
                // not blocked while it works.
                var distinctTaskResultDetails = await Task.Run(() => context.GetDistinctOrderResults());

                foreach (var result in distinctTaskResultDetails)
                {
                    foreach (var detail in result.DistinctTests)
                    {
                        critialResultDetails.Add(result.OrderCode1 + ResourceStrings.GetString2(397866) + result.OrderCode2 + ResourceStrings.GetString2(397875) + detail + ResourceStrings.GetString2(105926));
                    }
                }
                // Lines from the pairwise pass come before the lines from the service comparison.
                return critialResultDetails;
            }
        }
    }
}
