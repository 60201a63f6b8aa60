/*
 * Holds one text result allowed for a QC lot, with an optional flag, an effective date and
 * reference range text. Result is capped at 30 characters and the range at 3000. LotId is the key
 * behind the Lot navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class AlphaLotRange : LISEntity
    {
        [MaxLength(30)]
        public string Result { get; set; }

        [Display(Name = "Flag")]
        public ResultFlagAlpha? Flag { get; set; }
        public DateTime EffectiveDate { get; set; }

        [MaxLength(3000)]
        public string ReferenceRange { get; set; }

        public int LotId { get; set; }
        public virtual QCLot Lot { get; set; }
        public string Comment { get; set; }
    }
}
