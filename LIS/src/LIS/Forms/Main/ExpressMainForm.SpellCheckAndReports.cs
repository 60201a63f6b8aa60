/*
 * Each of these three menu actions shows a splash that locks this form, awaits an asynchronous
 * factory for a child form, closes the splash, then shows the child modelessly beside this form.
 */
using System;
using DevExpress.XtraSplashScreen;
using MIVITIX.LIS.ExpressBasicForm;
using App.Billing;

namespace LIS.Forms.Main
{
    public partial class ExpressMainForm : ExpressForm
    {
        /// <summary>
        /// Being async void, any exception from the awaited factory surfaces on the UI
        /// synchronization context, not to the caller.
        /// </summary>
        private async void OpenSpellCheckSettings()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            SpellCheckSettingsForm form = await SpellCheckSettingsForm.CreateAsync();
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void OpenVolumeReport()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            VolumeReportForm3 form;
            // The finally closes the splash even if CreateAsync throws, so the parent does not
            // stay locked; the exception still propagates and no form is shown.
            try
            {
                form = await VolumeReportForm3.CreateAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }

        private async void OpenTransactionFilters()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            TransactionFilters form;
            // Same guarded sequence as the volume report.
            try
            {
                form = await TransactionFilters.OpenFormAsync();
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
            WinFormsHelpers.ShowModeless(form, this, true, true);
        }
    }
}
