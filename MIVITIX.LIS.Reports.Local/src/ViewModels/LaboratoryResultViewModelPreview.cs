/*
 * Preview form of the laboratory result view model. Each constructor hands its arguments straight
 * to the matching base constructor, so the only change lies in the overridden members. These
 * return the raw toxicology verification and cut-off text as they are, show the disabled order
 * status for cancelled tests, and display preliminary states in a softer form. Every result counts
 * as released.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;
using MIVITIX.Core.BusinessLogic.Utils;

namespace MIVITIX.LIS.Reports.Local.ViewModels
{
    public class LaboratoryResultViewModelPreview : LaboratoryResultViewModel
    {
        public LaboratoryResultViewModelPreview(M2MOrderTest ot) : base(ot)
        {
        }

        public LaboratoryResultViewModelPreview(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType._ALL, Medication m = null) : base(ot, reporttype, m)
        {
        }

        public LaboratoryResultViewModelPreview(M2MOrderTest ot, ReportToxicologyResultType reporttype, int line) : base(ot, reporttype, line)
        {
        }

        public LaboratoryResultViewModelPreview(Order order, string labdirector = null) : base(order, labdirector)
        {
        }

        public LaboratoryResultViewModelPreview(M2MAntibioticM2MOrganismMicrobiologyFinalResult microbiologyFinalResult) : base(microbiologyFinalResult)
        {
        }

        public LaboratoryResultViewModelPreview(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, MicrobiologyFinalResult microFinal = null) : base(organismMicrobiologyFinalResult, microFinal)
        {
        }

        public LaboratoryResultViewModelPreview(M2MOrderTest ot, M2MFindingMicrobiologyPreliminaryResult f) : base(ot, f)
        {
        }

        public LaboratoryResultViewModelPreview()
        {
        }

        /// <summary>
        /// The raw stored value is returned as is, with no further formatting.
        /// </summary>
        public override string ToxicologyVerificationValue
        {
            get
            {
                return toxicologyVerificationRaw;
            }
        }

        public override string ReportAs
        {
            get
            {
                // Cancellation is checked first. If the test is not cancelled, a null or empty raw
                // value falls back to the Preliminary label. For example, reportAsRaw "" shows
                // Preliminary, while a non-empty raw value is shown unchanged.
                return TestCancelled ? EnumHelper.ValueToString(OrderStatus.Disabled, true) : string.IsNullOrEmpty(this.reportAsRaw) ? EnumHelper.ValueToString(TestStatus.Preliminary, true) : this.reportAsRaw;
            }
        }

        public override string CutOff
        {
            get
            {
                return cutOffRaw;
            }
        }

        public override string TestStatusValue
        {
            get
            {
                // Here a Preliminary status is shown as Incomplete, and any other status is
                // converted unchanged. Cancellation overrides both.
                return TestCancelled ? EnumHelper.ValueToString(OrderStatus.Disabled, true) : EnumHelper.ValueToString(TestStatus == TestStatus.Preliminary ? TestStatus.Incomplete : TestStatus, true);
            }
        }

        public override bool ReleasedValue
        {
            get
            {
                // Every result is treated as released, whatever its actual state.
                return true;
            }
        }

        internal override void ApplyHiddenFlag(M2MOrderTest ot)
        {
            // A test with no result is hidden when its type is Qualitative or Elisa. In every
            // other case, including a missing result on a test of another type, the flag simply
            // copies Canceled.
            CanceledNew = String.IsNullOrEmpty(ot.GetResult()) ? (
                (ot.Test.Type == TestType.Qualitative || ot.Test.Type == TestType.Elisa)
                ? true
                : Canceled
            ) : Canceled;
        }
    }
}
