using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Toxicology;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Toxicology
{
    /// <summary>
    /// Builds one row per order from the order's medications, minus those already reported for it,
    /// with names joined by " | ". Orders left with no medication after exclusion get no row.
    /// </summary>
    public class OtherMedicationRegion : IToxicologyResult
    {
        private readonly IList<OtherMedicationViewModel> _data;

        /// <summary>
        /// excludeMedications pairs are (order id, medication id); a medication is dropped only for
        /// the order it is paired with.
        /// </summary>
        public OtherMedicationRegion(IEnumerable<Order> orders, IEnumerable<Tuple<int, int>> excludeMedications, bool isPreview = false)
        {
            // Preview includes every order; otherwise only orders with Partial status are listed.
            if (isPreview)
            {
                var orderMedications = orders.SelectMany(o => o.Medications, (o, m) => new {
                    OrderId = o.Id,
                    MedicationID = m.MedicationId,
                    MedicationName = m.Medication.Name
                }).Where(x => !excludeMedications.Where(y => y.Item1 == x.OrderId).Select(y => y.Item2).Contains(x.MedicationID)).ToList();

                _data = orderMedications.GroupBy(x => x.OrderId).Select(x => new OtherMedicationViewModel
                {
                    OrderId = x.Key,
                    MedicationName = String.Join(" | ", x.Select(t => t.MedicationName))
                }).ToList();
            }
            else
            {
                var orderMedications = orders
                    .Where(o => o.Status == OrderStatus.Partial)
                    .SelectMany(o => o.Medications, (o, m) => new {
                        OrderId = o.Id,
                        MedicationID = m.MedicationId,
                        MedicationName = m.Medication.Name
                    }).Where(x => !excludeMedications.Where(y => y.Item1 == x.OrderId).Select(y => y.Item2).Contains(x.MedicationID)).ToList();

                _data = orderMedications.GroupBy(x => x.OrderId).Select(x => new OtherMedicationViewModel
                {
                    OrderId = x.Key,
                    MedicationName = String.Join(" | ", x.Select(t => t.MedicationName))
                }).ToList();
            }
        }
        /// <summary>
        /// Returns an empty list when the order has no row.
        /// </summary>
        public IList GetResultsByOrder(int orderId)
        {
            return _data
                .Where(x => x.OrderId == orderId)
                .ToList();
        }

        public IList GetResults()
        {
            // Returns a new list, so callers changing it do not alter the stored rows.
            return _data.ToList();
        }
    }
}
