/*
 * Coded collection site, with code and name of up to 50 characters each, linked to order and
 * requisition tests through join rows.
 */
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites
{
    public class CollectionSite : LISEntity, ICoded
    {
        [MaxLength(50)]
        public string Code { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }
        public string Comments { get; set; }
    }
}
