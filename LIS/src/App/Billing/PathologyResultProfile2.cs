/*
 * Registers the AutoMapper map from pathology release DTOs to PathologyResultModel. It builds on
 * the base release mapping and fills Reports from the valid run's result comments.
 */
using System.Collections.Generic;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace App.Billing
{
    internal class PathologyResultProfile2 : Profile
    {
        public PathologyResultProfile2()
        {
            // When there is no valid run, Reports gets an empty list instead of null.
            this.CreateMap<ResultReleasePathologyDTO, PathologyResultModel>()
                .IncludeBase<ResultReleaseDTO, ResultReleaseModel>()
                .ForMember(x => x.Reports, opt => opt.MapFrom(s => s.ValidRun != null ? s.ValidRun.ResultComments : new List<TestRunResultCommentDTO>())).ReverseMap();
        }
    }
}
