using System.Threading.Tasks;

namespace App.Billing
{
    internal partial class ChargePreviewControl
    {
        /// <summary>
        /// Loads the preview for the init info set by WithInitInfo (grid state, billing-status box
        /// and charges) and marks the control ready.
        /// </summary>
        public Task LoadAsync() => BillingStatusToggleAsync();
    }
}
