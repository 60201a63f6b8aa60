/*
 * Releases the form's services and additional-info tab when the form is disposed. It also computes
 * per-client counts on thread-pool tasks and shows the results on buttons. Each Load method passes
 * the client id into a new reader object and runs its count method with Task.Run. The matching
 * Apply method reads the finished task's result and, for a positive count, shows a button and sets
 * its SelectedAmount on the UI thread.
 */
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.Button;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using LIS.Express.Forms.MasterFiles.Clients.ClientAdditionalInfo;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only when disposing is true; the cleanup below
            // runs on both paths.
            if (disposing && (components != null)) components.Dispose();

            currentClient = null;

            // The null-conditional call and the null assignment let Dispose run again without
            // disposing the same service twice.
            destinationService?.Dispose();
            destinationService = null;

            clientService?.Dispose();
            clientService = null;

            additionalInfoTab?.Dispose();
            additionalInfoTab = null;

            base.Dispose(disposing);
        }

        #endregion

        #region Methods
        private void ApplyFirstQuantity(Task<int> taskWithResult)
        {
            // Result returns at once for a completed task, blocks otherwise, and rethrows a fault
            // wrapped in AggregateException.
            int contactId = taskWithResult.Result;

            // A count of 0 or less leaves the button hidden and its amount unchanged.
            if (contactId <= 0)
                return;

            // Showing the button and setting SelectedAmount below both go through the UI thread.
            InvokeOnUiThread3(ShowQuantityButtonSix);
            InvokeOnUiThread3(() => quantityButtonOne.SelectedAmount = contactId);
        }

        private Task<int> LoadFirstQuantityAsync(int clientId)
        {
            // The reader is built with ClientId on the calling thread, so the thread-pool work
            // touches no form state.
            return Task.Run(new FirstQuantityLoadState { ClientId = clientId }.CountResultEntryTests);
        }

        private void ApplyThirdQuantity(Task<int> taskWithResult)
        {
            int contactId = taskWithResult.Result;

            if (contactId <= 0)
                return;

            InvokeOnUiThread3(ShowQuantityButtonSeven);
            InvokeOnUiThread3(() => eighthQuantityButton.SelectedAmount = contactId);
        }

        private Task<int> LoadThirdQuantityAsync(int clientId)
        {
            Task<int> formTask = Task.Run(new ConfidentialTestCountReader { ClientId = clientId }.CountConfidentialTests);

            return formTask;
        }

        private void ApplySecondQuantity(Task<int> taskWithResult)
        {
            int contactId = taskWithResult.Result;

            if (contactId <= 0)
                return;

            InvokeOnUiThread3(ShowQuantityButtonEight);
            InvokeOnUiThread3(() => confidentialButton.SelectedAmount = contactId);
        }
        #endregion
    }
}
