/*
 * Maps requisition audit DTOs onto grid rows by matching property names; no member is configured
 * by hand.
 */
namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using LIS.Express.ViewModels.Audit.Requisitions;

    internal class RequisitionAuditGridProfile:Profile
    {
        public RequisitionAuditGridProfile()
        {
            this.CreateMap<RequisitionAuditDTO, RequisitionAuditGrid>();
        }
    }
}
