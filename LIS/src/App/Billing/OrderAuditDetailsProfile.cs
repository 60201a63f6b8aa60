/*
 * Registers an AutoMapper map from OrderAuditDTO to OrderAuditDetails that uses only AutoMapper's
 * default name-matching, with no member overrides.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Orders;
using MIVITIX.Core.DataTransferObjects.Audit;

namespace App.Billing
{
    internal class OrderAuditDetailsProfile : Profile
    {
        #region Constructors

        public OrderAuditDetailsProfile()
        {
            CreateMap<OrderAuditDTO, OrderAuditDetails>();
        }

        #endregion
    }
}
