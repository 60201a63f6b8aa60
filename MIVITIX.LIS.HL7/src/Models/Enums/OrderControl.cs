namespace MIVITIX.LIS.HL7.Models.Enums
{
    /// <summary>
    /// User Defined Table: 0119
    /// Imported Table: ORDERSTATUS0119
    /// http://hl7kit.org/resources/HL7_CodeSystem_0119.html    
    /// </summary>
    public enum OrderControl
    {
        /// <summary>
        /// Duplicated in PracticeFusion.OrderControl; both declare the same codes in the same
        /// order.
        /// </summary>
        NW, // New order
        PA, // Parent order
        CH, // Child order
        SN, // Send order number
        NA, // Number assigned
        SC, // Status changed
        CA, // Cancelled
        DC, // Discontinued
        OC  // Order canceled
    }
}
