namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderCanceledTestDTO : LISDTO
    {
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestShortName { get; set; }
        /// <summary>
        /// Joins code and short name with " - ", e.g. "GLU" and "Glucose" give "GLU - Glucose". A
        /// null part becomes empty text.
        /// </summary>
        public string TestNameFormatted => TestCode + " - " + TestShortName;
    }
}
