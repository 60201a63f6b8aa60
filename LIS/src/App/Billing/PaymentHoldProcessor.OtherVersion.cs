// Another version's members of PaymentHoldProcessor: they use IBatchProcessor.GetCheckNumber, which exists nowhere (IBatchProcessor has no implementation); nothing in the program calls them. Out of the build (README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PaymentHoldProcessor
    {
        public async Task ProcessAsync()
        {
            // The batch check number must be loaded before either insert pass, because
            // ResolveCheckNumber reads it for every transaction.
            LoadBatchCheckNumber();
            await InsertPaymentHoldsAsync();
            // The duplicate list is filled as a side effect of the first insert pass, so this
            // check must run after that await. Validate is only asked when there is something to
            // re-add.
            if (_duplicateTransactions.Count > 0 && _batchProcessor.Validate(_duplicateTransactions))
            {
                InsertDuplicatePaymentHolds();
            }
        }

        /// <summary>
        /// The first pass runs on a worker thread to keep the UI responsive. The confirmation pass
        /// runs after the await, so it does not use Task.Run.
        /// </summary>
        private async Task InsertPaymentHoldsAsync()
        {
            await Task.Run(new Action(RunInsertPaymentHolds));
        }

        /// <summary>
        /// All new holds for the selection are committed together in one unit of work at the end of
        /// the loop.
        /// </summary>
        private void InsertPaymentHolds()
        {
            using (MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create())
            {
                MIVITIX.Core.Domain.Data.IRepository<MIVITIX.Core.Domain.Data.Entities.Archive.PaymentOnHold> repository = unitOfWork.GetRepository<MIVITIX.Core.Domain.Data.Entities.Archive.PaymentOnHold>();
                foreach (var transaction in _transactions)
                {
                    var checkNumber = ResolveCheckNumber(transaction);
                    if (!PaymentHoldExists(repository, transaction, checkNumber))
                    {
                        var item = MIVITIX.Core.BusinessLogic.Archive.Helpers.TransactionManagerHelper.CreatePaymentOnHold(transaction, checkNumber);
                        unitOfWork.Insert(item);
                    }
                }
                var committed = unitOfWork.Commit(true);
            }
        }

        private bool PaymentHoldExists(MIVITIX.Core.Domain.Data.IRepository<MIVITIX.Core.Domain.Data.Entities.Archive.PaymentOnHold> repository, MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel transaction, string checkNumber)
        {
            int invoiceId = transaction.InvoiceId;
            // The match is on invoice and resolved check number together. The same invoice under a
            // different check number does not count as existing and gets a new hold.
            var exist = System.Linq.Queryable.Any(repository.GetAll(false), x =>
            x.InvoiceId == invoiceId && x.CheckNumber == checkNumber);

            // Only a hold that already exists with an empty check number is queued for the
            // confirmation pass. One that exists with a real check number is skipped silently.
            if (exist && string.IsNullOrEmpty(checkNumber))
            {
                _duplicateTransactions.Add(transaction);
            }

            return exist;
        }

        /// <summary>
        /// Inserts a second hold for each confirmed duplicate without checking existence again, in
        /// a unit of work separate from the first pass.
        /// </summary>
        private void InsertDuplicatePaymentHolds()
        {
            using (MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create())
            {
                foreach (var transaction in _duplicateTransactions)
                {
                    var checkNumber = ResolveCheckNumber(transaction);
                    var item = MIVITIX.Core.BusinessLogic.Archive.Helpers.TransactionManagerHelper.CreatePaymentOnHold(transaction, checkNumber);
                    unitOfWork.Insert(item);
                }
                var committed = unitOfWork.Commit(true);
            }
        }

        private string ResolveCheckNumber(MIVITIX.Core.BusinessLogic.Archive.TransactionManagerViewModel transaction)
        {
            // A non-empty batch check number overrides every transaction's own number. A null
            // transaction number becomes "", so the existence query compares against an empty
            // string and not null.
            return !string.IsNullOrEmpty(_batchCheckNumber) ? _batchCheckNumber : transaction.CheckNumber ?? "";
        }

        private void LoadBatchCheckNumber()
        {
            _batchCheckNumber = _batchProcessor.GetCheckNumber();
        }

        private void RunInsertPaymentHolds()
        {
            InsertPaymentHolds();
        }
    }
}
