/*
 * Holds a slimmer list-view shape of a billing price rule and maps it both ways to
 * BillingPriceRuleDTO through an AutoMapper profile. It repeats the scalar fields of the details
 * form but leaves out Comments, the ID lists and the CPT codes.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using LIS.Express.ViewModels.Rules;

namespace LIS.Express.ViewModels.Rules
{
    public class BillingPriceRuleGridDTO : LISDTO
    {
        public BillingPriceRuleGridDTO()
        {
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

        /// <summary>
        /// A null ID means the rule is not tied to that kind of item. Nothing in this type limits
        /// how many of these IDs are set.
        /// </summary>
        public int? TestId { get; set; }
        public int? AdditionalFeeId { get; set; }
        public int? ProcedureId { get; set; }
        public int? TravelFeeId { get; set; }
        public int? OrganismId { get; set; }
        public int? SensitivityId { get; set; }
        public string Item { get; set; }
    }
}

namespace App.Billing
{
    internal class BillingPriceRuleGridProfile : Profile
    {
        public BillingPriceRuleGridProfile()
        {
            // When a grid row is mapped back to BillingPriceRuleDTO, members this type lacks, such
            // as the ID lists, get no values from it.
            CreateMap<BillingPriceRuleDTO, BillingPriceRuleGridDTO>().ReverseMap();
        }
    }
}
