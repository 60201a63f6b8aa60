/*
 * Carries a validation outcome and, for the question outcome, the ids of the other matching
 * patients.
 */
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.BillingInformations
{
    public struct ResultValidationBillingInfo
    {
        public ResultValidationPatientBillingInfo Result { get; set; }
        public List<int> PatientIds { get; set; }
    }
}
