/*
 * Maps ResultPathologyDTO to PathologyResult2 and back, and reuses the ResultDTO-to-EditableResult
 * map for the shared members. Going forward, Reports is taken from the valid run's result
 * comments. In the reverse direction, a non-null ValidRun is appended to the DTO's Runs.
 */
namespace App.Billing;

using System.Collections.Generic;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results.Pathology;

internal class PathologyResultProfile: Profile
{
    public PathologyResultProfile()
    {
        CreateMap<ResultPathologyDTO, PathologyResult2>().IncludeBase<ResultDTO, EditableResult>().ForMember(result => result.Reports, options => 
        {
            // An empty list instead of null keeps Reports.Any() and the checksum loop in
            // PathologyResult2 from failing when there is no valid run.
            options.MapFrom(dto => dto.ValidRun != null
                        ? dto.ValidRun.ResultComments
                        : new List<TestRunResultCommentDTO>());
        }).ReverseMap().AfterMap((source, destination) => 
        {
            if (source.ValidRun != null)
            {
                destination.Runs.Add(source.ValidRun);
            }
        });
    }
}
