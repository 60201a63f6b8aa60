/*
 * HL7 export kinds numbered 0 to 17 in the order listed, one value per member with no aliases.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// OruR01 is 0, the default.
    /// </summary>
    public enum HL7ExportType
    {
        OruR01 = 0,
        /// <summary>
        /// DftP03Diff (1) and DftP03Full (2) are separate values, so callers must choose one
        /// explicitly.
        /// </summary>
        DftP03Diff = 1,
        DftP03Full = 2,
        BillPost = 3,
        Billing = 4,
        Cancelation = 5,
        FirstBilling = 6,
        Manual = 7,
        New = 8,
        OrderAdd = 9,
        Outbound = 10,
        Patient = 11,
        Rejection = 12,
        ResolveAll = 13,
        Resulted = 14,
        Return = 15,
        Standard = 16,
        Toxicology_OrderBilling = 17
    }
}
