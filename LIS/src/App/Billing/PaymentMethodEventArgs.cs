/*
 * Wraps one payment method as event data, set once in the constructor.
 */
namespace App.Billing {
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;
    
    internal class PaymentMethodEventArgs : System.EventArgs {
        
        /// <summary>
        /// Readonly, so handlers cannot reassign it.
        /// </summary>
        public readonly PaymentMethod PaymentMethod;
        
        public PaymentMethodEventArgs(PaymentMethod paymentMethod) {
            PaymentMethod = paymentMethod;
        }
    }
}
