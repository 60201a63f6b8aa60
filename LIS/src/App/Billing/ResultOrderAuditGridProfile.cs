/*
 * Mirrors the details profile for the grid row: both result order audit sources map to one grid
 * type by matching property names.
 */
namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using MIVITIX.Core.DataTransferObjects.Audit.MicrobiologyResults;
    using LIS.Express.ViewModels.Audit.Results;

    internal class ResultOrderAuditGridProfile:Profile
    {
        public ResultOrderAuditGridProfile()
        {
            this.CreateMap<ResultOrderAuditDTO, ResultOrderAuditGrid>();
            this.CreateMap<MicrobiologyResultOrderAuditDTO, ResultOrderAuditGrid>();
        }
    }
}
