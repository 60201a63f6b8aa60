/*
 * Document kinds with explicit numbers 0 to 15, one per member, so each stored value maps back to
 * a single name.
 */
namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Explicit stored values. Unknown is 10, not the default 0.
    /// </summary>
    public enum DocumentType
    {
        Requisition = 0,
        StandingOrderForm = 1,
        FaceSheet = 2,
        PhysiciansOrder = 3,
        Email = 4,
        Fax = 5,
        Other = 6,
        DeliveryReceipt = 7,
        ConsentForm = 8,
        AutomaticOrderDocument = 9,
        Unknown = 10,
        /// <summary>
        /// Members after Unknown go on from 11 with no gaps.
        /// </summary>
        Automatic = 11,
        CertificateOfAnalysis = 12,
        Consent = 13,
        General = 14,
        Request = 15
    }
    
}
