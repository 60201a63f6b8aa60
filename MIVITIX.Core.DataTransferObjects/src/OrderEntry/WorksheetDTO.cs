/*
 * Holds a worksheet's code and name, with its instrument, location and department given as text.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry
{
    public class WorksheetDTO : LISDTO
    {
        #region Properties
        public string Code { get; set; }

        public string Name { get; set; }
        public string Instrument { get; set; }
        public string Location { get; set; }
        public string Department { get; set; }

        #endregion
    }
}
