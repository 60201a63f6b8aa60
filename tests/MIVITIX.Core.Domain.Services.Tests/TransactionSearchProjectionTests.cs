using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Services.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using Xunit;

namespace MIVITIX.Core.Domain.Services.Tests
{
    /// <summary>
    /// The transaction search grid rests on DAOTransaction's projection: who is billed, how a
    /// payment was made and whether the row is on hold. The projection is a LINQ Select, so it runs
    /// here over rows in memory; no database is opened (the DAO gets no unit of work).
    /// </summary>
    public class TransactionSearchProjectionTests
    {
        [Fact]
        public void Projection_DerivesBillToPaymentMethodAndHold()
        {
            var dao = new DAOTransaction((EfUnitOfWork)null);
            var heldClientCheck = new BillingPayment
            {
                Id = 1,
                TransactionType = BillingTransactionType.Payment,
                TransactionClientId = 7,
                HoldCriteria = BillingHoldCriteria.Hold,
                PaymentMethod = new BillingPaymentCheck { CheckType = BillingCheckType.Company },
            };
            var insurancePersonalCheck = new BillingPayment
            {
                Id = 2,
                TransactionType = BillingTransactionType.Payment,
                TransactionBillTypeId = 3,
                TransactionClientId = 7,
                HoldCriteria = BillingHoldCriteria.None,
                PaymentMethod = new BillingPaymentCheck { CheckType = BillingCheckType.Personal },
            };
            var patientCredit = new BillingTransaction
            {
                Id = 3,
                TransactionType = BillingTransactionType.Credit,
                HoldCriteria = BillingHoldCriteria.OnHold,
            };

            var rows = dao.ProjectionTransactionSearch(new BillingTransaction[] { heldClientCheck, insurancePersonalCheck, patientCredit }.AsQueryable())
                .ToDictionary(r => r.Id);

            Assert.Equal(BillingType.Client, rows[1].BillTo);
            Assert.Equal(PaymentMethod.CompanyCheck, rows[1].PaymentMethod);
            Assert.True(rows[1].OnHold);
            // A payment with no parent invoice shows the "no order" text of the resources.
            Assert.Equal("EmptyPaymentFieldText", rows[1].Order);

            // A bill type wins over a client.
            Assert.Equal(BillingType.Insurance, rows[2].BillTo);
            Assert.Equal(PaymentMethod.PersonalCheck, rows[2].PaymentMethod);
            Assert.False(rows[2].OnHold);

            // Neither bill type nor client: the patient is billed. Only Hold counts as on hold,
            // and only payments carry a payment method.
            Assert.Equal(BillingType.Patient, rows[3].BillTo);
            Assert.Null(rows[3].PaymentMethod);
            Assert.False(rows[3].OnHold);
        }
    }
}
