/*
 * Builds one order-volume statistics row from the counts of active and inactive orders in the unit
 * of work's order repository, and returns it as a non-generic list.
 */
using MIVITIX.Core.Domain.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Reports.Express.ViewModels.Stadistic;

namespace MIVITIX.LIS.Reports.Express.DataExpress.Stadistic
{
    public class OrderVolumeManager
    {
        /// <summary>
        /// Filled only by the constructor, so it always holds exactly one row.
        /// </summary>
        IList<VolumeViewModel> items;

        public OrderVolumeManager(IList<int> items, IUnitOfWork context)
        {
            this.items = new List<VolumeViewModel>();
            var _count = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetActives().Count();
            // count1 takes the active-order count and count2 the inactive-order count, each from
            // its own repository query.
            var item = new VolumeViewModel()
            {
                Head = new HeadViewModel()
                {
                    CategoryType = "@Volumen.Solicitudes.de",
                    HeaderOne = "@Volumen.Solicitudes",
                    Showtotal = true,

                },
                Body = new BodyViewModel()
                {

                    Item= "@Volumen.Solicitudes",
                    count1 = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetActives().Count(),
                    count2 = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>().GetInactives().Count(),

                }


            };
            this.items.Add(item);

        }


        public IList ToList()
        {
            // The cast works because the field holds a List<T>, which implements the non-generic
            // IList.
            return (IList)this.items;
        }
    }
}
