namespace App.Billing
{
    using System.Runtime.CompilerServices;
    using DevExpress.XtraBars;

    internal partial class PaymentPostingForm : ScannerForm
    {
        /// <summary>
        /// Transactions toolbar item: starts the ItemClickState body, which shows the transactions
        /// related to the selected payment row.
        /// </summary>
        private void OnPaymentItemClick(object sender, ItemClickEventArgs e)
        {
            ItemClickState stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Owner = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }
    }
}
