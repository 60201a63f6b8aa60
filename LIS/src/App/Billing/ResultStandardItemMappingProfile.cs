/*
 * Registers how a ResultStandardDTO becomes a ResultStandardItem, reusing the member setup of the
 * ResultDTO to EditableResult map through IncludeBase.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Standard;

namespace App.Billing
{
    internal class ResultStandardItemMappingProfile : Profile
    {
        public ResultStandardItemMappingProfile()
        {
            CreateMap<ResultStandardDTO, ResultStandardItem>()
                .IncludeBase<ResultDTO, EditableResult>();
        }
    }
}
