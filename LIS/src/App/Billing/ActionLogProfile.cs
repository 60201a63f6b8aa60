/*
 * Registers an AutoMapper map that copies same-named properties from an action log to its grid
 * row.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class ActionLogProfile : Profile
    {
		public ActionLogProfile()
        {
			CreateMap<ActionLogDTO, ActionLogGridDTO>();
        }
    }
}
