/*
 * Lets the user choose additional fees in a modal dialog and adds them to the given orders,
 * running the service call on a worker thread. The parent form stays locked behind a splash screen
 * while the dialog is built and while the fees are saved. The splash is closed before the dialog
 * opens so it does not cover it. If the dialog is not confirmed, the service is never created.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal static class OrderFeeWorkflow
    {
        internal static async Task ApplyAdditionalFeeAsync(IEnumerable<int> orderIds, Form parentForm)
        {
            SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409320), false, true, ParentFormState.Locked);

            using (var form = new AdditionalFeeSelectionForm())
            {
                SplashHelper.CloseSplash(true);
                // Any result other than OK, such as Cancel or closing the dialog, ends the
                // workflow and leaves the orders unchanged.
                if (WinFormsHelpers.ShowDialogTracked(form, parentForm) != DialogResult.OK)
                {
                    return;
                }

                SplashHelper.ShowSplashForm(parentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409373), false, true, ParentFormState.Locked);

                // The selection is turned into a list while the dialog still exists, before the
                // using block disposes it.
                List<int> additionalFeeList = form.GetSelectedIds().ToList();

                using (var additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
                {
                    try
                    {
                        await Task.Run(() =>
                        {
                            // The orderIds sequence is enumerated here on the worker thread, not
                            // on the caller's thread.
                            additionalFeeService.AddAdditionalFeeToOrder(orderIds.ToList(), additionalFeeList);
                        });
                    }
                    finally
                    {
                        // Runs even when the service throws, so the splash is closed and the
                        // parent unlocked; the exception still reaches the awaiting caller.
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }
    }
}
