/*
 * Lists active test panels from ProcedureQueryService and returns the stored filter ids as the
 * foreign keys; the class is marked obsolete without a compile error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Legacy relation.
    /// </summary>
    [Obsolete("This wont be used anymore.", false)]
    internal class LegacyRelation : IDtoRepository<TestPanel>
    {
        #region Implementation of IDtoRepository

        /// <summary>
        /// Int for filter
        /// </summary>
        public int? Id { get; set; }

        /// <summary>
        /// List of ids for filter
        /// </summary>
        public IList<int> ListIds { get; set; }

        public IList<TestPanel> GetPrimaryAllElements()
        {
            // A new query service is created on each call, so repeated calls query again instead
            // of caching.
            var procedureQueryService = new ProcedureQueryService();
            return procedureQueryService.GetActiveProcedures().ToList();
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        #endregion Implementation of IDtoRepository
    }
}
