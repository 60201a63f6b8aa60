/*
 * Registers an AutoMapper map copying same-named properties from an adjustment group code record
 * to its code-and-name row.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    class AdjustmentGroupCodeGlassProfile : Profile
    {
		public AdjustmentGroupCodeGlassProfile()
        {
			CreateMap<AdjustmentGroupCodeDTO, AdjustmentGroupCodeGlassDTO>();
        }
    }
}
