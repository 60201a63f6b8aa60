/*
 * Maps run result comments to and from PathologyReportItem, so each entry of Reports can be
 * converted.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace App.Billing
{
	internal class ResultCommentProfile : Profile
	{
		#region Constructors

		public ResultCommentProfile()
		{
			this.CreateMap<TestRunResultCommentDTO, PathologyReportItem>().ReverseMap();
		}

		#endregion
	}
}
