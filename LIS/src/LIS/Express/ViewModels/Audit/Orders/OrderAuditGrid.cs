/*
 * Holds one order audit row for a grid, with the order code, the patient id and the patient's name
 * and birth date on top of LISDTO. The profile below maps OrderAuditDTO onto it by AutoMapper's
 * name conventions.
 */
using AutoMapper;
using LIS.Express.ViewModels.Audit.Orders;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared;
using System;

namespace LIS.Express.ViewModels.Audit.Orders
{
    public class OrderAuditGrid : LISDTO
    {
        #region Constructors

        public OrderAuditGrid() { }

        #endregion

        #region Public Properties

        public string OrderCode { get; set; }

        public int PatientId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        #endregion
    }
}

namespace App.Billing
{
    internal class OrderAuditGridProfile : Profile
    {
        #region Constructors

        public OrderAuditGridProfile()
        {
            CreateMap<OrderAuditDTO, OrderAuditGrid>();
        }

        #endregion
    }
}
