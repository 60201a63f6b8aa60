/*
 * Stores a single string value of at most 50 characters and nothing else.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.Locations
{
    public class FacilityType : LISEntity
    {
        [MaxLength(50)]
        public string Value { get; set; }
    }
}
