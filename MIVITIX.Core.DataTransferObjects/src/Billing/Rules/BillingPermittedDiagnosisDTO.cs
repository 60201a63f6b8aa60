/*
 * Describes a permitted-diagnosis billing rule: a name, gender, comments, an optional CPT code,
 * and the linked diagnoses. Its scope covers bill types, payers and clients, each given as an All
 * flag beside a list of ids.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class BillingPermittedDiagnosisDTO : LISDTO
    {
        public string Name { get; set; }
        public Gender Gender { get; set; }
        public string Comments { get; set;}
        /// <summary>
        /// Nullable, so a rule may name no CPT code at all.
        /// </summary>
        public int? CptCodeId { get; set; }
        public string CptCodeName { get; set; }

        public bool AllBillTypes { get; set; }
        public IEnumerable<int> BillTypes { get; set; }

        public bool AllPayers { get; set; }
        public IEnumerable<int> Payers { get; set; }

        public bool AllClients { get; set; }
        public IEnumerable<int> Clients { get; set; }

        public IEnumerable<M2MBillingPermittedDiagnosisBillingDiagnosisDTO> Diagnosis { get; set; }
    }
}
