/*
 * Carries a permitted-diagnosis rule for the details view, mapped both ways with
 * BillingPermittedDiagnosisDTO by member name. Bill types, payers and clients each pair an All
 * flag with an integer id list, while Diagnosis holds link DTOs rather than plain ids.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

namespace LIS.Express.ViewModels.Rules {
    public class BillingPermittedDiagnosisDetailsDTO : MIVITIX.Core.DataTransferObjects.LISDTO {
        #region Properties

        public string Name { get; set; }
        public Gender Gender { get; set; }
        public string Comments { get; set; }
        public int? CptCodeId { get; set; }
        public string CptCodeName { get; set; }
        public bool AllBillTypes { get; set; }
        public IEnumerable<int> BillTypes { get; set; }
        public bool AllPayers { get; set; }
        public IEnumerable<int> Payers { get; set; }
        public bool AllClients { get; set; }
        public IEnumerable<int> Clients { get; set; }
        public IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> Diagnosis { get; set; }

        #endregion
    }
}
