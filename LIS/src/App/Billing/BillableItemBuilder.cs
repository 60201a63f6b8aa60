namespace App.Billing
{
    using MIVITIX.LIS.Billing.HL7.Model;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Static class that implements helper methods for the IUnitOfWork interface
    /// </summary>
    internal static partial class BillableItemBuilder
    {
        /// <summary>
        /// Build the list test to be exported
        /// </summary>
        /// <param name="unitOfWork">IUnitOfWork instance</param>
        /// <param name="order">Order to be extracted</param>
        /// <param name="exportMode">Indicate the export mode</param>
        /// <param name="context">Indicate the type of linking for exported items</param>
        /// <param name="includeInactive">Determine whether the data will be persisted</param>
        /// <returns>List of BilleableItems</returns>
        public static IEnumerable<BilleableItem> ExportBillableItems(
            this IUnitOfWork unitOfWork, 
            Order order, 
            HL7BillingTestExportMode exportMode, 
            ConfirmResult context,
            bool includeInactive = true)
        {
            // This is an iterator, so nothing is collected or recorded until the caller enumerates
            // the result. Each billing marker is added to order.HL7FT1BilleableItems only as its
            // item is pulled. Enumerating twice records and yields everything again, and stopping
            // early leaves the markers only partly added.
            foreach (var ft in BuildBillableItems(unitOfWork, order, exportMode, context, includeInactive))
            {
                yield return ft;
            }
        }

        /// <summary>
        /// Build the list of billable items of the order
        /// </summary>
        /// <param name="unitOfWork">IUnitOfWork instance</param>
        /// <param name="order">Order to be extracted</param>
        /// <param name="exportMode">Indicate the export mode</param>
        /// <param name="mode">Indicate the type of linking for exported items</param>
        /// <param name="filterByRule">Determine whether the data will be persisted</param>
        /// <returns>List of BilleableItems</returns>
        internal static IEnumerable<BilleableItem> BuildBillableItems(
            IUnitOfWork unitOfWork,
            Order order,
            HL7BillingTestExportMode exportMode,
            ConfirmResult mode,
            bool filterByRule)
        {
            // filterByRule is the same flag under another name. It decides whether markers are
            // added, not which items are yielded.
            foreach (var ft in CollectBillableItems(unitOfWork, order, exportMode, mode, filterByRule))
            {
                yield return ft;
            }
        }

        /// <summary>
        /// Collect the billable items of the order
        /// </summary>
        /// <param name="unitOfWork">IUnitOfWork instance</param>
        /// <param name="order">Order to be extracted</param>
        /// <param name="billingMode">Indicate the export mode</param>
        /// <param name="exportScope">Indicate the type of linking for exported items</param>
        /// <param name="includeAll">Determine whether the data will be persisted</param>
        /// <returns>List of BilleableItems</returns>
        internal static IEnumerable<BilleableItem> CollectBillableItems(
            IUnitOfWork unitOfWork,
            Order order,
            HL7BillingTestExportMode billingMode,
            ConfirmResult exportScope,
            bool includeAll)
        {
           
            // billing by test
            if (order.AddTestBillableItem(0, billingMode, exportScope, true))
            {
                // This section is gated by a Result marker with TestId 0 for this export mode. Its
                // gate call always passes persist as true, so the first run adds that marker. With
                // Confirm, a later run in the same mode finds it and skips every test item. With
                // any other mode the gate always returns true.
                var fts = CollectTestItems(0, order, 0, billingMode, exportScope, includeAll, unitOfWork);
                foreach (var ft in fts)
                {
                    yield return ft;
                }
            }

            // billing by Batch
            {
                // Panel and organism sections have no gate. Their Add helpers always add a marker
                // when one is missing, whatever the persist flag is.
                var fts = CollectOrganismPanelItems(unitOfWork, order, exportScope);
                foreach (var ft in fts)
                {
                    yield return ft;
                }
            }

            // billing by Organism
            {
                var fts = CollectOrganismItems(unitOfWork, order, exportScope);
                foreach (var ft in fts)
                {
                    yield return ft;
                }
            }
            
            // billing by Additional Fee
            if (order.AddAdditionalFeeItem(0, exportScope, includeAll))
            {
                // The gate uses fee id 0, so it shares one marker for the whole order and ignores
                // the export mode. With Confirm, additional fees are collected only once per
                // order.
                var fts = CollectAdditionalFeeItems(unitOfWork, order, exportScope, includeAll);
                foreach (var ft in fts)
                {
                    yield return ft;
                }
            }

            // billing by Travel Fee
            if (order.AddTravelFeeItem(0, exportScope, includeAll))
            {
                // The travel gate also uses id 0, independent of export mode. The additional fee
                // gate does not stop this section, because the two marker types are separate.
                var fts = unitOfWork.CollectTravelFeeItems(order, exportScope, includeAll);
                foreach (var ft in fts)
                {
                    yield return ft;
                }
            }
        }

        /// <summary>
        /// Add testing references
        /// </summary>
        /// <param name="extractOrder">Order entity</param>
        /// <param name="resultId">PK of the result to be extracted</param>
        /// <param name="exportMode">Identify why mode the testing will be extracted</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <param name="persist">Determine whether the data will be persisted</param>
        /// <returns>True if the action was successful</returns>
        private static bool AddTestBillableItem(this Order extractOrder, int resultId, HL7BillingTestExportMode exportMode, ConfirmResult mapping, bool persist)
        {
            // Both branches add the same marker. They differ only in the return value when a match
            // already exists: Confirm reports false so the caller skips the section, and any other
            // mode reports true.
            if (mapping == ConfirmResult.Confirm)
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.TestId == resultId && t.Type == BillableType.Result && t.Mode == exportMode))
                {
                    // Operation is no success
                    return false;
                }

                // Only for unexported
                if (persist == true)
                {
                    var testing = new HL7FT1BilleableItem
                    {
                        TestId = resultId,
                        Type = BillableType.Result,
                        Mode = exportMode,
                        ExportedDatetime = DateTime.Now
                    };
                    extractOrder.HL7FT1BilleableItems.Add(testing);
                }
            }
            else
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.TestId == resultId && t.Type == BillableType.Result && t.Mode == exportMode))
                {
                    // Outside Confirm, an existing marker counts as success, so export continues
                    // and may repeat.
                    return true;
                }

                if (persist == true)
                {
                    var testing = new HL7FT1BilleableItem
                    {
                        TestId = resultId,
                        Type = BillableType.Result,
                        Mode = exportMode,
                        ExportedDatetime = DateTime.Now
                    };
                    extractOrder.HL7FT1BilleableItems.Add(testing);
                }
            }

            // Setting operation success to true
            return true;
        }

        /// <summary>
        /// Add testing references
        /// </summary>
        /// <param name="extractOrder">Order entity</param>
        /// <param name="testId">PK of the test to be extracted</param>
        /// <param name="exportMode">Identify why mode the testing will be extracted</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <param name="persist">Determine whether the data will be persisted</param>
        /// <returns>True if the action was successful</returns>
        private static bool AddTestChargeItem(this Order extractOrder, int testId, HL7BillingTestExportMode exportMode, ConfirmResult mapping, bool persist)
        {
            // The duplicate check matches test id, Type Test and the export mode. The same test
            // exported in another mode is treated as new.
            if (mapping == ConfirmResult.Confirm)
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.TestId == testId && t.Type == BillableType.Test && t.Mode == exportMode))
                {
                    // Operation is no success
                    return false;
                }

                // Only for unexported
                if (persist == true)
                {
                    var testing = new HL7FT1BilleableItem
                    {
                        TestId = testId,
                        Type = BillableType.Test,
                        Mode = exportMode,
                        ExportedDatetime = DateTime.Now
                    };
                    extractOrder.HL7FT1BilleableItems.Add(testing);
                }
            }
            else
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.TestId == testId && t.Type == BillableType.Test && t.Mode == exportMode))
                {
                    // Outside Confirm, finding an existing marker still returns true.
                    return true;
                }

                if (persist == true)
                {
                    var testing = new HL7FT1BilleableItem
                    {
                        TestId = testId,
                        Type = BillableType.Test,
                        Mode = exportMode,
                        ExportedDatetime = DateTime.Now
                    };
                    extractOrder.HL7FT1BilleableItems.Add(testing);
                }
            }

            // Setting operation success to true
            return true;
        }

        /// <summary>
        /// Return the testing contained in the additional fee list
        /// </summary>
        /// <param name="unitOfWork">UnitOfWork instance</param>
        /// <param name="order">Order to extract</param>
        /// <param name="mode">Indicate the type of linking for exported items</param>
        /// <param name="includeAll">Define if this operation will be persisted in LIS</param>
        /// <returns>List of BilleableItem</returns>
        internal static IEnumerable<BilleableItem> CollectAdditionalFeeItems(IUnitOfWork unitOfWork, Order order, ConfirmResult mode, bool includeAll)
        {
            return GetAdditionalFeeItems(unitOfWork, order, mode, includeAll);
        }

        /// <summary>
        /// Add an additional fee reference
        /// </summary>
        /// <param name="extractOrder">Order to be extracted</param>
        /// <param name="additionalFeeId">PK of the additional fee to be exported</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <param name="persist">Determine whether the data will be persisted</param>
        /// <returns>True is the action was successful</returns>
        private static bool AddAdditionalFeeItem(this Order extractOrder, int additionalFeeId, ConfirmResult mapping, bool persist)
        {
            // AdditionalFee markers carry no Mode, so one marker per fee id blocks it in every
            // export mode.
            if (mapping == ConfirmResult.Confirm)
            {
                // Checck if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.AdditionalFeeId == additionalFeeId && t.Type == BillableType.AdditionalFee))
                {
                    // Operation is no success
                    return false;
                }

                // Only unexported
                if (persist == true)
                {
                    // TestId is left unset, which keeps this marker from matching test lookups.
                    var additionalFee = new HL7FT1BilleableItem
                    {
                        AdditionalFeeId = additionalFeeId,
                        Type = BillableType.AdditionalFee,
                        ExportedDatetime = DateTime.Now
                    };

                    extractOrder.HL7FT1BilleableItems.Add(additionalFee);
                }
            }
            else if (!extractOrder.HL7FT1BilleableItems.Any(t => t.AdditionalFeeId == additionalFeeId && t.Type == BillableType.AdditionalFee))
            {
                // Only unexported
                if (persist == true)
                {
                    var additionalFee = new HL7FT1BilleableItem
                    {
                        AdditionalFeeId = additionalFeeId,
                        Type = BillableType.AdditionalFee,
                        ExportedDatetime = DateTime.Now
                    };

                    extractOrder.HL7FT1BilleableItems.Add(additionalFee);
                }
            }

            // Setting operation success to true
            return true;
        }

        /// <summary>
        /// Return the travel fees of the order as billable items.
        /// </summary>
        /// <param name="unitOfWork">UnitOfWork instance</param>
        /// <param name="order">Order to extract</param>
        /// <param name="scope">Indicate the type of linking for exported items</param>
        /// <param name="includeUnbilled">Define if this operation will be persisted in LIS</param>
        /// <returns>List of BilleableItem</returns>
        internal static IEnumerable<BilleableItem> CollectTravelFeeItems(this IUnitOfWork unitOfWork, Order order, ConfirmResult scope, bool includeUnbilled)
        {
            return TravelFeeBillableItems(order, scope, unitOfWork, includeUnbilled);
        }

        /// <summary>
        /// Add a travel fee reference
        /// </summary>
        /// <param name="extractOrder">Order to be extracted</param>
        /// <param name="travelFeeId">PK of the travel fee to be exported</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <param name="persist">Determine whether the data will be persisted</param>
        /// <returns>True is the action was successful</returns>
        private static bool AddTravelFeeItem(this Order extractOrder, int travelFeeId, ConfirmResult mapping, bool persist)
        {

            // Travel markers carry no Mode and are keyed by travel fee id only.
            if (mapping == ConfirmResult.Confirm)
            {
                // Checck if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.TravelFeeId == travelFeeId && t.Type == BillableType.TravelFee))
                {
                    // Operation is no success
                    return false;
                }

                // Only unexported
                if (persist == true)
                {
                    var additionalFee = new HL7FT1BilleableItem
                    {
                        TravelFeeId = travelFeeId,
                        Type = BillableType.TravelFee,
                        ExportedDatetime = DateTime.Now
                    };

                    extractOrder.HL7FT1BilleableItems.Add(additionalFee);
                }

                // Setting operation success to true
                return true;
            }
            else
            {
                // Checck if already exported (only unexported)
                if (!extractOrder.HL7FT1BilleableItems.Any(t => t.TravelFeeId == travelFeeId && t.Type == BillableType.TravelFee))
                {
                    // When persist is false, nothing is recorded and the method still returns
                    // true.
                    if (persist == true)
                    {
                        var additionalFee = new HL7FT1BilleableItem
                        {
                            TravelFeeId = travelFeeId,
                            Type = BillableType.TravelFee,
                            ExportedDatetime = DateTime.Now
                        };

                        extractOrder.HL7FT1BilleableItems.Add(additionalFee);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Retun a list of BilleableItems for each test found in specific ResultIs, record necesary information to complete extraction.
        /// </summary>
        /// <param name="unitOfWork"> unitOfWork Instance</param>
        /// <param name="order">Order to be extracted</param>
        /// <param name="filter">Indicate the type of linking for exported items</param>
        /// <returns>List of BilleableItem</returns>
        internal static IEnumerable<BilleableItem> CollectOrganismItems(IUnitOfWork unitOfWork, Order order, ConfirmResult filter)
        {
            return GetOrganismCharges(order, unitOfWork, filter);
        }

        /// <summary>
        /// Add an organism test reference
        /// </summary>
        /// <param name="extractOrder">Order to be extracted</param>
        /// <param name="organismId">PK of the organism to be exported</param>
        /// <param name="testId">PK of the test to be exported</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <returns>True is the action was successful</returns>
        private static bool AddOrganismTestItem(this Order extractOrder, int organismId, int testId, ConfirmResult mapping)
        {
            // This method has no persist flag. A missing Organism marker is always added, whatever
            // the caller's includeAll or persist setting.
            if (mapping == ConfirmResult.Confirm)
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.OrganismId == organismId && t.TestId == testId && t.Type == BillableType.Organism))
                {
                    // Operation is no success
                    return false;
                }

                // ExportedDatetime uses DateTime.Now, which is local server time, the same as the
                // other markers.
                var organism = new HL7FT1BilleableItem
                {
                    OrganismId = organismId,
                    TestId = testId,
                    Type = BillableType.Organism,
                    ExportedDatetime = DateTime.Now
                };

                extractOrder.HL7FT1BilleableItems.Add(organism);
            }
            else if (!extractOrder.HL7FT1BilleableItems.Any(t => t.OrganismId == organismId && t.TestId == testId && t.Type == BillableType.Organism))
            {
                var organism = new HL7FT1BilleableItem
                {
                    OrganismId = organismId,
                    TestId = testId,
                    Type = BillableType.Organism,
                    ExportedDatetime = DateTime.Now
                };

                extractOrder.HL7FT1BilleableItems.Add(organism);
            }

            // Setting operation success to true
            return true;
        }

        /// <summary>
        /// Extract all batches and retun and billable item with this data
        /// </summary>
        /// <param name="unitOfWork"> unitOfWork Instance</param>
        /// <param name="order">Order to be extracted</param>
        /// <param name="exportScope">Indicate the type of linking for exported items</param>
        /// <returns>List of BilleableItem</returns>
        internal static IEnumerable<BilleableItem> CollectOrganismPanelItems(IUnitOfWork unitOfWork, Order order, ConfirmResult exportScope)
        {
            return CollectOrganismPanelItems(order, exportScope, unitOfWork);
        }

        /// <summary>
        /// Add an organism panel reference
        /// </summary>
        /// <param name="extractOrder">Order to be extracted</param>
        /// <param name="organismId">PK of the organism to be exported</param>
        /// <param name="testId">PK of the test to be exported</param>
        /// <param name="mapping">Indicate the type of linking for exported items</param>
        /// <returns>True is the action was successful</returns>
        private static bool AddOrganismPanelItem(this Order extractOrder, int organismId, int testId, ConfirmResult mapping)
        {
            // Panel markers are keyed by organism, test and Type OrganismPanel, with no Mode. A
            // pair is recorded once for every export mode.
            if (mapping == ConfirmResult.Confirm)
            {
                // Check if already exported
                if (extractOrder.HL7FT1BilleableItems.Any(t => t.OrganismId == organismId && t.TestId == testId && t.Type == BillableType.OrganismPanel))
                {
                    // Operation is no success
                    return false;
                }

                // This marker is added whenever none exists. It has no persist switch.
                var panel = new HL7FT1BilleableItem
                {
                    OrganismId = organismId,
                    TestId = testId,
                    Type = BillableType.OrganismPanel,
                    ExportedDatetime = DateTime.Now
                };

                extractOrder.HL7FT1BilleableItems.Add(panel);
            }
            else if (!extractOrder.HL7FT1BilleableItems.Any(t => t.OrganismId == organismId && t.TestId == testId && t.Type == BillableType.OrganismPanel))
            {
                var panel = new HL7FT1BilleableItem
                {
                    OrganismId = organismId,
                    TestId = testId,
                    Type = BillableType.OrganismPanel,
                    ExportedDatetime = DateTime.Now
                };

                extractOrder.HL7FT1BilleableItems.Add(panel);
            }

            // Setting operation success to true
            return true;
        }
    }
}
