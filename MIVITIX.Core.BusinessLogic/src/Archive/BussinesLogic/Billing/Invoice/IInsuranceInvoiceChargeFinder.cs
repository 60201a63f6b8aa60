/*
 * Looks up an order's insurance invoice charges of one billable type, with separate methods for
 * charges with and without patient responsibility; data access goes through the unit of work
 * passed in.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice
{
    [Obsolete("This wont be used anymore.", false)]
    public interface IInsuranceInvoiceChargeFinder
    {
        IEnumerable<InsuranceInvoiceCharge> GetChargesWithPatientResponsibility(Order order, BillableType type,
            IUnitOfWork contex);
        IEnumerable<InsuranceInvoiceCharge> GetChargesWithoutPatientResponsibility(Order order, BillableType type,
            IUnitOfWork context);
    }
}
