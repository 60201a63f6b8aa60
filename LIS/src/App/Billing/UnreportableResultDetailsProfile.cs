/*
 * Registers a two-way AutoMapper map between UnreportableResultDTO and the
 * UnreportableResultDetails view model, pairing same-named properties.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Tests;

namespace App.Billing
{
    internal class UnreportableResultDetailsProfile : Profile
    {
        public UnreportableResultDetailsProfile()
        {
            CreateMap<UnreportableResultDTO, UnreportableResultDetails>().ReverseMap();
        }
    }
}
