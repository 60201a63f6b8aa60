/*
 * Fetches the comments of the currently selected payer from a payer service handler created just
 * for this call.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class PayerEditorBinder : GridForm, IDtoRepository<BillTypeDTO>
    {
        #region Services

        /// <summary>
        /// Gets the comments of the selected payer.
        /// </summary>
        /// <returns></returns>
        private PayerCommentsDTO GetPayerComments()
        {
            // The handler is created per call and disposed when the using block ends, including
            // after the return below.
            using (var serviceHandler = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>())
            {
                // The selected id is read through .Value without a check here, so a payer must be
                // selected before this runs.
                return serviceHandler.GetCommentsById(SelectedId.Value);
            }
        }

        #endregion
    }
}
