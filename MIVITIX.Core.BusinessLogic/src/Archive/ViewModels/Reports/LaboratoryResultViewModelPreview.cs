/*
 * Adapts the laboratory result view model for print previews. Each constructor only forwards to
 * the matching base constructor, and the overrides change what the result shows. Verification
 * value and cutoff come straight from the stored fields, and a cancelled test reports as Canceled.
 * A Valid test is shown as PendingValidation, while ReleasedValue still reports the result as
 * released.
 */
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports
{
    [Obsolete("This wont be used anymore.")]
    public class LaboratoryResultViewModelPreview : LaboratoryResultViewModel
    {
        public LaboratoryResultViewModelPreview(M2MOrderTest ot) : base(ot)
        {

        }

        /// <summary>
        /// A call that passes only ot binds to the one-argument constructor above, because C#
        /// prefers the overload that needs no omitted optional arguments.
        /// </summary>
        public LaboratoryResultViewModelPreview(M2MOrderTest ot, ReportToxicologyResultType reporttype = ReportToxicologyResultType.StandardResult, Medication m = null) : base(ot, reporttype, m)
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

        public LaboratoryResultViewModelPreview(M2MOrganismMicrobiologyFinalResult organismMicrobiologyFinalResult, Domain.Data.Entities.Results.Microbiology.MicrobiologyFinalResult microFinal = null) : base(organismMicrobiologyFinalResult, microFinal)
        {
        }

        public LaboratoryResultViewModelPreview(M2MOrderTest ot, M2MFindingMicrobiologyPreliminaryResult f) : base(ot, f)
        {
        }

        public LaboratoryResultViewModelPreview()
        {
        }
        //Aqui se sobre escribira todo lo que querramos que este en el result
        public override string ToxicologyVerificationValue
        {
            get
            {
                // Returns the stored field as is, with no release or cancellation check.
                return _toxicologyVerificationValue;
            }
        }
        public override string ReportAs
        {
            get
            {
                // Cancellation wins first. Otherwise an empty stored value falls back to the Valid
                // status text, so a test that is not cancelled and has no report-as value shows
                // Valid.
                return this.TestCancelled ? EnumHelper.ValueToString(OrderStatus.Canceled) : (string.IsNullOrEmpty(_reportAs) ? EnumHelper.ValueToString(TestStatus.Valid) : _reportAs);
            }
        }
        public override string CutOff
        {
            get
            {
                return _cutOff;
            }
        }
        // Print Previews
        public override string TestStatusValue
        {
            get
            {
                // For example, a Valid test that is not cancelled shows PendingValidation, and any
                // other status is shown as itself.
                return this.TestCancelled ? EnumHelper.ValueToString(OrderStatus.Canceled) : EnumHelper.ValueToString(this.TestStatus == TestStatus.Valid ? TestStatus.PendingValidation : this.TestStatus);
            }
        }
        public override bool ReleasedValue
        {
            get
            {
                // Reported as released whatever the test's actual state.
                return true;
            }
        }

        internal override void SetPending(M2MOrderTest ot)
        {
            // && binds tighter than ||, so a test is pending when its result is empty and its type
            // is Numeric or Titer, or whenever Canceled is true, whatever its type or result.
            _isPending = string.IsNullOrEmpty(ot.GetResult()) && (ot.Test.Type == TestType.Numeric || ot.Test.Type == TestType.Titer) || Canceled;
        }
    }
}
