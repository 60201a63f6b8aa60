/*
 * Registers an AutoMapper map from the permitted diagnosis billing entity to its DTO, with each
 * related collection reduced to its Id values.
 */
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;

namespace MIVITIX.Core.Projections.Billing.Rules
{
    /// <summary>
    /// As an AutoMapper Profile, its constructor registers the map once the profile is added to a
    /// mapper configuration.
    /// </summary>
    public class PermittedDiagnosisDTOProfile : Profile
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the PermittedDiagnosisDTOProfile class.
        /// </summary>
        public PermittedDiagnosisDTOProfile()
        {
            // BillTypes, Payers and Clients become Id sequences, and any other members map by
            // matching names.
            this.CreateMap<BillingPermittedDiagnosis, PermittedDiagnosisDTO>()
            .ForMember(m => m.BillTypes, m => m.MapFrom(f => f.BillTypes.Select(x => x.Id)))
            .ForMember(m => m.Payers, m => m.MapFrom(f => f.Payers.Select(x => x.Id)))
            .ForMember(m => m.Clients, m => m.MapFrom(f => f.Clients.Select(x => x.Id)));
        }

        #endregion Constructors and Destructors
    }
}
