/*
 * Data transfer shapes for billing rules, modifier rules and the order data they relate to. The
 * constructors that take an entity copy its scalar values, reduce navigation collections to
 * sequences of Ids, and read display names from navigation properties that must already be loaded.
 * The two order classes at the end are plain property bags with no mapping logic. BillingRuleDTO
 * nests M2MBillingRuleCptCodeDTO for its CPT codes, and OrderBillingRuleDTO nests
 * OrderBillingRuleTestDTO for its tests.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class BillingRuleDTO : LISDTO
    {
        /// <summary>
        /// These seven flags are public fields rather than auto-properties, unlike every other
        /// member of the class; the mapping constructor copies each one straight from the entity
        /// flag of the same name.
        /// </summary>
        public bool BillOnly;
        public bool Microbiology;
        public bool Normal;
        public bool NormalRatio;
        public bool Pathology;
        public bool Toxicology;
        public bool ToxicologyRatio;

        public string Name { get; set; }

        public BillingType BillTo { get; set; }

        public int? BillTypeId { get; set; }

        public int? PayerId { get; set; }

        public int? ClientId { get; set; }

        public int? PatientId { get; set; }

        public string BillTypeName { get; set; }

        public string PayerName { get; set; }

        public string ClientName { get; set; }

        public string PatientName { get; set; }

        public BillingRuleType Type { get; set; }

        public int? From { get; set; }

        public int? To { get; set; }

        public RemainingType RemainingType { get; set; }

        public bool AllTests { get; set; }

        public virtual IEnumerable<int> Tests { get; set; }

        public virtual IEnumerable<M2MBillingRuleCptCodeDTO> CptCodes { get; set; }

        /// <summary>
        /// A parameterless construction leaves Tests and CptCodes null, the nullable ids null and
        /// the flags false, so consumers must handle null sequences here.
        /// </summary>
        public BillingRuleDTO()
        {
        }

        /// <summary>
        /// billingRule itself must be non-null, but BillType, Payer, Client and Patient may be
        /// null; in that case BillTypeName, PayerName and ClientName become null.
        /// </summary>
        public BillingRuleDTO(BBillingRule billingRule)
        {
            Id = billingRule.Id;
            Name = billingRule.Name;
            BillTo = billingRule.BillTo;
            BillTypeId = billingRule.BillTypeId;
            PayerId = billingRule.PayerId;
            ClientId = billingRule.ClientId;
            PatientId = billingRule.PatientId;
            BillTypeName = billingRule.BillType?.Name;
            PayerName = billingRule.Payer?.Name;
            ClientName = billingRule.Client?.Name;
            // C# string concatenation treats null as empty, so a missing Patient yields " " (one
            // space) rather than null, and a patient with FirstName "Ann" and a null LastName
            // yields "Ann ".
            PatientName = billingRule.Patient?.FirstName + " " + billingRule.Patient?.LastName;
            Type = billingRule.Type;
            From = billingRule.From;
            To = billingRule.To;
            BillOnly = billingRule.BillOnly;
            Microbiology = billingRule.Microbiology;
            Normal = billingRule.Normal;
            NormalRatio = billingRule.NormalRatio;
            Pathology = billingRule.Pathology;
            Toxicology = billingRule.Toxicology;
            ToxicologyRatio = billingRule.ToxicologyRatio;
            RemainingType = billingRule.RemainingType;
            AllTests = billingRule.AllTests;
            // Select is deferred: Tests stays a live projection over billingRule.Tests and reads
            // the entity collection on every enumeration. A null collection stays null.
            Tests = billingRule.Tests?.Select(d => d.Id);
            // Unlike Tests, a null CptCodes collection becomes an empty list. Each element is
            // mapped by a constructor that dereferences CptCode, so every join row needs its
            // CptCode loaded or enumeration throws a NullReferenceException.
            CptCodes = billingRule.CptCodes == null ? new List<M2MBillingRuleCptCodeDTO>() : billingRule.CptCodes.Select(x => new M2MBillingRuleCptCodeDTO(x));
            Active = billingRule.Active;
        }
    }

    /// <summary>
    /// Carries one CPT code link of a price rule, joining the link's own quantity with the code,
    /// name and price read from the linked CPT code.
    /// </summary>
    public class M2MBillingPriceRuleCptCodeDTO : LISDTO
    {

        public int PriceRuleId { get; set; }
        public int CptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        public M2MBillingPriceRuleCptCodeDTO() { }

        /// <summary>
        /// The CptCode navigation must be non-null. Code, Name and Price come from the CPT code
        /// record, while Quantity and the two ids come from the link row itself.
        /// </summary>
        public M2MBillingPriceRuleCptCodeDTO(M2MBillingPriceRuleCptCode m2MBillingPriceRuleCptCode)
        {
            Id = m2MBillingPriceRuleCptCode.Id;
            Code = m2MBillingPriceRuleCptCode.CptCode.Code;
            Name = m2MBillingPriceRuleCptCode.CptCode.Name;
            Price = m2MBillingPriceRuleCptCode.CptCode.Price;
            PriceRuleId = m2MBillingPriceRuleCptCode.BillingPriceRuleId;
            CptCodeId = m2MBillingPriceRuleCptCode.CptCodeId;
            Quantity = m2MBillingPriceRuleCptCode.Quantity;
            Active = m2MBillingPriceRuleCptCode.Active;
        }

        /// <summary>
        /// Equality uses only the (PriceRuleId, CptCodeId) pair, ignoring Id, Quantity and Price.
        /// For example, a DTO with PriceRuleId 4 and CptCodeId 9 equals an entity with
        /// BillingPriceRuleId 4 and CptCodeId 9 even if their quantities differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A comparison against the entity type maps the entity's BillingPriceRuleId onto this
            // DTO's PriceRuleId, so a DTO list can be matched directly against stored link rows.
            if (obj is M2MBillingPriceRuleCptCode d)
                return PriceRuleId == d.BillingPriceRuleId && CptCodeId == d.CptCodeId;
            if (obj is M2MBillingPriceRuleCptCodeDTO otherDto)
                return PriceRuleId == otherDto.PriceRuleId && CptCodeId == otherDto.CptCodeId;
            // Null and any other type never compare equal.
            return false;
        }
    }

    /// <summary>
    /// Same shape as the price-rule variant, but keyed by BillingRuleId, and it defines no Equals
    /// override of its own.
    /// </summary>
    public class M2MBillingRuleCptCodeDTO : LISDTO
    {

        public int BillingRuleId { get; set; }
        public int CptCodeId { get; set; }
        public int Quantity { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }

        public M2MBillingRuleCptCodeDTO() { }

        /// <summary>
        /// As with the price-rule variant, the CptCode navigation must be loaded, because Code,
        /// Name and Price are read from it.
        /// </summary>
        public M2MBillingRuleCptCodeDTO(M2MBillingRuleCptCode m2MBillingRuleCptCode)
        {
            Id = m2MBillingRuleCptCode.Id;
            Code = m2MBillingRuleCptCode.CptCode.Code;
            Name = m2MBillingRuleCptCode.CptCode.Name;
            Price = m2MBillingRuleCptCode.CptCode.Price;
            BillingRuleId = m2MBillingRuleCptCode.BillingRuleId;
            CptCodeId = m2MBillingRuleCptCode.CptCodeId;
            Quantity = m2MBillingRuleCptCode.Quantity;
            Active = m2MBillingRuleCptCode.Active;
        }
    }

    public class ModifierRuleDTO : LISDTO
    {

        public string Name { get; set; }
        public bool BillToInsurance { get; set; }
        public bool BillToClient { get; set; }
        public bool BillToPatient { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public bool AllClients { get; set; }
        public bool AllPatients { get; set; }
        public int AmountDays { get; set; }

        public virtual IEnumerable<int> BillTypes { get; set; }

        public virtual IEnumerable<int> Payers { get; set; }

        public virtual IEnumerable<int> Clients { get; set; }

        public virtual IEnumerable<int> Patients { get; set; }

        public virtual IEnumerable<int> Modifiers { get; set; }

        public BillingCharge Charge { get; set; }

        public int? TestId { get; set; }

        public int? AdditionalFeeId { get; set; }

        public int? ProcedureId { get; set; }

        public int? TravelFeeId { get; set; }

        public int? OrganismId { get; set; }

        public int? SensitivityId { get; set; }

        public int? BillingRuleId { get; set; }

        public DateTime? EffectiveDate { get; set; }

        public string Comments { get; set; }

        public string Item { get; set; }

        public virtual IEnumerable<int> CombineTests { get; set; }

        public virtual IEnumerable<int> CombineAdditionalFees { get; set; }

        public virtual IEnumerable<int> CombineProcedures { get; set; }

        public virtual IEnumerable<int> CombineTravelFees { get; set; }

        public virtual IEnumerable<int> CombineOrganisms { get; set; }

        public virtual IEnumerable<int> CombineSensitivities { get; set; }

        public virtual IEnumerable<int> CptCodes { get; set; }


        public ModifierRuleDTO() { }

        /// <summary>
        /// Each navigation collection is reduced to its element Ids. A null collection stays null
        /// here, unlike BillingRuleDTO.CptCodes, which falls back to an empty list.
        /// </summary>
        public ModifierRuleDTO(BillingModifierRule modifierRule)
        {
            Id = modifierRule.Id;
            Active = modifierRule.Active;
            Name = modifierRule.Name;
            BillToInsurance = modifierRule.BillToInsurance;
            BillToClient = modifierRule.BillToClient;
            BillToPatient = modifierRule.BillToPatient;

            // The All* flags are copied next to their id lists; the constructor does not check
            // them against each other, so both can be set at once.
            AllBillTypes = modifierRule.AllBillTypes;
            AllPayers = modifierRule.AllPayers;
            AllClients = modifierRule.AllClients;
            AllPatients = modifierRule.AllPatients;

            BillTypes = modifierRule.BillTypes?.Select(d => d.Id);
            Payers = modifierRule.Payers?.Select(d => d.Id);
            Clients = modifierRule.Clients?.Select(d => d.Id);
            Patients = modifierRule.Patients?.Select(d => d.Id);
            Modifiers = modifierRule.Modifiers?.Select(d => d.Id);

            Charge = modifierRule.Charge;
            TestId = modifierRule.TestId;
            AdditionalFeeId = modifierRule.AdditionalFeeId;
            ProcedureId = modifierRule.ProcedureId;
            TravelFeeId = modifierRule.TravelFeeId;
            OrganismId = modifierRule.OrganismId;
            SensitivityId = modifierRule.SensitivityId;

            BillingRuleId = modifierRule.BillingRuleId;
            EffectiveDate = modifierRule.EffectiveDate;
            AmountDays = modifierRule.AmountDays;

            Comments = modifierRule.Comments;

            // Item takes the name of the one navigation that matches Charge. If Charge has any
            // other value, or the matching navigation is not loaded, Item is "". For example,
            // Charge Procedures with Procedure null gives "" even when Test is loaded.
            Item = modifierRule.Charge == BillingCharge.Test && modifierRule.Test != null ? modifierRule.Test.Name :
                   modifierRule.Charge == BillingCharge.AdditionalFees && modifierRule.AdditionalFee != null ? modifierRule.AdditionalFee.Name :
                   modifierRule.Charge == BillingCharge.Procedures && modifierRule.Procedure != null ? modifierRule.Procedure.Name :
                   modifierRule.Charge == BillingCharge.TravelFees && modifierRule.TravelFee != null ? modifierRule.TravelFee.Name :
                   modifierRule.Charge == BillingCharge.Organisms && modifierRule.Organism != null ? modifierRule.Organism.Name :
                   modifierRule.Charge == BillingCharge.Sensitivities && modifierRule.Sensitivity != null ? modifierRule.Sensitivity.Name : "";

            // The Combine* sequences are flattened to ids in the same way, each independent of
            // Charge.
            CombineTests = modifierRule.CombineTests?.Select(d => d.Id);
            CombineAdditionalFees = modifierRule.CombineAdditionalFees?.Select(d => d.Id);
            CombineProcedures = modifierRule.CombineProcedures?.Select(d => d.Id);
            CombineTravelFees = modifierRule.CombineTravelFees?.Select(d => d.Id);
            CombineOrganisms = modifierRule.CombineOrganisms?.Select(d => d.Id);
            CombineSensitivities = modifierRule.CombineSensitivities?.Select(d => d.Id);

            // These are the ids of the entity's CptCodes elements only; quantities and prices are
            // not carried, unlike the join DTOs in BillingRuleDTO.
            CptCodes = modifierRule.CptCodes?.Select(d => d.Id);
        }
    }

    /// <summary>
    /// Order-level values gathered in one object. It has no mapping constructor, so every list
    /// starts null until a caller assigns it.
    /// </summary>
    public class OrderBillingRuleDTO : LISDTO
    {
        public List<OrderBillingRuleTestDTO> Tests { get; set; }

        public List<int> Physicians { get; set; }

        public string Gender { get; set; }

        public DateTime? BirthDate { get; set; }

        public BillingStatus BillingStatus { get; set; }
        /// <summary>
        /// Two separate BillingStatus values are kept side by side; nothing in this class ties one
        /// to the other.
        /// </summary>
        public BillingStatus DftBillingStatus { get; set; }

        public BillingSystemStatus BillingSystemStatus { get; set; }

        public BillingType BillTo { get; set; }
        /// <summary>
        /// These ids are non-nullable, unlike the nullable ids on BillingRuleDTO, so an unset value
        /// reads as 0 rather than null.
        /// </summary>
        public int BillTypeId { get; set; }
        public int PayerId { get; set; }
        public int ClientId { get; set; }
        public int PatientId { get; set; }

        public List<DataTransferObjects.Billing.AdditionalFees.AditionalFeeDTO> AdditionalFees { get; set; }
        public List<M2MBillingTravelFeeOrderDTO> TravelFees { get; set; }
        public List<DiagnosisDTO> Diagnosis { get; set; }

        public OrderBillingRuleDTO()
        {
        }
    }

    /// <summary>
    /// Per-test values within an order. ParentId is nullable and Level is a plain int, and the
    /// class itself applies no rules to either.
    /// </summary>
    public class OrderBillingRuleTestDTO : LISDTO
    {
        public int? OrderingPhysicianId { get; set; }
        public TestType TestType { get; set; }

        public int? ParentId { get; set; }

        public ChargeBillStatus BillStatus { get; set; }

        public int Level { get; set; }

        public decimal Price { get; set; }
    }
}
