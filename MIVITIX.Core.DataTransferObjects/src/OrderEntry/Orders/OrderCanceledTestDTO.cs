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

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int CaseOrderId { get; set; }
        public string InvoiceOrderKeys { get; set; }
        public int OrderNumber { get; set; }
        public int ProfileOrderTestUniqueId { get; set; }
    }
}
