/*
 * Registers a one-way AutoMapper map from a standing order audit DTO to its details view model,
 * with members matched by name.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.StandingOrders;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    class StandingOrderAuditDetailsProfile : Profile
    {
        public StandingOrderAuditDetailsProfile() =>
            CreateMap<StandingOrderAuditDTO, StandingOrderAuditDetails>();
    }
}
