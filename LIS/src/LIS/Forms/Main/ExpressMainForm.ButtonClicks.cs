/*
 * Handlers for the main form's toolbar buttons, each opening a different tool window. Every
 * handler follows the same sequence: it shows a splash screen, awaits an async factory that builds
 * and loads the target form, closes the splash, and then displays the form with this main form as
 * its owner. Because the handlers are async void, the UI thread stays responsive while each
 * factory loads data. No state is shared between handlers, so each click builds a fresh form
 * instance.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using MIVITIX.Core.Shared.Enums;

using App.Billing;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : MIVITIX.LIS.ExpressBasicForm.ExpressForm
    {
        /// <summary>
        /// The splash is opened before the await so it is visible for the whole time the factory is
        /// loading data, and it is closed before the finished form appears.
        /// </summary>
        private async void labelsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391095), false, false, ParentFormState.Locked);

            BillingOrdersForm form;
            // The factory call sits in try/finally so the splash is closed even when loading
            // throws; in that case the exception leaves the handler and no form is shown.
            try
            {
                form = await BillingOrdersForm.ProcessOrdersByStatusAsync(BillingStatus.All, false);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // Runs only after the splash has closed, so the new window never appears underneath
            // the splash screen.
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void revisionsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(defaultInstance, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            OrderEntryForm2 form;
            try
            {
                // Passes the All value for both order status and billing status plus a null third
                // argument, requesting orders without narrowing by either status.
                form = await OrderEntryForm2.LoadOrdersAsync(OrderStatus.All, BillingStatus.All, null);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }

        private async void requisitionRevisionsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            ClientGlassSorter form;
            try
            {
                // Requests requisitions through two status arguments, All and Created, with a null
                // first argument.
                form = await ClientGlassSorter.CreateAsync(null, RequisitionStatus.All, RequisitionStatus.Created);
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }

        private async void resultHistoryButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110614), false, false, ParentFormState.Locked);

            ResultHistoryForm form;
            try
            {
                form = await ResultHistoryForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void selectPatientButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            SelectPatientForm form;
            try
            {
                form = await SelectPatientForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // This form is shown directly with Form.Show(this), which makes the main form its
            // owner, instead of going through WinFormsHelpers.ShowModeless.
            form.Show(this);
        }

        private async void billingSettingsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            BillingSettingsForm form;
            try
            {
                form = await BillingSettingsForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void hubSettingsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var form = await HubSettingsForm.CreateForm();

            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void transmissionSettingsButton_Click(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            TransmissionSettingsForm3 form;
            try
            {
                form = await TransmissionSettingsForm3.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            // As in the other handlers, the settings form is displayed only once loading has
            // finished and the splash is closed.
            WinFormsHelpers.ShowModeless(form, this, false, true);
        }
    }
}
