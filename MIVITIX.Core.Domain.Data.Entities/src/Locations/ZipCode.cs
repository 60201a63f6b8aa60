/*
 * Holds a ZIP code string tied to one required City, along with a ZipCodeType; ToString returns
 * the code.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Locations
{
    public class ZipCode : LISEntity, ICoded
    {
        /// <summary>
        /// Sets Type to NonPOBox on every new instance, so Type is NonPOBox unless something
        /// assigns another value.
        /// </summary>
        public ZipCode()
        {
            Type = ZipCodeType.NonPOBox;
        }
        [MaxLength(50), Display(Name = "ZIP Code")]
        public string Code { get; set; }
        public int CityId { get; set; }
        public virtual City City { get; set; }
        public ZipCodeType Type { get; set; }
        public override string ToString() => Code;
    }
}
