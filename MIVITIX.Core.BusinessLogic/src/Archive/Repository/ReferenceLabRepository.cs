/*
 * Finds a reference laboratory by its code.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Constants;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Repository
{
    [Obsolete("This wont be used anymore.")]
    public static class ReferenceLabRepository
    {
        public static ReferenceLaboratory GetByCode(IRepository<ReferenceLaboratory> repoRefLab, string referenceLabCode)
        {
            // SingleOrDefault gives null when no laboratory has the code and throws when more than
            // one does.
            return repoRefLab.GetAll(false).SingleOrDefault(e => e.Code == referenceLabCode);
        }
    }
}
