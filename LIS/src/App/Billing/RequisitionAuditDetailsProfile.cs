/*
 * Registers an AutoMapper map that copies requisition audit data into the details view model by
 * matching property names.
 */
namespace App.Billing
{
    using AutoMapper;
    using MIVITIX.Core.DataTransferObjects.Audit;
    using LIS.Express.ViewModels.Audit.Requisitions;

    internal class RequisitionAuditDetailsProfile : Profile
    {
        public RequisitionAuditDetailsProfile()
        {
            this.CreateMap<RequisitionAuditDTO, RequisitionAuditDetails>();
        }
    }
}
