using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// A toxicology result in the review and release list (ToxicologyResultReviewForm), mapped from
    /// ResultReleaseToxicologyDTO: the standard release fields plus the prescription check.
    /// </summary>
    internal partial class ToxicologyResultReleaseModel : ResultReleaseStandardModel
    {
        public ToxicologyRxVerification RxVerification { get; set; }

        public string SpecialResult { get; set; }

        /// <summary>
        /// The cut-off column shows the test's cut-off, or its reference range when it has none.
        /// </summary>
        public string CutOffOrReferenceRange => string.IsNullOrEmpty(CutOff) ? ReferenceRange : CutOff;
    }
}
