/*
 * Registers a one-way AutoMapper map from ChangeEntryDTO to ChangeEntryDetails, pairing same-named
 * members; no reverse direction is set up.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class ChangeEntryDetailsProfile : Profile
    {
        public ChangeEntryDetailsProfile()
        {
            var mapToSource = CreateMap<ChangeEntryDTO, ChangeEntryDetails>();

        }
    }
}
