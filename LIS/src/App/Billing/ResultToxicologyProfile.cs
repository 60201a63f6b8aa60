/*
 * Registers an AutoMapper mapping from the toxicology result DTO onto ResultToxicology, inheriting
 * the member rules configured for ResultDTO to EditableResult.
 */
#region

using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;

#endregion

namespace App.Billing
{
    class ResultToxicologyProfile : Profile
    {
        public ResultToxicologyProfile()
        {
            CreateMap<ResultToxicologyDTO, ResultToxicology>()
                .IncludeBase<ResultDTO, EditableResult>();
        }
    }
}
