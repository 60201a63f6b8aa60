/*
 * Registers AutoMapper maps that turn both standard and microbiology-alpha result history DTOs
 * into the one standard history grid row, so either record kind fills the same grid type.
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
	internal class StandardResultHistoryGridProfile : Profile
	{
		/// <summary>
		/// Default constructor for StandardResultHistoryGridProfile
		/// </summary>
		public StandardResultHistoryGridProfile()
		{
			// IncludeBase reuses the base history DTO to grid map for inherited members, so only
			// the derived pair is declared here.
			CreateMap<ResultHistoryStandardDTO, ResultHistoryStandardGrid>()
				.IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryGrid>();

			//Mapping for object ResultHistoryMicrobiologyAlphaDTO
			CreateMap<ResultHistoryMicrobiologyAlphaDTO, ResultHistoryStandardGrid>()
				.IncludeBase<MIVITIX.Core.DataTransferObjects.Results.ResultHistoryDTO, LIS.Express.ViewModels.Results.History.ResultHistoryGrid>();
		}
	}
}
