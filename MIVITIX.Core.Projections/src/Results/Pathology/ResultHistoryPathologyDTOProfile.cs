/*
 * Maps M2MOrderTest to ResultHistoryPathologyDTO by reusing the member rules of the M2MOrderTest
 * to ResultHistoryDTO map through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Pathology
{
    public class ResultHistoryPathologyDTOProfile : Profile
    {
        public ResultHistoryPathologyDTOProfile()
        {
            CreateMap<M2MOrderTest, ResultHistoryPathologyDTO>().IncludeBase<M2MOrderTest, DataTransferObjects.Results.ResultHistoryDTO>();
        }
    }
}
