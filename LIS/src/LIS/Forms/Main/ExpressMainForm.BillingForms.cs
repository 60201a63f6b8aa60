using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;
using System.Windows.Forms;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {

        /// <summary>
        /// True only for forms this window owns whose type derives from ScannerForm; a form whose
        /// type is exactly ScannerForm is excluded, since IsSubclassOf is false for the type
        /// itself.
        /// </summary>
        private bool IsOwnedTimedChild(Form form)
        {
            return form.Owner == this && form.GetType().IsSubclassOf(typeof(ScannerForm));
        }

        private bool IsOwnedTimedChildAlt(Form form)
        {
            return form.Owner == this && form.GetType().IsSubclassOf(typeof(ScannerForm));
        }

        /// <summary>
        /// Async void, so nothing awaits it and an exception thrown after the await surfaces on the
        /// UI thread, not to the caller.
        /// </summary>
        private async void ShowPerDiemTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var loader = new PerDiemTransactionsForm();
            // The report is generated before the form is shown, so the window opens already filled
            // while the splash keeps the main window locked.
            await loader.LoadSearchResultsAsync();
            // Closing the splash must come before showing the screen; if the awaited load throws,
            // this line never runs and the splash stays up.
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(loader, this, true, true);
        }

        private async void ShowOnlinePayment()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = await OnlinePaymentForm.CreateAsync();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingOrderActions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Opens with every order, billing status and billing type selected and full access,
            // rather than a filtered view.
            var form = await BillingOrderActions.CreateAsync(OrderStatus.All, BillingStatus.All, BillingType.All, null, null, PermissionFlags2.FullAccess, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingOrderExporter()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = await BillingOrderExporter.CreateAsync();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var loader = new BillingChargesForm();
            await loader.ChargeSearching();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(loader, this, true, true);
        }

        private async void ShowBillingTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var form = await BillingTransactionsForm.OpenAsync();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowOrderBilling()
        {
            // Unlike the other screens, this splash also shows a second line of text under the
            // caption.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391020), false, false, ParentFormState.Locked);
            var form = await OrderBillingForm.CreateAsync(BillingStatus.All, false);
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
