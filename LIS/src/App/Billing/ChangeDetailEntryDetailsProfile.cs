/*
 * Registers a one-way AutoMapper map from ChangeDetailEntryDTO to ChangeDetailEntryDetails,
 * pairing members by name; nothing maps the view model back.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class ChangeDetailEntryDetailsProfile : Profile
    {
        public ChangeDetailEntryDetailsProfile()
        {

            var mapToSource = CreateMap<ChangeDetailEntryDTO, ChangeDetailEntryDetails>();

        }
    }
}
