/*
 * Reads insurance invoice data for order grids and for EDI billing output. projectionToGrid turns
 * an order query into grid rows without running it. GetOrderBillingInfoEdiDtoByOrderIds loads
 * invoice–order pairs from the database, then asks GetInvoiceBillingInfo, defined in another part
 * of this partial class, for each patient's billing details. Helper DAOs for fees, transactions,
 * invoices and charges are built only by the connection-string constructor.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.MasterFiles;
using MIVITIX.Core.Domain.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.Invoices
{
    public partial class DAOInvoiceInsurance : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsurance
    {
        /// <summary>
        /// Assigned only in the connection-string constructor, where each gets the same connection
        /// string and configuration as this instance.
        /// </summary>
        private readonly IDAOAditionalFee _daoAditionalFee;
        private readonly IDAOTransaction _daoTransaction;
        private readonly IDAOInvoice _daoInvoice;
        private readonly IDAOCharge _daoCharge;

        public DAOInvoiceInsurance(string connectionString, SqlConfiguration configuration)
          : base(connectionString, configuration)
        {
            _daoAditionalFee = new DAOAditionalFee(connectionString, configuration);
            _daoTransaction = new DAOTransaction(connectionString, configuration);
            _daoInvoice = new DAOInvoice(connectionString, configuration);
            _daoCharge = new DAOCharge(connectionString, configuration);
        }

        /// <summary>
        /// Shares the given unit of work through the base class and leaves the four helper DAO
        /// fields unassigned, so they stay null for instances built this way.
        /// </summary>
        public DAOInvoiceInsurance(EfUnitOfWork context)
          : base(context)
        {
        }

        /// <summary>
        /// Only adds a Select to the incoming query, so nothing runs until the caller enumerates
        /// it. Tests and PatientBillingInfo are left empty and IsRequisition is fixed at false.
        /// Client name and room unit code become an empty string when the related entity is null.
        /// </summary>
        public IQueryable<InvoiceInsuranceDTO> projectionToGrid(IQueryable<Order> o)
        {
            return o.Select(t => new InvoiceInsuranceDTO()
                {
                    Id = t.Id,
                    Code = t.CodeValue,
                    PatientLastName = t.PatientLastName,
                    PatientFirstName = t.PatientFirstName,

                    PatientDoB = t.Patient.BirthDate,

                    ClientId = t.PatientClientId,
                    PatientClient = t.PatientClient != null ? t.PatientClient.Name : string.Empty,
                    PatientRoom = t.PatientRoom != null && t.PatientRoom.Unit != null ? t.PatientRoom.Unit.Code : string.Empty,
                    Tests = string.Empty,
                    OrderDateCurrent = t.OrderDate,
                    CollectionDate = t.CollectionDate,
                    Active = t.Active,
                    IsRequisition = false,
                    BillingInfoType = t.BillingInfoType,
                    PatientID = t.PatientId,
                    PatientCode = t.Patient.Code,
                    PatientBillingInfo = string.Empty,
                    OrderStatus = t.Status
                });
        }


        public List<OrderBillingInfoEdiDTO> GetOrderBillingInfoEdiDtoByOrderIds(IEnumerable<int> orderIds)
        {
            // The first stage keeps only orders whose id is in orderIds and yields one row per
            // invoice–order link. An order on two invoices therefore gives two rows, and an empty
            // orderIds gives an empty list. For orderIds {5} and invoice 10 holding orders 5 and
            // 6, only (10, 5) remains. The ToList before GetInvoiceBillingInfo brings the rows
            // into memory, so that method runs as ordinary C# once per row rather than inside the
            // query. Position is always 1.
            var q = _context.GetRepository<BillingInvoiceInsurance>().GetAll(false)
                .SelectMany(t => t.Orders.Where(o => orderIds.Contains(o.Id)),
                    (t, o) => new
                    {
                        InvoiceId = t.Id,
                        OrderId = o.Id,
                        PatientId = o.PatientId
                    })
                .ToList()
                .Select(t => new
                {
                    t.InvoiceId,
                    t.OrderId,
                    Billing = GetInvoiceBillingInfo(t.PatientId, t.InvoiceId)
                })
                .ToList()
                .Select(x => new OrderBillingInfoEdiDTO
                {
                    InvoiceId = x.InvoiceId,
                    OrderId = x.OrderId,
                    InsuranceId = x.Billing.InsurancedID,
                    InsuredAddress = x.Billing.InsuranceAddress,
                    InsuredBirthDate = x.Billing.InsuredBirthDate,
                    InsuredCityId = x.Billing.InsuredCityId,
                    InsuredCountryId = x.Billing.InsuredCountryId,
                    InsuredGender = x.Billing.InsuredGender,
                    InsuredStateId = x.Billing.InsuredStateId,
                    InsuredZipCodeExtra = x.Billing.InsuranceZipCodeExtra,
                    InsuredZipCodeId = x.Billing.InsuredZipCodeId,
                    Position = 1
                })
                .ToList();

            return q;
        }

    }
}
