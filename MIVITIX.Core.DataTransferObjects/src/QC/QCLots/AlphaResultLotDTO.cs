/*
 * Holds one alpha result of a lot with its flag, effective date and comment; IsExpectedFormatted
 * is stored text set by the caller, not derived from IsExpected.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    public class AlphaResultLotDTO : LISDTO
    {
        public string Result { get; set; }
        public ResultFlagAlpha? Flag { get; set; }
        public DateTime EffectiveDate { get; set; }
        public string ReferenceRange { get; set; }
        public string Comment { get; set; }
        public bool IsExpected { get; set; }
        public string IsExpectedFormatted { get; set; }
    }
}
