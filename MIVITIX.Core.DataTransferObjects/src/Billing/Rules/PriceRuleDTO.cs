/*
 * Maps a billing price rule entity into a transfer object. Scalar settings and every charged-item
 * id are copied, the charged item's display name is chosen by the Charge kind, and related bill
 * types, payers, clients and patients become id lists. CptCodes is never set here and stays null
 * unless a caller assigns it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class PriceRuleDTO : LISDTO
    {
        /// <summary>
        /// Leaves every id list, Item and CptCodes null.
        /// </summary>
        public PriceRuleDTO()
        {
            
        }
        /// <summary>
        /// The entity must not be null, because it is dereferenced directly.
        /// </summary>
        public PriceRuleDTO(BillingPriceRule billingPriceRule)
        {
            #region Link Properties

            this.Id = billingPriceRule.Id;
            this.Name = billingPriceRule.Name;
            this.BillToInsurance = billingPriceRule.BillToInsurance;
            this.BillToClient = billingPriceRule.BillToClient;
            this.BillToPatient = billingPriceRule.BillToPatient;
            this.EffectiveDate = billingPriceRule.EffectiveDate;
            // The stored decimal is copied as is, with no rounding.
            this.Price = billingPriceRule.Price;
            this.Charge = billingPriceRule.Charge;
            this.Comments = billingPriceRule.Comments;
            this.AllBillTypes = billingPriceRule.AllBillTypes;
            this.AllPayers = billingPriceRule.AllPayers;
            this.AllClients = billingPriceRule.AllClients;
            this.AllPatients = billingPriceRule.AllPatients;
            this.Active = billingPriceRule.Active;
            // All six item ids are copied whatever Charge says, so ids for other charge kinds pass
            // through unchanged.
            this.TestId = billingPriceRule.TestId;
            this.AdditionalFeeId = billingPriceRule.AdditionalFeeId;
            this.ProcedureId = billingPriceRule.ProcedureId;
            this.TravelFeeId = billingPriceRule.TravelFeeId;
            this.OrganismId = billingPriceRule.OrganismId;
            this.SensitivityId = billingPriceRule.SensitivityId;

            // Picks the name of the navigation that matches Charge; with Charge Procedure and
            // Procedure loaded, Item is that procedure's name. If the matching navigation is null,
            // no later branch can match because each tests a different Charge, so Item becomes
            // empty. Charge values outside these six also give an empty Item.
            this.Item = billingPriceRule.Charge == BillingCharge.Test && billingPriceRule.Test != null
                ? billingPriceRule.Test.Name
                : billingPriceRule.Charge == BillingCharge.AdditionalFee && billingPriceRule.AdditionalFee != null
                    ? billingPriceRule.AdditionalFee.Name
                    : billingPriceRule.Charge == BillingCharge.Procedure && billingPriceRule.Procedure != null
                        ? billingPriceRule.Procedure.Name
                        : billingPriceRule.Charge == BillingCharge.TravelFee && billingPriceRule.TravelFee != null
                            ? billingPriceRule.TravelFee.Name
                            : billingPriceRule.Charge == BillingCharge.Organism && billingPriceRule.Organism != null
                                ? billingPriceRule.Organism.Name
                                : billingPriceRule.Charge == BillingCharge.Sensitivity && billingPriceRule.Sensitivity != null
                                    ? billingPriceRule.Sensitivity.Name
                                    : "";

            // These are deferred Selects. Each is null when the entity collection is null, and
            // otherwise is re-evaluated against the entity's current collection at each
            // enumeration.
            this.BillTypes = billingPriceRule.BillTypes?.Select(d => d.Id);
            this.Payers = billingPriceRule.Payers?.Select(d => d.Id);
            this.Clients = billingPriceRule.Clients?.Select(d => d.Id);
            this.Patients = billingPriceRule.Patients?.Select(d => d.Id);

            #endregion
        }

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
        public IEnumerable<CptCodeDataDTO> CptCodes { get; set; }
    }
}
