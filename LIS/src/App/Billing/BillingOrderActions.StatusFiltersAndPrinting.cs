/*
 * Builds the filter state for the billing order search grid from check boxes and checked-list
 * editors, fills those editors from enum values, and prints or exports the orders in the search
 * source. Each filter builder returns null when its criterion is inactive. Otherwise it returns an
 * expression that matches order ids from the search service. SetBillingTypeChecks and
 * GetCheckedBillingTypes map the same three check boxes to three billing types in opposite
 * directions. Printing fetches orders by id and shows a preview report. Exporting asks for a
 * folder, runs an exporter under a progress dialog, offers a report of the exporter's
 * RequiredResults, then reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing {
    internal partial class BillingOrderActions : GridEditForm
    {
        /// <summary>
        /// Each checked box adds one type: OnlyActiveCheck gives StudyNumber, ShowDeletedCheck
        /// gives CollectionID and IncludeArchivedCheck gives OrderID. The list holds zero to three
        /// types in that order and is empty when no box is checked.
        /// </summary>
        private IEnumerable<BillingType> GetCheckedBillingTypes(CheckEdit checkEdit)
        {
            List<BillingType> billingTypes = new List<BillingType>();
            if (OnlyActiveCheck.Checked)
            {
                billingTypes.Add(BillingType.StudyNumber);
            }
            if (ShowDeletedCheck.Checked)
            {
                billingTypes.Add(BillingType.CollectionID);
            }
            if (IncludeArchivedCheck.Checked)
            {
                billingTypes.Add(BillingType.OrderID);
            }
            return billingTypes;
        }
        /// <summary>
        /// With no PhysicianFilter item checked this returns null, so no test-type restriction is
        /// added. Otherwise it keeps orders whose Id is in the id query the service builds for the
        /// checked test types.
        /// </summary>
        private Expression<Func<BillingOrderSearchDTO, bool>> BuildTestTypeFilter()
        {
            var testTypes = PhysicianFilter.Properties.Items.GetCheckedValues()
                .ConvertAll(value => (TestType)value);
            if (!testTypes.Any())
                return null;
            var idQuery = billingOrderSearchServices.GetOrderTestTypeToFilter(testTypes);
            return order => idQuery.Contains(order.Id);
        }
        /// <summary>
        /// This filter depends on the includePendingResponsibility field, not on a control. When
        /// the field is false the result is null. When it is true, orders are limited to ids from
        /// the service's pending patient responsibility query.
        /// </summary>
        private Expression<Func<BillingOrderSearchDTO, bool>> BuildPendingResponsibilityFilter()
        {
            if (!includePendingResponsibility)
                return null;
            var idQuery = billingOrderSearchServices.GetPendingPatientResponsabilityFilter();
            return order => idQuery.Contains(order.Id);
        }
        /// <summary>
        /// This is the reverse of GetCheckedBillingTypes: only the box matching billingType ends up
        /// checked. A type other than these three clears all three boxes.
        /// </summary>
        private void SetBillingTypeChecks(BillingType billingType)
        {
            OnlyActiveCheck.Checked = billingType == BillingType.StudyNumber;
            ShowDeletedCheck.Checked = billingType == BillingType.CollectionID;
            IncludeArchivedCheck.Checked = billingType == BillingType.OrderID;
        }
        /// <summary>
        /// One item is added for each TestType member whose bits are all in testType, as tested by
        /// HasFlag. With the default Any the items start unchecked, so nothing is filtered until
        /// the user picks. With a specific value, such as two combined members, those members start
        /// checked. New items are appended after any existing ones.
        /// </summary>
        private void LoadTestTypes(TestType testType = TestType.Any)
        {
            foreach (var value in Enum.GetValues(typeof(TestType)).Cast<TestType>()
                .Where(flag => testType.HasFlag(flag)))
            {
                PhysicianFilter.Properties.Items.Add(new CheckedListBoxItem(value,
                    EnumHelper.ValueToString(value, true),
                    testType == TestType.Any ? CheckState.Unchecked : CheckState.Checked));
            }
        }
        /// <summary>
        /// This follows the same pattern as LoadTestTypes, using OrderStatus values for
        /// ServiceFilter.
        /// </summary>
        private void LoadOrderStatuses(OrderStatus orderStatus = OrderStatus.Any)
        {
            foreach (var value in Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>()
                .Where(flag => orderStatus.HasFlag(flag)))
            {
                ServiceFilter.Properties.Items.Add(new CheckedListBoxItem(value,
                    EnumHelper.ValueToString(value, true),
                    orderStatus == OrderStatus.Any ? CheckState.Unchecked : CheckState.Checked));
            }
        }
        /// <summary>
        /// Distinct removes repeats that Enum.GetValues returns for members sharing a numeric
        /// value. OrderBy then lists the statuses in ascending numeric order.
        /// </summary>
        private void LoadBillingStatuses(BillingStatus billingStatus = BillingStatus.Any)
        {
            foreach (var value in Enum.GetValues(typeof(BillingStatus)).Cast<BillingStatus>()
                .Where(flag => billingStatus.HasFlag(flag))
                .Distinct()
                .OrderBy(status => status)
                .ToList())
            {
                ProcedureFilter.Properties.Items.Add(new CheckedListBoxItem(value,
                    EnumHelper.ValueToString(value, true),
                    billingStatus == BillingStatus.Any ? CheckState.Unchecked : CheckState.Checked));
            }
        }
        /// <summary>
        /// The items are plain labels: the micro Positive label first, then the alpha and numeric
        /// labels. Union drops any label that appears in more than one source. Checked labels are
        /// joined with ';' in the editor's text.
        /// </summary>
        private void LoadResultFlags()
        {
            ClinicFilter.Properties.SeparatorChar = ';';
            foreach (var flag in new[] { EnumHelper.ValueToString(ResultFlagMicro.Positive, true) }.Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagAlpha), true)).Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagNumeric), true)).Where(item => true).ToArray())
                ClinicFilter.Properties.Items.Add(new CheckedListBoxItem(flag));
        }
        private void PrintOrderReports(Dictionary<string, object> parameters)
        {
            List<int> orderIds = orderSearchSource.GetIds().ToList();
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The service is created before the try block so the finally block disposes it even if
            // loading or the report fails.
            var orderService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>();
            try
            {
                // Ids are sent to GetAllEntities in chunks of 1000 and the results
                // are concatenated, so a batch of 2500 selected orders makes three calls of 1000,
                // 1000 and 500.
                var orders = orderIds.Split(1000).SelectMany(chunk => orderService.GetAllEntities().Where(o => chunk.Contains(o.Id))).ToList();
                // The splash stays up while orders are fetched and the report is built, and closes
                // just before the modal preview opens. The using block disposes the report form
                // once its dialog closes.
                using (var report = ReportFactory.Instance.CreateReport(orders, ReportTypeEnum.ExportOrderResults, ReportFormat.Preview, null, null, null))
                {
                    report.BringToFront();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(report, gridEditor.ParentForm);
                }
                SplashHelper.CloseSplash(true);
            }
            finally
            {
                if(orderService != null)
                    orderService.Dispose();
            }
        }
        /// <summary>
        /// If the search source holds no orders, the method returns without showing any UI.
        /// </summary>
        private void ExportOrdersToFolder(ConfirmResult exportType)
        {
            var orders = orderSearchSource.GetItems().ToList();
            if (!orders.Any())
            {
                return;
            }
            List<int> orderIds = orders.Select(order => order.Id).ToList();
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // The billing setting path preselects the folder only if that directory exists.
            // Otherwise the browser opens at the Desktop root.
            string exportLocation = SettingsStore.GetBillingSetting().Path;
            var f = new FolderBrowserDialog()
            {
                RootFolder = Environment.SpecialFolder.Desktop,
            };
            if (Directory.Exists(exportLocation))
            {
                f.SelectedPath = exportLocation;
            }
            // The splash is closed before the folder dialog opens. Cancelling or getting an empty
            // path ends the method with no export and no grid reload.
            SplashHelper.CloseSplash(true);
            if (WinFormsHelpers
                .ShowCommonDialog(f, gridEditor.ParentForm) != DialogResult.OK)
                return;
            if (string.IsNullOrEmpty(f.SelectedPath))
            {
                return;
            }
            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            var exporter = new OrderChargeExporter(f.SelectedPath, exportType)
            {
                Orders = orderIds.ToList()
            };
            // StartJob is called before the modal progress dialog opens, and the splash is closed
            // between the two steps.
            using (var progressForm = new ProgressForm(exporter) { Text = ResourceStrings.GetString2(82058) })
            {
                progressForm.StartJob();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(progressForm, gridEditor.ParentForm);
            }
            // After the progress dialog closes, any orders in RequiredResults trigger a Yes/No
            // prompt. Yes shows a PDF report of those orders. No, or an empty list, skips the
            // report.
            var requiredResults = exporter.RequiredResults;
            if (requiredResults.Any())
            {
                if (MessageDialogs
                    .ShowMessage(() => Resources.OrderRejectionReportMessage, ReviewStage.Submitted, MessageBoxButtons.YesNo, "", gridEditor.ParentForm, System.Array.Empty<object>()) == DialogResult.Yes)
                {
                    var report = ReportFactory.Instance.CreateReport(requiredResults, ReportTypeEnum.ExportOrdersNotResultedReport,
                        ReportFormat.PDF, null, null, null);
                    WinFormsHelpers.ShowDialogTracked(report, gridEditor.ParentForm);
                }
            }
            // The grid reloads after every export that ran, whether or not the report was shown.
            gridEditor.ReloadData();
        }
    }
}
