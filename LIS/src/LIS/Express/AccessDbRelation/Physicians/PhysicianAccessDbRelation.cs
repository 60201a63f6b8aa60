using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using App.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.LIS.Environment;

namespace LIS.Express.AccessDbRelation.Physicians
{
    /// <summary>
    ///     'Physicians Access Db Relation'
    /// </summary>
    public class PhysicianAccessDbRelation : IDtoRepository<PhysicianDTO>
    {
        /// <summary>
        /// Sets up a default filter so GetPrimaryAllElements goes through the filtered path from
        /// construction onwards.
        /// </summary>
        public PhysicianAccessDbRelation()
        {
            // The parameter name only labels the lambda and has no effect on evaluation.
            const string param = "p";
            // The lambda body never reads this parameter, but it is still needed to give the
            // expression the PhysicianDTO signature.
            var paramP = Expression.Parameter(typeof(PhysicianDTO), param);
            // Builds p => true, which matches every physician, inactive ones included, until a
            // caller replaces it.
            Filter = Expression.Lambda<Func<PhysicianDTO, bool>>(
                Expression.Constant(true, typeof(bool)),
                paramP);
        }

        /// <summary>
        ///     'Physician Identifier'
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        ///     'Identifiers of physicians'
        /// </summary>
        public IList<int> ListIds { get; set; }

        /// <summary>
        ///     'Define a filter for physician'
        /// </summary>
        public Expression<Func<PhysicianDTO, bool>> Filter;

        /// <summary>
        ///     'Get Primary All Elements'
        /// </summary>
        /// <returns>return Primary All Elements</returns>
        public IList<PhysicianDTO> GetPrimaryAllElements()
        {
            // The service is disposed when the block ends, so the results are listed before it
            // closes.
            using (var sv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PhysicianService>())
            {
                // Filter is non-null after construction, so the active-only branch runs only if a
                // caller sets Filter to null.
                return Filter != null
                    ? sv.Filter(Filter).ToList()
                    : sv.GetActive().ToList();
            }
        }


        /// <summary>
        ///     'Get Foreign Ids'
        /// </summary>
        /// <returns>return Foreign Ids</returns>
        public IList<int> GetForeignIds()
        {
            // Returns ListIds unchanged, which is null unless assigned.
            return ListIds;
        }
    }
}
