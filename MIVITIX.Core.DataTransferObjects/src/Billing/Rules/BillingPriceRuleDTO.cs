/*
 * Holds one billing price rule. It records who is billed (insurance, client or patient), a price
 * and a BillingCharge kind, and an optional effective date. It names the priced item through
 * several nullable ids plus an Item string. Its scope covers bill types, payers, clients and
 * patients, each stored as an All flag next to an id list. The class itself does not check the
 * flags against the lists or the ids against each other.
 */
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class BillingPriceRuleDTO : LISDTO
    {
        public string Name { get; set; }
        public bool BillToInsurance { get; set; }
        public bool BillToClient { get; set; }
        public bool BillToPatient { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public decimal Price { get; set; }
        public BillingCharge Charge { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public bool AllClients { get; set; }
        public bool AllPatients { get; set; }
        public string Comments { get; set; }
        public int? TestId { get; set; }
        public int? AdditionalFeeId { get; set; }
        public int? ProcedureId { get; set; }
        public int? TravelFeeId { get; set; }
        public int? OrganismId { get; set; }
        public int? SensitivityId { get; set; }
        public string Item { get; set; }
        public virtual IEnumerable<int> BillTypes { get; set; }
        public virtual IEnumerable<int> Payers { get; set; }
        public virtual IEnumerable<int> Clients { get; set; }
        public virtual IEnumerable<int> Patients { get; set; }
        public IEnumerable<M2MBillingCptCodePriceRuleDTO> CptCodes { get; set; }
    }
}
