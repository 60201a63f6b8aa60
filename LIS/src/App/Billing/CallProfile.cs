/*
 * Registers an AutoMapper map copying same-named properties from a call to its grid row.
 */
using AutoMapper;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;

namespace App.Billing
{
    class CallProfile : Profile
    {
		public CallProfile()
        {
			CreateMap<CallDTO, CallGridDTO>();
        }
    }
}
