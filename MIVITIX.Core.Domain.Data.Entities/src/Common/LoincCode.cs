/*
 * Stores a coded LOINC entry with order, result and general codes of up to seven characters each,
 * a result description, and an optional link to its unit of measure.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Common
{
    public class LoincCode : LISEntity, ICoded
    {
        [MaxLength(7)]
        [Display(Name = "Oder Code")]
        public string OrderCode { get; set; }

        [MaxLength(7)]
        [Display(Name = "Result Code")]
        public string ResultCode { get; set; }

        [MaxLength(7)]
        public string Code { get; set; }

        [Display(Name = "Result Description")]
        public string ResultDescription { get; set; }

        [Display(Name = "Unit of Measure")]
        public int? UnitOfMeasureId { get; set; }
        public MeasuringUnit UnitOfMeasure { get; set; }

        /// <summary>
        /// Displays the general Code, not the order or result code.
        /// </summary>
        public override string ToString()
        {
            return Code;
        }
    }
}
