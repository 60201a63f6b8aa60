/*
 * Carries a patient code, comments and lists of result and case releases for an order. The
 * constructor starts both lists empty so callers can add or enumerate without null checks.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Cases;

namespace App.Billing
{
    internal class PatientOrderDto : LISDTO
    {
        public PatientOrderDto()
        {
            Results = new List<ResultReleaseModel>();
            Cases = new List<CaseReleaseDTO>();
        }

        public string PatientCode { get; set; }

        public List<ResultReleaseModel> Results { get; set; }

        public List<CaseReleaseDTO> Cases { get; set; }

        public string Comments { get; set; }
    }
}
