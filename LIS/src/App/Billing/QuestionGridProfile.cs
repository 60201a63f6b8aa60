/*
 * Configures AutoMapper to turn a QuestionDTO into a QuestionGridDTO for grid display, filling two
 * derived fields that the source lacks, and also registers the reverse map.
 */
#region Using Directives

using AutoMapper;

using LIS.Express.ViewModels.AEO;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;

using System.Linq;

#endregion Using Directives

namespace App.Billing
{
    class QuestionGridProfile : AutoMapper.Profile
    {
        public QuestionGridProfile()
        {
            // A true Required gives "Required" and false gives "Optional"; tests coded A and B
            // give TestCodesRaw [A, B].
            CreateMap<QuestionDTO, QuestionGridDTO>()
                .ForMember(destination => destination.RequiredText,
                           member => member.MapFrom(
                            i => (i.Required) ? "Required" : "Optional"))
                .ForMember(destination => destination.TestCodesRaw,
                           member => member.MapFrom(
                            i => i.Tests.Select(t => t.Code).ToList()))
                .ReverseMap();
        }
    }
}
