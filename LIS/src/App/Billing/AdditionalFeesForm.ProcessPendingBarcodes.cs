/*
 * Drains the form's pending-barcode queue behind a splash screen, loading one batch per dequeued
 * code in turn.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using DevExpress.XtraSplashScreen;
    using LIS.Automapper;
    using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
    using MIVITIX.Core.DataTransferObjects.Results.Pathology;
    using MIVITIX.LIS.Logging.NLog;
    internal partial class AdditionalFeesForm : ResultEntryForm3 {
        private async Task ProcessPendingBarcodesAsync() {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(217023), false, false, ParentFormState.Unlocked);
            // The queue is rechecked on every pass, so codes added while a batch loads are handled
            // before the splash closes.
            while (this.pendingBarcodes.Any()) {
                string code;
                this.pendingBarcodes.TryDequeue(out code);
                // Awaiting each batch keeps loads sequential; ConfigureAwait(true) resumes on the
                // form's UI context.
                await this.FillBatchAsync(_ => _.Code == code)
                    .ConfigureAwait(true);
            }
            SplashHelper.CloseSplash(true);
        }
    }
}
