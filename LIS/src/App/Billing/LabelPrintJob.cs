using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal;
using MIVITIX.LIS.Zebra.Thermal.Printing;

namespace App.Billing
{
    /// <summary>
    /// Prints the specimen labels of a set of orders in one job (as
    /// BillingOrderActions.PrintOrderLabels): the printer settings are asked once, and each
    /// order's printed flag records whether its own labels were sent.
    /// </summary>
    internal class LabelPrintJob
    {
        private readonly IList<int> orderIds;
        private readonly LabelPrintPreferenceScope preferenceScope;

        public LabelPrintJob(IList<int> orderIds, LabelPrintPreferenceScope preferenceScope)
        {
            this.orderIds = orderIds;
            this.preferenceScope = preferenceScope;
        }

        /// <summary>
        /// Does nothing when there are no orders; cancelling the settings dialog prints nothing and
        /// leaves every order's printed flag unchanged.
        /// </summary>
        public void PrintOrderLabels()
        {
            if (!orderIds.Any())
            {
                return;
            }

            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                List<ZebraLabel<ZebraOrderDataFieldSet>> labels = ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, orderIds, LabelType.Specimen).ToList();

                using (var printOptionsDialogForm = new ZebraPrinterSettingsForm(labels, preferenceScope))
                {
                    // The splash is closed before the print settings dialog is shown, so it does
                    // not sit over the modal dialog.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(printOptionsDialogForm, null) != DialogResult.OK)
                    {
                        return;
                    }

                    // Labels are sent one order number at a time, so each order's printed flag
                    // reflects only its own print result.
                    foreach (var labelGroup in labels.GroupBy(label => label.DataFields.OrderNumber))
                    {
                        bool wasPrinted = ZebraBus.Default.SendPrintJobs(labelGroup, printOptionsDialogForm.Connection, printOptionsDialogForm.Settings);

                        unitOfWork.Update<Order>(o => o.CodeValue == labelGroup.Key, o => new Order()
                        {
                            PrintedLabels = wasPrinted
                        });
                    }
                }
            }
        }
    }
}
