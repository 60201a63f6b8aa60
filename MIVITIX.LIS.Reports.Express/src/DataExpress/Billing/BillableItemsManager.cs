/*
 * Builds the billable-items report from orders. Each order becomes a view model with client,
 * patient, order and billing details, plus its invoice lines whose status is Final or Pending.
 * Each line is classified by which reference it carries. That type indexes a per-instance table of
 * group rank and running sort value, which the classifier itself updates. ToList returns the
 * result as a non-generic list.
 */
namespace MIVITIX.LIS.Reports.Express.DataExpress.Billing
{
    #region Using

    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Extensions;
    using ViewModels.Billing;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    /// <summary>
    ///     Billable Items Manager
    /// </summary>
    public class BillableItemsManager
    {
        #region Constructors

        public BillableItemsManager(IEnumerable<Order> items)
        {
            // Only the outer query is materialised here. Each BillableItems sequence is a deferred
            // Select, so classification and counter updates happen when those items are
            // enumerated, in that order.
            _report = items.Select(c => new OrderBilleableViewModel
                {
                    Client = ClientInfoManager.Get(c),
                    Patient = PatientInfoManager.Get(c),
                    Order = OrderInfoManager.Get(c),
                    BillingInfo = BillInfoManager.GetbyOrder(c),
            BillableItems = c.InvoiceDatas
                    .Where(s => s.Status == BillChargeStatus.Final || 
                                s.Status == BillChargeStatus.Pending)
                    .Select(s =>
                    {
                        // Classification must come first because GetBillableType may change the
                        // sort slot read below. A line matching no branch yields None, which has
                        // no table entry, so the lookups throw KeyNotFoundException.
                        var billType = GetBillableType(s);
                        var val = new BilledItemViewModel
                        {
                            OwnerId = s.Id,
                            Name = s.Name(),
                            UnitCount = s.UnitCount,
                            SinglePrice = s.SinglePrice,
                            Price = s.Price,
                            CptCode = s.CptCode?.Code,
              CptCodeName = s.CptCode?.ShortName,
              BillableTypeSort = _bilableTypeOrder[billType][0],
                            Sort = _bilableTypeOrder[billType][1],
                            OrderId = c.Id
                        };
                        return val;
          })
                }).ToList();
        }

        #endregion

        #region Methods

        public IList ToList()
        {
            // The cast succeeds because the constructor stores the List produced by ToList.
            return (IList)_report;
        }
        #endregion
        #region Utilities

        /// <summary>
        ///     Get Billable Type
        /// </summary>
        private BillableType GetBillableType(MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceData data)
        {
            // The checks run in a fixed priority, so a line carrying both a fee and a test counts
            // as AdditionalFee.
            var type = BillableType.None;
            if (data.AditionalFee != null)
            {
                type = BillableType.AdditionalFee;
            }
            else if (data.Procedure != null)
            {
                type = BillableType.Procedure;
            }
            else if (data.Test != null)
            {
                type = BillableType.Test;
                // Test lines use the test's own Sort as their position within the Test group.
                _bilableTypeOrder[BillableType.Test][1] = data.Test.Sort;
            }
            else if (data.TravelFee != null)
            {
                type = BillableType.TravelFee;
            }
            else if (data.Organism != null)
            {
                type = BillableType.Organism;
                // Organism values step by two from 0 and sensitivity values from 1, so under
                // shared rank 3 they come out as 2, 4 and 3, 5.
                _bilableTypeOrder[BillableType.Organism][1] += 2;
            }
            else if (data.SensitivityOrganism != null)
            {
                type = BillableType.OrganismSensitivity;
                _bilableTypeOrder[BillableType.OrganismSensitivity][1] += 2;
            }
            return type;
        }

        #endregion

        #region Fields

    private readonly IEnumerable<OrderBilleableViewModel> _report;
    /// <summary>
    /// For each type, index 0 is the rank used for BillableTypeSort and index 1 the running Sort
    /// value. The table belongs to the instance, so counters carry on across all orders.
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
