using System.Collections.Generic;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace App.Billing
{
    internal static partial class CaseLinkHelpers
    {
        /// <summary>
        /// A single entity takes exactly the chosen cases: its earlier case links are replaced.
        /// An id with no row is skipped.
        /// </summary>
        private static void LinkCasesToEntities<T>(IUnitOfWork db, IList<Case> c, int entityId) where T : LISEntity, ICase
        {
            T entity = db.GetRepository<T>().GetById(entityId);
            entity?.SetCases(c);
        }
    }
}
