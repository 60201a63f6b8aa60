namespace MIVITIX.Core.Shared.Enums
{
    /// <summary>
    /// Explicit stored values from 0 to 19. Names differ only by letter case in some members, such
    /// as INterfaceOnlyPending, so comparison by name must match it exactly.
    /// </summary>
    public enum OrderSearchFilter
    {
        None=0,
        ToxicologyTestType=1,
        ToxicologyReviewAndRelease = 2,
        ToxicologyInterface = 3,
        ToxicologyInterfaceOnlyPending=4,
        ExcludeAlphaMicrobiologyResult=5,
        MicrobiologyTestType = 6,
        MicrobiologyReviewAndRelease = 7,
        MicrobiologyResult=8,
        MicrobiologyReviewAndReleaseResult=9,
        MicrobiologyAlphaResult=10,
        MicrobiologyReviewAndReleaseAlphaResult=11,
        InterfaceOnly=12,
        MicrobiologyInterfaceOnly=13,
        INterfaceOnlyPending=14,
        StandardTestType=15,
        StandardReviewAndRelease = 16,
        PathologyTestType = 17,
        PathologyReviewAndRelease = 18,
        TestWithReferenceLab = 19,
    }
}
