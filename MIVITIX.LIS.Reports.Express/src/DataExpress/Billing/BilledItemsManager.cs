/*
 * Builds the billed-items report from billed entities, grouped by the order their billable entity
 * belongs to. Each group becomes a view model with client, patient, order, billing and guarantor
 * details, plus one item per billed entity. Each item is ranked by billable type and gets a sort
 * value from GetSort. GetSort keeps running counters in a per-instance table, so sort values
 * depend on the order in which items are enumerated across all groups.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    #region Using

    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.LIS.Reports.Express.DataExpress.ReferenceLab;
    using Reports.Express.ViewModels.Billing;
    using System.Collections.Generic;
    using System.Linq;
    #endregion

    /// <summary>
    ///     Billed Items Manager
    /// </summary>
    public class BilledItemsManager
    {
        #region Constructors

        public BilledItemsManager(IEnumerable<BilledEntity> items)
        {
            var grouppedItems = items.GroupBy(k => k.BillableEntity.Order);
            // The group list is materialised, but each BilledItems sequence stays a deferred
            // Select that runs GetSort when enumerated.
            _report = grouppedItems.Select(c => new OrderBilledViewModel
                {
                    Client = ClientInfoManager.Get(c.Key),
                    Patient = PatientInfoManager.Get(c.Key),
                    Order = OrderInfoManager.Get(c.Key),
                    BillingInfo = BillInfoManager.GetbyOrder(c.Key),
                    Garantor = ResponsiblePartyContactManager.Get(c.Key),
                    BilledItems = c.Select(s =>
                    {
                        var val = new BilledItemViewModel
                        {
                            OwnerId = s.InvoiceId,
                            Name = s.BillableEntity.Name(),
                            UnitCount = s.UnitCount,
                            SinglePrice = s.SinglePrice,
                            Price = s.Price,
                            CptCode = s.CptCode?.Code,
            CptCodeName = s.CptCode?.ShortName,
            BillableTypeSort = _bilableTypeOrder[s.BillableEntity.BillableType][0],
                            Sort = this.GetSort(s),
                            OrderId = c.Key.Id
                        };
                        return val;
            })
                }).ToList();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Get Result
        /// </summary>
        public IEnumerable<OrderBilledViewModel> Get()
        {
            return _report;
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Updates the counter for the item's type, then returns it. For example, three Procedure
        /// items get 1, 2 and 3.
        /// </summary>
        private int GetSort(BilledEntity c)
        {
            switch (c.BillableEntity.BillableType)
            {
                case BillableType.Test:
                    // A Test that is not a BillableM2MOrderTest leaves the counter as is and
                    // reuses the last value set.
                    if (c.BillableEntity is BillableM2MOrderTest m2MBilled)
                    {
                        _bilableTypeOrder[c.BillableEntity.BillableType][1] = m2MBilled.Test.Sort;
                    }
                    break;
                case BillableType.Organism:
                case BillableType.OrganismSensitivity:
                    // Stepping by two gives organisms 2, 4 and sensitivities 3, 5, interleaved
                    // under shared rank 3.
                    _bilableTypeOrder[c.BillableEntity.BillableType][1] += 2;
                    break;
                default:
                    _bilableTypeOrder[c.BillableEntity.BillableType][1]++;
                    break;
            }
            return _bilableTypeOrder[c.BillableEntity.BillableType][1];
        }
        #endregion

        #region Fields

    private readonly IEnumerable<OrderBilledViewModel> _report;
    /// <summary>
    /// Index 0 holds the group rank and index 1 the running sort value, shared by every group of
    /// this instance.
    /// </summary>
    private readonly Dictionary<BillableType, int[]> _bilableTypeOrder = new Dictionary<BillableType, int[]>
        {
            { BillableType.Test, new[] { 1, 0 } },
            { BillableType.Procedure, new[] { 2, 0 } },
            { BillableType.AdditionalFee, new[] { 4, 0 } },
            { BillableType.TravelFee, new[] { 5, 0 } },
            { BillableType.Organism, new[] { 3, 0 } },
            { BillableType.OrganismSensitivity, new[] { 3, 1 } },
            { BillableType.LatePickUp, new[] { 6, 0 } }
        };

        #endregion
  }
}
