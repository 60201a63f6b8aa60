/*
 * Registers an AutoMapper map from M2MOrderTest to ResultReleaseStandardDTO that declares no
 * members of its own, relying on the included ResultReleaseDTO map and AutoMapper's name matching.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Projections.Results.Standard
{
    public class ResultReleaseStandardDTOProfile : Profile
    {
        public ResultReleaseStandardDTOProfile()
            : base()
        {
            CreateMap<M2MOrderTest, ResultReleaseStandardDTO>().IncludeBase<M2MOrderTest, ResultReleaseDTO>();
        }
    }
}
