/*
 * Configures AutoMapper to build one eligibility-check header DTO from three kinds of billing
 * record: a patient's own billing information, an order's billing link and a requisition's billing
 * link. Each map takes the insured names and the payer's clearing-house code and name from the
 * billing data, and the birth date from the linked patient. Patient names come from the patient in
 * the first map and from the order or requisition in the other two. Only the order and requisition
 * maps set the collection date.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Reports.Eligibility;

namespace MIVITIX.Core.Projections.Reports
{
    internal class EligibilityCheckResultHeadInfoDTOProfile : Profile
    {
        /// <summary>
        /// Each CreateMap registers one source type against the same DTO, so callers can map any of
        /// the three entities to the same header shape.
        /// </summary>
        public EligibilityCheckResultHeadInfoDTOProfile()
        {
            // The insured names are read straight off this entity, while the birth date and
            // patient names all go through its Patient navigation. CollectionDate is not
            // configured here, so it is filled only if AutoMapper's name matching finds a
            // same-named source member.
            CreateMap<PatientBillingInformation, EligibilityCheckResultHeadInfoDTO>()
               .ForMember(x => x.InsuredFirstName, x => x.MapFrom(c => c.InsuredFirstName))
               .ForMember(x => x.InsuredLastName, x => x.MapFrom(c => c.InsuredLastName))
               .ForMember(x => x.InsuredMiddleName, x => x.MapFrom(c => c.InsuredMiddleName))
               .ForMember(x => x.BirthDate, x => x.MapFrom(c => c.Patient.BirthDate))
               .ForMember(x => x.PatientFirstName, x => x.MapFrom(c => c.Patient.FirstName))
               .ForMember(x => x.PatientLastName, x => x.MapFrom(c => c.Patient.LastName))
               .ForMember(x => x.PayerCode, x => x.MapFrom(c => c.Payer.ClearingHouseCode))
               .ForMember(x => x.PayerName, x => x.MapFrom(c => c.Payer.Name));

            // Patient names are read from fields stored on the order itself rather than from
            // Order.Patient, yet the birth date still goes through Order.Patient. The insured and
            // payer values come through the linked Billing record.
            CreateMap<M2MOrderBillingInformation, EligibilityCheckResultHeadInfoDTO>()
               .ForMember(x => x.InsuredFirstName, x => x.MapFrom(c => c.Billing.InsuredFirstName))
               .ForMember(x => x.InsuredLastName, x => x.MapFrom(c => c.Billing.InsuredLastName))
               .ForMember(x => x.InsuredMiddleName, x => x.MapFrom(c => c.Billing.InsuredMiddleName))
               .ForMember(x => x.BirthDate, x => x.MapFrom(c => c.Order.Patient.BirthDate))
               .ForMember(x => x.PatientFirstName, x => x.MapFrom(c => c.Order.PatientFirstName))
               .ForMember(x => x.PatientLastName, x => x.MapFrom(c => c.Order.PatientLastName))
               .ForMember(x => x.PayerCode, x => x.MapFrom(c => c.Billing.Payer.ClearingHouseCode))
               .ForMember(x => x.PayerName, x => x.MapFrom(c => c.Billing.Payer.Name))
               .ForMember(x => x.CollectionDate, x => x.MapFrom(c => c.Order.CollectionDate));

            // Uses the same field sources as the order map with Requisition in place of Order:
            // names and collection date from the requisition, birth date through its Patient.
            CreateMap<M2MRequisitionBillingInformation, EligibilityCheckResultHeadInfoDTO>()
              .ForMember(x => x.InsuredFirstName, x => x.MapFrom(c => c.Billing.InsuredFirstName))
              .ForMember(x => x.InsuredLastName, x => x.MapFrom(c => c.Billing.InsuredLastName))
              .ForMember(x => x.InsuredMiddleName, x => x.MapFrom(c => c.Billing.InsuredMiddleName))
              .ForMember(x => x.BirthDate, x => x.MapFrom(c => c.Requisition.Patient.BirthDate))
              .ForMember(x => x.PatientFirstName, x => x.MapFrom(c => c.Requisition.PatientFirstName))
              .ForMember(x => x.PatientLastName, x => x.MapFrom(c => c.Requisition.PatientLastName))
              .ForMember(x => x.PayerCode, x => x.MapFrom(c => c.Billing.Payer.ClearingHouseCode))
              .ForMember(x => x.PayerName, x => x.MapFrom(c => c.Billing.Payer.Name))
              .ForMember(x => x.CollectionDate, x => x.MapFrom(c => c.Requisition.CollectionDate));
        }
    }
}
