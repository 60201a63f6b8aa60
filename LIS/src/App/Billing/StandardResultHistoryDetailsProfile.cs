/*
 * Registers AutoMapper maps that turn both standard and microbiology-alpha result history DTOs
 * into the one standard history details view model, so either record kind shows through the same
 * details type.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.MicrobiologyAlphas;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using LIS.Express.ViewModels.Results.Standard;

namespace App.Billing
{
	/// <summary>
	/// Profile for Standard Result History
	/// </summary>
	internal class StandardResultHistoryDetailsProfile : Profile
	{
		/// <summary>
		/// Default constructor for StandardResultHistoryDetailsProfile
		/// </summary>
		public StandardResultHistoryDetailsProfile()
		{
			// IncludeBase pulls in the inherited members from the base history DTO to details map,
			// which has to be in the configuration too.
			CreateMap<ResultHistoryStandardDTO, ResultHistoryStandardDetails>()
				.IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryDetails>();

			//Mapping for object MicrobiologyAlpha
			CreateMap<ResultHistoryMicrobiologyAlphaDTO, ResultHistoryStandardDetails>()
				.IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryDetails>();
		}
	}
}
