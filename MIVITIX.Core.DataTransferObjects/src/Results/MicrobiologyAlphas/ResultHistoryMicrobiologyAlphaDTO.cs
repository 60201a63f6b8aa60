/*
 * Extends a result history entry with alphanumeric result text, flag and units.
 */
namespace MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas
{
    public class ResultHistoryMicrobiologyAlphaDTO : ResultHistoryDTO
    {
        public string Result { get; set; }
        public string Flag { get; set; }
        public string Units { get; set; }
    }
}
