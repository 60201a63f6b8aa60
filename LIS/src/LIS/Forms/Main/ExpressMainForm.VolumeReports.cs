/*
 * Opens eight report windows from the main form, each through one identical sequence. A method
 * shows a splash with a shared resource string while the parent is put in the Locked state. It
 * then awaits that form's asynchronous factory, closes the splash in a finally block, and shows
 * the built form modeless with this form as owner. The methods share no state and differ only in
 * which form type they build.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.ExpressBasicForm;
using App.Billing;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        /// <summary>
        /// Being async void, the method returns to its caller at the first await, so the UI thread
        /// keeps running while CreateAsync works, and no caller can await it or catch its
        /// exceptions.
        /// </summary>
        private async void OpenVolumeReportForm4()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            // Declared outside the try so the show call can use it; it is definitely assigned
            // there because that call is reached only when the await completed without throwing.
            VolumeReportForm4 form;
            try
            {
                form = await VolumeReportForm4.CreateAsync();
            }
            finally
            {
                // Runs on success and on failure alike, so an exception from CreateAsync still
                // closes the splash before it propagates.
                SplashHelper.CloseSplash(true);
            }

            // Reached only after the splash has closed and only if creation succeeded.
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Same sequence for VolumeReportForm; a failure in CreateAsync skips the show step.
        /// </summary>
        private async void OpenVolumeReportForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            VolumeReportForm form;
            try
            {
                form = await VolumeReportForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Same pattern for VolumeReportForm6, with the same splash resource string as every other
        /// report here.
        /// </summary>
        private async void OpenVolumeReportForm6()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            VolumeReportForm6 form;
            try
            {
                form = await VolumeReportForm6.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// OrderVolumeReportForm follows the lock, await, close and show order used above.
        /// </summary>
        private async void OpenOrderVolumeReportForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            OrderVolumeReportForm form;
            try
            {
                form = await OrderVolumeReportForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Each method holds its own copy of the splash arguments, so changing them for all reports
        /// means editing every method.
        /// </summary>
        private async void OpenPaymentVolumeForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            PaymentVolumeForm form;
            try
            {
                form = await PaymentVolumeForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Same sequence for VolumeReportForm5.
        /// </summary>
        private async void OpenVolumeReportForm5()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            VolumeReportForm5 form;
            try
            {
                form = await VolumeReportForm5.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// Same sequence for VolumeReportForm2.
        /// </summary>
        private async void OpenVolumeReportForm2()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            VolumeReportForm2 form;
            try
            {
                form = await VolumeReportForm2.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        /// <summary>
        /// AuditMetricsForm is opened the same way; its exceptions reach the UI synchronization
        /// context rather than a caller.
        /// </summary>
        private async void OpenAuditMetricsForm()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Locked);

            AuditMetricsForm form;
            try
            {
                form = await AuditMetricsForm.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }

            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
