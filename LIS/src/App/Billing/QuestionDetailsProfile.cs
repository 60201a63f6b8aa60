/*
 * Registers an AutoMapper map between QuestionDTO and QuestionDetailsDTO in both directions,
 * matching properties by name.
 */
#region Using Directives

using AutoMapper;
using LIS.Express.ViewModels.AEO;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Questions;

#endregion Using Directives

namespace App.Billing
{
    class QuestionDetailsProfile : AutoMapper.Profile
    {
        public QuestionDetailsProfile()
        {
            CreateMap<QuestionDTO, QuestionDetailsDTO>()
                .ReverseMap();
        }
    }
}
