using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader : ScannerForm
    {
        /// <summary>
        /// Required-results report of the listed invoices, as the twin invoice screens print it:
        /// the missing information is checked and shown in the form's rejection report, or an
        /// empty-report message is shown when nothing is missing.
        /// </summary>
        private async void OnBarItemClick21(object sender, ItemClickEventArgs e)
        {
            var invoices = invoiceClientPatients.GetVisibleRows().ToList();

            if (!invoices.Any())
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                List<RequiredResultDTO> requiredResultList = await Task.Run(() => invoiceService.CheckMissingInfo(invoices));

                SplashHelper.CloseSplash(true);

                if (!requiredResultList.Any())
                {
                    MessageDialogs.ShowMessage(Resources.RejectionReportEmpty, ReviewStage.Draft, MessageBoxButtons.OK, "", this);
                    return;
                }

                WinFormsHelpers.ShowModeless(
                    ReportFactory.Instance.CreateReport<RequiredResultDTO>(
                        requiredResultList,
                        ReportTypeEnum.RejectionReportFilteredByClient,
                        ReportFormat.Table,
                        null,
                        null,
                        null),
                    this.ParentForm,
                    true,
                    true);
            }
        }
    }
}
