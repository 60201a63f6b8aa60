using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Failure handler of a charge load, as InvoiceInsuranceForm's OnLoadCompleted2: the base
        /// error of the faulted task is shown over this form. The flags are reset afterwards by
        /// OnLoadCompleted2, which runs for a faulted task too.
        /// </summary>
        private void OnPreviousLoadCompleted(Task task)
        {
            InvokeOnUiThread3(() => MessageDialogs.ShowMessage(task.Exception?.GetBaseException().Message, ReviewStage.Approved, MessageBoxButtons.OK, "", this));
        }
    }
}
