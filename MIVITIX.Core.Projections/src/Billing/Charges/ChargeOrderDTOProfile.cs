/*
 * Defines the AutoMapper mapping from any Charge to the flat ChargeOrderDTO row. The charge's
 * runtime subtype picks a BillingCharge category, and the CPT code, four diagnoses and four
 * modifiers are read out as plain code strings.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Projections.Billing.Charges
{
    public class ChargeOrderDTOProfile : Profile
    {
        public ChargeOrderDTOProfile()
        {
            CreateMap<Charge, ChargeOrderDTO>()
                .ForMember(ex => ex.Type, a => a.MapFrom(x =>
                x is TestCharge ? BillingCharge.LabWork :
                x is AdditionalFeeCharge ? BillingCharge.AdditionalFee :
                x is TravelFeeCharge ? BillingCharge.TravelCharge :
                x is OrganismCharge ? BillingCharge.Topo :
                x is ProcedureCharge ? BillingCharge.Procedure :
                x is SensitivityCharge ? BillingCharge.Sensitivity :
                BillingCharge.Other))
                .ForMember(ex => ex.Description, opt => opt.MapFrom(c => c.ChargeName))
                .ForMember(ex => ex.CptCode, opt => opt.MapFrom(c => c.CptCode.Code))
                .ForMember(ex => ex.NumberOfUnits, opt => opt.MapFrom(c => c.Units))
                .ForMember(ex => ex.Diagnosis1, opt => opt.MapFrom(c => c.DiagnosisForInsuranceCharge.PermittedDiagnosis1.Code))
                .ForMember(ex => ex.Diagnosis2, opt => opt.MapFrom(c => c.DiagnosisForInsuranceCharge.PermittedDiagnosis2.Code))
                .ForMember(ex => ex.Diagnosis3, opt => opt.MapFrom(c => c.DiagnosisForInsuranceCharge.PermittedDiagnosis3.Code))
                .ForMember(ex => ex.Diagnosis4, opt => opt.MapFrom(c => c.DiagnosisForInsuranceCharge.PermittedDiagnosis4.Code))
                .ForMember(ex => ex.Modifier1, opt => opt.MapFrom(c => c.ModifierForInsuranceCharge.Modifier1.Code))
                .ForMember(ex => ex.Modifier2, opt => opt.MapFrom(c => c.ModifierForInsuranceCharge.Modifier2.Code))
                .ForMember(ex => ex.Modifier3, opt => opt.MapFrom(c => c.ModifierForInsuranceCharge.Modifier3.Code))
                .ForMember(ex => ex.Modifier4, opt => opt.MapFrom(c => c.ModifierForInsuranceCharge.Modifier4.Code));

        }
    }
}
