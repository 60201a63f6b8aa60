/*
 * Composes the deferred query of active orders that a billing analysis works on and keeps it in
 * filteredOrders. One constructor narrows it by client, billing state, date range and units. The
 * other selects orders by explicit ids. The query is only composed here, not run.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public partial class BillingRulesServerAnalyzer : IDisposable
    {
        #region Fields

        private IUnitOfWork unitOfWork;
        private readonly BillingRequiredInfo billingInfo;
        private IQueryable<Order> filteredOrders;
        private readonly int billingInfoType;

        #endregion

        #region Constructor

        public BillingRulesServerAnalyzer(IUnitOfWork context, IEnumerable<int> clientIds, IEnumerable<int> unitsIds, DateTime? minDate, DateTime? maxDate, int billingInfoType, int? billType, int? payer, BillingRequiredInfo billingRequired = null)
        {
            unitOfWork = context;
            this.billingInfoType = billingInfoType;
            billingInfo = billingRequired;
            // The caller's BillingRequiredInfo object is changed in place, so PatientAddress stays
            // true for the caller too.
            if (billingInfo!=null) {
                billingInfo.PatientAddress = true;
            }
            //GET THE ORDERS TO BE ANALYZED
            var lstStates = new[] { BillingStatus.Processing, BillingStatus.HavingProblems };
            // Drops canceled orders and orders whose billing is already Processing or
            // HavingProblems, and keeps only orders of the given clients.
            filteredOrders = unitOfWork.GetRepository<Order>().GetActives().Where(x => x.Status != OrderStatus.Canceled &&
                                     !lstStates.Contains(x.BillingStatus) && clientIds.Contains(x.PatientClientId));

            // Both date bounds are inclusive, and a missing bound leaves that side open.
            if (minDate.HasValue) {
                filteredOrders = filteredOrders.Where(x => x.OrderDate >= minDate);
            }
            if (maxDate.HasValue) {
                filteredOrders = filteredOrders.Where(x => x.OrderDate <= maxDate);
            }
            // Check Units provided
            var unitsIdsEnumerable = unitsIds as int[] ?? unitsIds.ToArray();
            // An empty unit list adds no filter. Otherwise an order is kept when its client has at
            // least one of the listed units.
            if (unitsIdsEnumerable.Any()) {
                filteredOrders =
                    filteredOrders.Where(x => x.PatientClient.Units.Any(u => unitsIdsEnumerable.Contains(u.Id)));
            }


        }

        /// <summary>
        /// Applies no status, client or date filter. It leaves billingInfoType at zero and does not
        /// force PatientAddress.
        /// </summary>
        public BillingRulesServerAnalyzer(IUnitOfWork context, IEnumerable<int> ordersIds, BillingRequiredInfo billingRequired = null)
        {
            billingInfo = billingRequired;
            unitOfWork = context;
            //GET THE ORDERS TO BE ANALYZED
            filteredOrders = unitOfWork.GetRepository<Order>().GetActives().Where(x => ordersIds.Contains(x.Id));
        }
        #endregion

    }
}
