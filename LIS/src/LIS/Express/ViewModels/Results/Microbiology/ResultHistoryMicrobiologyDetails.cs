/*
 * Gives microbiology result history its own details type, with no members beyond
 * ResultHistoryDetails. The profile maps it from ResultHistoryMicrobiologyDTO.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using LIS.Express.ViewModels.Results.History;
using LIS.Express.ViewModels.Results.Microbiology;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class ResultHistoryMicrobiologyDetails : ResultHistoryDetails
    {
    }
}

namespace App.Billing
{
    internal class ResultHistoryMicrobiologyMapProfile : Profile
    {
        public ResultHistoryMicrobiologyMapProfile()
        {
            // IncludeBase reuses the base history map's configuration for inherited members.
            CreateMap<ResultHistoryMicrobiologyDTO, ResultHistoryMicrobiologyDetails>()
                .IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, ResultHistoryDetails>();
        }
    }
}
