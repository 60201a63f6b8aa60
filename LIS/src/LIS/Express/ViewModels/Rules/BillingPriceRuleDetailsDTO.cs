/*
 * Holds the full editable form of a billing price rule, with its ID lists and CPT code links, and
 * maps it both ways to BillingPriceRuleDTO through an AutoMapper profile. Each All* flag sits
 * beside an ID list of the same subject (BillTypes, Payers, Clients, Patients). AutoMapper pairs
 * members by name, so a property renamed here stops being copied unless BillingPriceRuleDTO has
 * the same name.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using LIS.Express.ViewModels.Rules;

namespace LIS.Express.ViewModels.Rules
{
    public class BillingPriceRuleDetailsDTO : LISDTO
    {
        public BillingPriceRuleDetailsDTO()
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

        public string Comments { get; set; }

        public int? TestId { get; set; }
        public int? AdditionalFeeId { get; set; }
        public int? ProcedureId { get; set; }
        public int? TravelFeeId { get; set; }
        public int? OrganismId { get; set; }
        public int? SensitivityId { get; set; }
        public string Item { get; set; }

        /// <summary>
        /// These lists hold integer IDs and stay null when they are never set. Being virtual, a
        /// subclass can override them.
        /// </summary>
        public virtual IEnumerable<int> BillTypes { get; set; }
        public virtual IEnumerable<int> Payers { get; set; }
        public virtual IEnumerable<int> Clients { get; set; }
        public virtual IEnumerable<int> Patients { get; set; }

        /// <summary>
        /// The details form carries Comments, the four ID lists and these CPT code links, none of
        /// which the grid form has.
        /// </summary>
        public IEnumerable<M2MBillingCptCodePriceRuleDTO> CptCodes { get; set; }
    }
}

namespace App.Billing
{
    internal class BillingPriceRuleDetailsProfile : Profile
    {
        public BillingPriceRuleDetailsProfile()
        {
            // ReverseMap lets an edited details object be mapped back onto BillingPriceRuleDTO, so
            // this profile governs both loading and saving.
            CreateMap<BillingPriceRuleDTO, BillingPriceRuleDetailsDTO>().ReverseMap();
        }
    }
}
