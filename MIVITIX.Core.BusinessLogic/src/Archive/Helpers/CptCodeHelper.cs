/*
 * Adds one extension method to the unit of work, keyed by a code id; its body is empty, so a call
 * neither reads nor writes any data.
 */
namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using System.Linq.Expressions;
    using System;

    /// <summary>
    /// Any call to this class raises a build warning carrying the message below.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public static class CptCodeHelper
    {
        /// <summary>
        /// Does nothing; calling it leaves billable items unchanged.
        /// </summary>
        public static void UpdateBillableItems(this IUnitOfWork context, int cptCodeId)
        {
        }
    }
}
