/*
 * Holds one text result for a QC lot, with an optional flag, an effective date, reference range
 * text, a comment and an IsExpected switch. QCLotId keys the QCLot navigation by the
 * navigation-name-plus-Id pattern.
 */
using System;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class AlphaResultLot : LISEntity
    {
        [MaxLength(30)]
        public string Result { get; set; }

        [Display(Name = "Flag")]
        public ResultFlagAlpha? Flag { get; set; }
        public DateTime EffectiveDate { get; set; }

        [MaxLength(3000)]
        public string ReferenceRange { get; set; }

        public int QCLotId { get; set; }
        public virtual QCLot QCLot { get; set; }
        public string Comment { get; set; }
        public bool IsExpected { get; set; }
    }
}
