/*
 * Holds the code and name of an instrument linked to a QC control.
 */
namespace MIVITIX.Core.DataTransferObjects.QC.QCResult
{
    public class QCControlInstrumentDTO : LISDTO
    {
        #region Properties

        public string Code { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
