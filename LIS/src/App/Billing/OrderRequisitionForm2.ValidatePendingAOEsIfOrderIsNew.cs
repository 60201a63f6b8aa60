/*
 * Asks the user a yes/no question when tests are selected; answering Yes saves the selection and
 * returns false, while No or having no selected tests returns true.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ExpressBackWithHistory.HistoryModels;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {

        /// <summary>
        /// The confirmed flag is not read here; it is only passed on to SaveSelectionAsync.
        /// </summary>
        private async Task<bool> ValidatePendingAOEsIfOrderIsNew(bool confirmed)
        {
            if (HasSelectedTests())
            {
                if (MessageDialogs.ShowMessage(LIS.Properties.Resources.PendingAOEsAlert, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                {
                    await SaveSelectionAsync(confirmed);
                    // False is returned only after the save has been awaited.
                    return false;
                }
            }
            return true;
        }
    }
}
