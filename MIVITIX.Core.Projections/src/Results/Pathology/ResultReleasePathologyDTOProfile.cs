/*
 * Maps M2MOrderTest to ResultReleasePathologyDTO by reusing the member rules of the M2MOrderTest
 * to ResultReleaseDTO map through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class ResultReleasePathologyDTOProfile : Profile
    {
        public ResultReleasePathologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultReleasePathologyDTO>().IncludeBase<M2MOrderTest, DataTransferObjects.Results.ResultReleaseDTO>();
        }
    }
}
