/*
 * Declares data access for online payments over BillingOnlinePayment: it lists them as DTOs,
 * changes the status of a set of ids, and returns the ids that match a caller-supplied expression
 * predicate.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments
{
    public interface IDAOOnlinePayment : IDAO<BillingOnlinePayment>
    {
        IEnumerable<OnlinePaymentDTO> GetOnlinePayments();

        void ChangeStatus(IEnumerable<int> ids, BillingOnlinePaymentStatus status);

        IEnumerable<int> GetFilterOnlinePaymentIds(Expression<Func<BillingOnlinePayment, bool>> predicate);
    }
}
