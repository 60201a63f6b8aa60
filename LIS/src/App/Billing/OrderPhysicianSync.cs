/*
 * Makes each order's physician links match a given list of physician ids, working on many orders
 * in parallel. The physician service comes from the global configuration when the object is built,
 * and each order is then loaded, edited and committed in its own unit of work. Physicians not yet
 * linked are attached as stubs carrying only their id, and links missing from the list are removed
 * afterwards.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    [Obsolete]
    class OrderPhysicianSync
    {
        private ISqlProviderService _sqlProviderService;

        public OrderPhysicianSync()
        {
            _sqlProviderService = GlobalConfiguration
                .Current
                .Services
                .Get<ISqlProviderService>();
        }


        internal void SyncPhysicians(int[] orderIds, int[] physicianIds, bool commitImmediately = false)
        {
            // Every order id uses the same physicianIds array.
            var loopResult = Parallel.ForEach(orderIds, orderId => SyncOrderPhysicians(orderId, physicianIds, commitImmediately));
        }

        private void SyncOrderPhysicians(int orderId, int[] physicianIds, bool commitImmediately = false)
        {
            using (var unitOfWork = _sqlProviderService.Create())
            {
                // If no order has this id, reading Physicians below throws.
                var order = unitOfWork.GetRepository<Order>().GetById(orderId);
                var currentPhysicians = order.Physicians.ToList();
                var currentIds = currentPhysicians.Select(physician => physician.Id).ToList();
                // Maps each currently linked id to whether the requested list keeps it; all start
                // as false. For example, current {1,2} and requested {2,3} give {1:false, 2:true},
                // 3 is added, and 1 is removed later, leaving {2,3}.
                var selection = new Dictionary<int, bool>();
                foreach (var currentId in currentIds)
                {
                    selection.Add(currentId, false);
                }
                foreach (var physicianId in physicianIds)
                {
                    if (selection.ContainsKey(physicianId))
                    {
                        selection[physicianId] = true;
                    }
                    else
                    {
                        // Reuses a physician the unit of work already tracks, so the same key is
                        // not attached twice.
                        var physician = unitOfWork.GetRepository<Physician>().Local.FirstOrDefault(p => p.Id == physicianId);
                        if (physician == null)
                        {
                            physician = new Physician()
                            {
                                Id = physicianId
                            };
                            unitOfWork.Attach(physician);
                        }
                        order.Physicians.Add(physician);
                    }
                }
                // The early return commits before the removal pass, so unlisted physicians stay
                // linked.
                if (commitImmediately)
                {
                    unitOfWork.Commit(true);
                    return;
                }
                // Only ids marked false are removed.
                foreach (var targetId in selection.Where(entry => !entry.Value).Select(entry => entry.Key))
                {
                    var toRemove = order.Physicians.SingleOrDefault(p => p.Id == targetId);
                    if (toRemove != null)
                    {
                        var removed = order.Physicians.Remove(toRemove);
                    }
                }
                var committed = unitOfWork.Commit(true);
            }
        }
    }
}
