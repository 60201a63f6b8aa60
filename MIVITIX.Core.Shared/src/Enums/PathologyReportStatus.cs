/*
 * Pathology report states numbered 0 to 22 in declaration order.
 */
namespace MIVITIX.Core.Shared.Enums
{
    public enum PathologyReportStatus
    {
        
        Normal = 0,
        /// <summary>
        /// The first six values pair a state with its Release form: Normal 0 with 1, Addendum 2
        /// with 3, and Reviced 4 with 5. From Amended (6) on, each value stands alone.
        /// </summary>
        NormalRelease = 1,
        Addendum = 2,
        AddendumRelease = 3,
        Reviced = 4,
        RevicedRelease = 5,
        Amended = 6,
        Appended = 7,
        Blank = 8,
        Corrected = 9,
        Current = 10,
        Draft = 11,
        Final = 12,
        FinalChange = 13,
        Open = 14,
        Preliminary = 15,
        PreliminaryFinal = 16,
        RePublished = 17,
        Removed = 18,
        Reportable = 19,
        Superseded = 20,
        Unpublished = 21,
        Updated = 22
    }
}
