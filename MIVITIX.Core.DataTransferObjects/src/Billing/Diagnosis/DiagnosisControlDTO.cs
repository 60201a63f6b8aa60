/*
 * Holds a diagnosis code and name paired with a set of patient ids.
 */
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Diagnosis
{
    public class DiagnosisControlDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public IEnumerable<int> Patients { get; set; }
    }
}
