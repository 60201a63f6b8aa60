/*
 * Builds two AutoMapper maps into the microbiology result history DTO. An order test reuses the
 * base ResultHistoryDTO map and adds its valid run's result and flag. An organism/final-result
 * link instead flattens order, patient and test fields from its parent order test.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Projections.Results.Microbiology
{
    public class ResultHistoryMicrobiologyDTOProfile : Profile
    {
        public ResultHistoryMicrobiologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultHistoryMicrobiologyDTO>()
                .IncludeBase<M2MOrderTest, ResultHistoryDTO>()
                .ForMember(x => x.Result, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Result : string.Empty))
                .ForMember(x => x.Flag, x => x.MapFrom(r => r.ValidRun != null ? r.ValidRun.Flag : string.Empty));

            // This map has no IncludeBase, so each header field is read explicitly through
            // MicrobiologyFinalResult.Parent, and Organism holds the organism's name.
            CreateMap<M2MOrganismMicrobiologyFinalResult, ResultHistoryMicrobiologyDTO>()
                .ForMember(x => x.OrderCode, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Order.CodeValue))
                .ForMember(x => x.OrderDate, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Order.OrderDate))
                .ForMember(x => x.PatientId, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Order.PatientId))
                .ForMember(x => x.LastName, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Order.Patient.LastName))
                .ForMember(x => x.FirstName, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Order.Patient.FirstName))
                .ForMember(x => x.TestCode, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Test.Code))
                .ForMember(x => x.TestName, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Test.Name))
                .ForMember(x => x.Status, x => x.MapFrom(r => r.MicrobiologyFinalResult.Parent.Status))
                .ForMember(x => x.Organism, x => x.MapFrom(r => r.Organism.Name));
        }
    }
}
