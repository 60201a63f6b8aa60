/*
 * Maps both the general and the microbiology result order audit DTOs onto one details view model,
 * so either source yields the same shape.
 */
namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
    using LIS.Express.ViewModels.Audit.Results;

    internal class ResultOrderAuditDetailsProfile : Profile
    {
        public ResultOrderAuditDetailsProfile()
        {
            this.CreateMap<ResultOrderAuditDTO, ResultOrderAuditDetails>();
            this.CreateMap<MicrobiologyResultOrderAuditDTO, ResultOrderAuditDetails>();
        }
    }
}
