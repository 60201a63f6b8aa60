/*
 * Registers an AutoMapper map that turns a patient-merge audit record into a grid row, filling the
 * row's patient columns from the deleted patient's fields rather than from same-named source
 * members.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Patients;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    /// <summary>
    ///     Defines a profile for mapping between <see cref="PatientMergeAuditDTO" /> and <see cref="PatientMergeAuditGrid"/>.
    /// </summary>
    internal class PatientMergeAuditProfile2 : Profile
    {
        public PatientMergeAuditProfile2()
        {
            // Members not configured below fall back to AutoMapper's same-name matching;
            // DeletedDate is listed even though its names already match.
            CreateMap<PatientMergeAuditDTO, PatientMergeAuditGrid>()
                .ForMember(p => p.DeletedDate, dest => dest.MapFrom(x => x.DeletedDate))
                .ForMember(p => p.Code, dest => dest.MapFrom(x => x.DeletedPatientCode))
                .ForMember(p => p.FirstName, dest => dest.MapFrom(x => x.DeletedPatientFirstName))
                .ForMember(p => p.LastName, dest => dest.MapFrom(x => x.DeletedPatientLastName))
                .ForMember(p => p.BirthDate, dest => dest.MapFrom(x => x.DeletedPatientBirthDate))
                .ForMember(p => p.Client, dest => dest.MapFrom(x => x.DeletedPatientClientName));
        }
    }
}
