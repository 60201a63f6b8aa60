using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCLots
{
    /// <summary>
    /// One possible text result of an alpha lot, with its flag and whether it is expected.
    /// </summary>
    public class AlphaResultDTO : LISDTO
    {
        public string Result { get; set; }

        public ResultFlagAlpha? Flag { get; set; }

        public bool IsExpected { get; set; }

        public string ReferenceRange { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string ValueType { get; set; }
    }
}
