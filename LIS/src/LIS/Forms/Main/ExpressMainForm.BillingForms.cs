/*
 * Opens the billing screens from the main form, and each Show method follows the same sequence. It
 * shows a splash with this form locked, then builds or loads the screen asynchronously. It closes
 * the splash in a finally block and only then shows the screen modeless, owned by this form. If
 * loading throws, the screen is never shown, and because these methods are async void the
 * exception reaches no caller. Two helpers test whether a form belongs to this form and derives
 * from ScannerForm.
 */
using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.ExpressBasicForm;
using System.Windows.Forms;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {

        private bool IsOwnedTimedChild(Form form)
        {
            // IsSubclassOf is true only for strict subclasses, so a form whose type is exactly
            // ScannerForm returns false even when this form owns it.
            return form.Owner == this && form.GetType().IsSubclassOf(typeof(ScannerForm));
        }

        private bool IsOwnedTimedChildAlt(Form form)
        {
            // The body matches IsOwnedTimedChild, so both return the same result for any form.
            return form.Owner == this && form.GetType().IsSubclassOf(typeof(ScannerForm));
        }

        private async void ShowPerDiemTransactions()
        {
            // The splash goes up before the first await, so it is already visible and this form
            // locked while the load runs on the UI context.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            PerDiemTransactionsForm loader;
            try
            {
                // The screen is constructed before its data is loaded, so a failure in either step
                // leaves the splash closed by the finally and the screen unshown.
                loader = new PerDiemTransactionsForm();
                await loader.LoadSearchResultsAsync();
            }
            finally
            {
                // Closing the splash must come before showing the screen; it also runs when the
                // awaited load throws, so the splash does not stay up.
                SplashHelper.CloseSplash(true);
            }
            // This is reached only after the load completed without throwing. ShowModeless gets
            // this form as owner.
            WinFormsHelpers.ShowModeless(loader, this, true, true);
        }

        private async void ShowOnlinePayment()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            OnlinePaymentForm form;
            try
            {
                form = await OnlinePaymentForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingOrderActions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            BillingOrderActions form;
            try
            {
                // The three enum arguments all pass their All value, with FullAccess permission,
                // so no status or type filter is narrowed here.
                form = await BillingOrderActions.CreateAsync(OrderStatus.All, BillingStatus.All, BillingType.All, null, null, PermissionFlags2.FullAccess, false);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingOrderExporter()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            BillingOrderExporter form;
            try
            {
                form = await BillingOrderExporter.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowBillingCharges()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            BillingChargesForm loader;
            try
            {
                loader = new BillingChargesForm();
                // As with the per diem screen, the search is awaited on the new instance before it
                // is shown, so the screen opens with results already present.
                await loader.ChargeSearching();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(loader, this, true, true);
        }

        private async void ShowBillingTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            BillingTransactionsForm form;
            try
            {
                form = await BillingTransactionsForm.OpenAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void ShowOrderBilling()
        {
            // Only this splash receives a second resource string; every other method passes null
            // in that position.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391020), false, false, ParentFormState.Locked);
            OrderBillingForm form;
            try
            {
                form = await OrderBillingForm.CreateAsync(BillingStatus.All, false);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
