using System;
using MIVITIX.Core.BusinessLogic.Services.Results;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using System.Threading.Tasks;
using LIS.Properties;

namespace App.Billing
{
    internal partial class ClinicalRangeNumericForm : EntityEditForm
    {
        /// <summary>
        /// Runs when the comment editor closes. Being async void, an exception from the save is not
        /// returned to any caller, and the splash is closed in either case.
        /// </summary>
        private async void OnCommentClosed()
        {
            if (!this.RowLimit.HasValue)
                return;

            var worker = new ReloadContext();
            worker.Page = this;
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingComments, false, true, ParentFormState.Locked);
            // The service is disposed only after the awaited save finishes, so the background work
            // never uses a disposed service.
            try
            {
                using (worker.RangeService = providerService.Create<ClinicalRangeNumericService>())
                {
                    // Saving runs on a pool thread so the form stays responsive while the locked
                    // splash is shown.
                    await Task.Run(worker.SaveReportComment);
                }
            }
            finally
            {
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
