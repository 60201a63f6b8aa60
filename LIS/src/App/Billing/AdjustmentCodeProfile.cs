/*
 * Registers an AutoMapper map that copies same-named properties from an adjustment code record to
 * its code-and-description row.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;

namespace App.Billing
{
    class AdjustmentCodeProfile : Profile
    {
		public AdjustmentCodeProfile()
        {
			CreateMap<AdjusmentCodeDTO, AdjustmentCodeGlassDTO>();
        }
    }
}
