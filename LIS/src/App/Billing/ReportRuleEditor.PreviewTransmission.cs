/*
 * Previews what a report rule would transmit for orders the user picks. The report type comes from
 * the combo, order ids from a modal order picker, and the selected rules from the grid, all
 * gathered into one PreviewContext. A testing-services instance is then created and stored on that
 * context, and the preview matching the report type runs on a worker thread. An error result is
 * shown as a message; otherwise the returned order tests are rendered in a modal report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        /// <summary>
        /// Being async void, the method returns to its caller at the first await, and after each
        /// await it resumes on the UI thread.
        /// </summary>
        private async void PreviewTransmission()
        {
            PreviewContext context = new PreviewContext();
            // Both casts yield null when nothing is selected or the value is not a ReportTypeEnum,
            // so the method exits before any dialog or splash appears.
            ReportTypeEnum? reportType = (reportTypeCombo.SelectedItem as ImageComboBoxItem)?.Value as ReportTypeEnum?;
            if (!reportType.HasValue)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (OrderEntryForm2 criteria = new OrderEntryForm2(new LIS.Express.Forms.Orders.OrderStatusArgs { Visible = (OrderStatus)127, Checked = (OrderStatus)127 }, (BillingStatus)127, (BillingType)3, (TestType)511, 0, false, null, null, null, PermissionFlags2.FullAccess, null))
            {
                // The splash covers only the picker's construction and is closed before the picker
                // is shown.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(criteria, ParentForm);

                List<int> orderIds = criteria.SelectedIds.ToList();
                // An empty selection ends the method before any services are created.
                if (!orderIds.Any())
                {
                    return;
                }
                context.Ids = orderIds;

                List<ReportRuleDTO> availableRules = GetSelectedRules().ToList();
                if (!availableRules.Any())
                {
                    return;
                }
                // Only the first selected rule's Id is passed on, and it goes into the context's
                // OrderId.
                context.OrderId = availableRules.First().Id;

                context.Services = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransmissionTestingServices>();
                // The services are disposed when this block exits, including on the early return
                // after an error.
                using (context.Services)
                {
                    TransmissionPreviewResult transmissionPreviewResult;
                    // Each branch calls a different preview method on the context; a type with no
                    // case here throws.
                    switch (reportType.Value)
                    {
                        case (ReportTypeEnum)105:
                        case (ReportTypeEnum)106:
                        case (ReportTypeEnum)107:
                            transmissionPreviewResult = await Task.Run(() => context.PreviewOrderTransmission());
                            break;
                        case (ReportTypeEnum)108:
                            transmissionPreviewResult = await Task.Run(() => context.PreviewOrderLogTransmission());
                            break;
                        case (ReportTypeEnum)137:
                            transmissionPreviewResult = await Task.Run(() => context.PreviewBillingMissingInfoTransmission());
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    if (transmissionPreviewResult.HasError)
                    {
                        MessageDialogs.ShowMessage(transmissionPreviewResult.ErrorMessage, ReviewStage.Submitted, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                        return;
                    }

                    // The report is built from the preview's order tests, the same report type and
                    // the grid's extra parameters, and it is disposed once its dialog closes.
                    using (ScannerForm report = ReportFactory.Instance.CreateReport<M2MOrderTest>(transmissionPreviewResult.OrderTests, reportType.Value, (ReportFormat)1, null, null, reportGrid.OtherReportParams))
                    {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(report, reportGrid.ParentForm);
                    }
                }
            }
        }
    }
}
