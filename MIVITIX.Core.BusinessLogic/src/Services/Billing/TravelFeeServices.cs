/*
 * Assigns a physician to an order's links with selected travel fees. It loads the matching link
 * rows through a per-instance unit of work, changes them in memory and saves them in one bulk
 * commit.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing
{


    public class TravelFeeServices : ITravelFeeServices
    {
        private readonly IUnitOfWork _context;

        public TravelFeeServices(string connectionString, SqlConfiguration configuration)
        {
            this._context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            this._context?.Dispose();
        }

        public void UpdateTravelFeeOrderPhysician(int orderId, IEnumerable<int> travelFeeIds, int physicianId)
        {
            // A row is kept only when its order id matches and its travel fee id is in the given
            // list; listed fees that are not linked to this order are ignored.
            var criteria = this._context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(false).Where(t => travelFeeIds.Contains(t.TravelFeeId) && t.OrderId == orderId).ToList();
            foreach (var e in criteria)
            {
                e.PhysicianId = physicianId;
            }

            // Saves the physician changes made in the loop above.
            this._context.BulkCommit(true);
            
        }
    }
}
