/*
 * Fetches all transaction search rows through a transaction service that is created for the call
 * and disposed afterwards, and returns them as a list.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing {
internal partial class TransactionActions: GridForm
    {
        #region PRIVATE METHODS

        private List<TransactionSearchDTO> LoadTransactionSearch()
        {
            using (var service = this.providerService.Create<TransactionService>())
            {
                // ToList runs inside the using block, so the rows are read before the service is
                // disposed.
                return service.GetAllTransactionSearch().ToList();
            }
        }

        #endregion
    }
}
