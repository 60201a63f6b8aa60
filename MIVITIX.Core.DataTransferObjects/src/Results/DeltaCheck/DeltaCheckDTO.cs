/*
 * Describes one delta-check rule for a test: alert text in two forms, an effective date,
 * DeltaValue with IsPercent and IsMore, and a Days span.
 */
using MIVITIX.Core.Shared.Attributes;
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.DeltaCheck
{
    /// <summary>
    /// EntityName supplies the singular and plural display names for this type.
    /// </summary>
    [EntityName(Many = "Delta Checks", One = "Delta Check")]
    public class DeltaCheckDTO : LISDTO
    {
        public int TestId { get; set; }
        public string AlertMessage { get; set; }
        public string AlertMessagePlainText { get; set; }
        public DateTime EffectiveDate { get; set; }

        public bool IsPercent { get; set; }

        public decimal DeltaValue { get; set; }

        public bool IsMore { get; set; }

        public int Days { get; set; }
    }
}
