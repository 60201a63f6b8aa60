/*
 * Registers an AutoMapper map that turns an order-test link entity into a reflex-rule result DTO.
 * Test metadata comes from the linked Test, and result values come from the ValidRun when there is
 * one. Destination members not named here map by AutoMapper's name-matching convention.
 */
using System;
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Projections.Results;

/// <summary>
/// Provides AutoMapper configurations between
/// a <see cref="M2MOrderTest"/> and a <see cref="ResultReflexRuleDTO"/>.
/// </summary>
public class ResultReflexRuleDTOProfile : Profile
{
    /// <summary>
    /// The default constructor for this Profile used in AutoMapper.
    /// </summary>
    public ResultReflexRuleDTOProfile()
    {
        // When ValidRun is null, Result, SpecialResult and Flag become an empty string and
        // EnteredDate becomes null, so a test without a valid run still maps with blank result
        // fields. The owner id is taken from ReflexOwnerId because the names differ, and
        // ReflexRules come from the Test rather than from the link.
        CreateMap<M2MOrderTest, ResultReflexRuleDTO>()
               .ForMember(x => x.ResultType, m => m.MapFrom(m => m.Test.ResultType))
               .ForMember(x => x.Type, m => m.MapFrom(m => m.Test.Type))
               .ForMember(x => x.Result, m => m.MapFrom(m => m.ValidRun != null
                                                                 ? m.ValidRun.Result
                                                                 : string.Empty))
               .ForMember(x => x.SpecialResult, m =>  m.MapFrom(m => m.ValidRun != null
                                                                   ? m.ValidRun.SpecialResult
                                                                   :string.Empty))
               .ForMember(x => x.Flag, m => m.MapFrom(m => m.ValidRun != null
                                                               ? m.ValidRun.Flag
                                                                : string.Empty))
               .ForMember(x => x.EnteredDate, m => m.MapFrom(m => m.ValidRun != null
                                                                      ? m.ValidRun.ResultEnteredDate
                                                                      : null))
               .ForMember(x => x.ReflexRuleOwnerId, m => m.MapFrom(r => r.ReflexOwnerId))
               .ForMember(x => x.ReflexRules, m => m.MapFrom(r => r.Test.ReflexRules));
    }
}
