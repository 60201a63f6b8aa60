namespace MIVITIX.LIS.HL7.PracticeFusion
{
    /// <summary>
    /// User Defined Table: 0119
    /// Imported Table: ORDERSTATUS0119
    /// http://hl7kit.org/resources/HL7_CodeSystem_0119.html    
    /// </summary>
    public enum OrderControl
    {
        /// <summary>
        /// Same members and order as Models.Enums.OrderControl.
        /// </summary>
        NW, // New order
        PA, // Parent order
        CH, // Child order
        SN, // Send order number
        NA, // Number assigned
        SC, // Status changed
        CA, // Cancelled
        DC, // Discontinued
        OC, // Order canceled
        RE // Observations to follow
    }
}
