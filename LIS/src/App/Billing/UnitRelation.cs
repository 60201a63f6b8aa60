using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;

// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable once CheckNamespace
namespace App.Billing
{/// <summary>
    ///     "Unit Access Relations"
    /// </summary>
    internal class UnitRelation : IDtoRepository<UnitDTO>
    {
        /// <summary>
        ///     "Unit Identifier"
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     "Unit List Identifier"
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     "Unit Filter"
        /// </summary>
        public Expression<Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Unit, bool>> Filter { get; set; }

        /// <summary>
        ///     "Get Primary All Elements"
        /// </summary>
        /// <returns>Return Primary All Elements</returns>
        public IList<UnitDTO> GetPrimaryAllElements()
        {
            // The service is disposed on leaving the block, so ToList runs inside it to
            // materialise the units first.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<UnitService>())
            {
                // A non-null filter replaces the active-only default and is passed unchanged to
                // GetByFilter. Without one, only active units are returned.
                return Filter != null ? sv.GetByFilter(Filter).ToList() : sv.GetActive().ToList();
            }
        }

        /// <summary>
        ///     "Get Foreign Ids"
        /// </summary>
        /// <returns>Return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // May return null when ListIds was never set, because no empty-list fallback is
            // applied here.
            return ListIds;
        }
    }
}
