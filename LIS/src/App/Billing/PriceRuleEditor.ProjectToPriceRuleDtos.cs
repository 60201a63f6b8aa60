using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        /// <summary>
        /// Projects the price rules for the grid inside the query, the same fields the
        /// PriceRuleDTO constructor copies; Item is the name of the entity that matches Charge.
        /// </summary>
        internal static IQueryable<PriceRuleDTO> ProjectToPriceRuleDtos(IQueryable<BillingPriceRule> rules)
        {
            return rules.Select(r => new PriceRuleDTO
            {
                Id = r.Id,
                Name = r.Name,
                BillToInsurance = r.BillToInsurance,
                BillToClient = r.BillToClient,
                BillToPatient = r.BillToPatient,
                EffectiveDate = r.EffectiveDate,
                Price = r.Price,
                Charge = r.Charge,
                Comments = r.Comments,
                AllBillTypes = r.AllBillTypes,
                AllPayers = r.AllPayers,
                AllClients = r.AllClients,
                AllPatients = r.AllPatients,
                Active = r.Active,
                TestId = r.TestId,
                AdditionalFeeId = r.AdditionalFeeId,
                ProcedureId = r.ProcedureId,
                TravelFeeId = r.TravelFeeId,
                OrganismId = r.OrganismId,
                SensitivityId = r.SensitivityId,
                Item = r.Charge == BillingCharge.Test && r.Test != null ? r.Test.Name
                    : r.Charge == BillingCharge.AdditionalFee && r.AdditionalFee != null ? r.AdditionalFee.Name
                    : r.Charge == BillingCharge.Procedure && r.Procedure != null ? r.Procedure.Name
                    : r.Charge == BillingCharge.TravelFee && r.TravelFee != null ? r.TravelFee.Name
                    : r.Charge == BillingCharge.Organism && r.Organism != null ? r.Organism.Name
                    : r.Charge == BillingCharge.Sensitivity && r.Sensitivity != null ? r.Sensitivity.Name
                    : "",
                BillTypes = r.BillTypes.Select(d => d.Id),
                Payers = r.Payers.Select(d => d.Id),
                Clients = r.Clients.Select(d => d.Id),
                Patients = r.Patients.Select(d => d.Id),
                StatusFormatted = r.Active ? "Active" : "Inactive"
            });
        }
    }
}
