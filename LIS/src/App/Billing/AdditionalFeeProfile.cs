/*
 * Registers an AutoMapper map copying same-named properties from a basic additional fee to its
 * code-and-name row.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;

namespace App.Billing
{
    class AdditionalFeeProfile : Profile
    {
		public AdditionalFeeProfile()
        {
			CreateMap<AdditionalFeeBasicDTO, AdditionalFeeGlassDTO>();
        }
    }
}
