/*
 * Builds the query predicates and fills the checkbox lists used by the billing order export grid.
 * The five Build methods each return null when their control has no selection; otherwise they ask
 * billingOrderService for a set of ids and return an expression that keeps rows whose Id is in
 * that set. The Fill methods add one checked item per enum value covered by a flags argument,
 * leaving items unchecked for All and pre-checking them for any narrower value. RefreshOrderList
 * attaches DateFilter to a new query, then sets its display options.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Domain.Data.Views.Billing;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        #region Behaviors Methods

        private Expression<Func<vwBillingOrders, bool>> BuildOrderFlagsFilter()
        {
            // Item values here are the strings added by FillResultFlagItems, so the service
            // receives flag names rather than enum values.
            var charges = resultFlagsBox.Properties.Items.GetCheckedValues().ConvertAll(l => l.ToString());

            if (!charges.Any())
                return null;

            var ResultbyteArray = billingOrderService.GetOrderFlagsToFilter(charges);

            // The id set is fetched once, when the expression is built, and the lambda only
            // captures it, so a changed selection takes effect only after this method runs again.
            return a => ResultbyteArray.Contains(a.Id);
        }

        private Expression<Func<vwBillingOrders, bool>> BuildPhysicianFilter()
        {
            if (!PhysicianSource.SelectedIdsView.Any())
                return null;

            var ResultbyteArray = billingOrderService.GetOrderPhysiciansToFilter(PhysicianSource.SelectedIdsView);

            return a => ResultbyteArray.Contains(a.Id);
        }

        private Expression<Func<vwBillingOrders, bool>> BuildHoldResultFilter()
        {
            // An unchecked box means no hold-result filter at all, not a filter for orders without
            // a hold.
            if (!chargeCheck.Checked)
                return null;

            var ResultbyteArray = billingOrderService.GetOrderHoldResultToFilter();

            return a => ResultbyteArray.Contains(a.Id);
        }
        private Expression<Func<vwBillingOrders, bool>> BuildHoldBillingFilter()
        {
            // filterToggle1 gates the hold-billing filter in the same way that chargeCheck gates
            // the hold-result filter.
            if (!filterToggle1.Checked)
                return null;

            var ResultbyteArray = billingOrderService.GetOrderHoldBillingToFilter();

            return a => ResultbyteArray.Contains(a.Id);
        }

        private Expression<Func<vwBillingOrders, bool>> BuildTestTypeFilter()
        {
            // billingStatusCombo is filled by FillTestTypeItems with TestType values, which is why
            // the cast matches.
            var testTypes = billingStatusCombo.Properties.Items.GetCheckedValues().ConvertAll(l => (TestType)l);

            if (!testTypes.Any())
                return null;

            var ResultbyteArray = billingOrderService.GetOrderTestTypeToFilter(testTypes);

            return a => ResultbyteArray.Contains(a.Id);
        }

        #endregion Behaviors Methods

        #region Methods

        private void FillOrderStatusItems(OrderStatus status = OrderStatus.All)
        {
            // None is skipped because HasFlag on a zero value is always true. With the default
            // All, every other flag contained in All is added unchecked.
            foreach (var orderStatus in Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>().Where(os => os != OrderStatus.None && status.HasFlag(os)))
                orderStatusBox.Properties.Items.Add(new CheckedListBoxItem(orderStatus, orderStatus.ValueToString(true), status == OrderStatus.All ? CheckState.Unchecked : CheckState.Checked));
        }

        private void FillBillingStatusItems(BillingStatus billingStatus = BillingStatus.All)
        {
            // Cancelled, Pending and CancelRequested are never offered. Distinct drops repeats
            // that occur when two enum names share one value.
            var statusList = Enum.GetValues(typeof(BillingStatus)).Cast<BillingStatus>().Where(f => 
            f != BillingStatus.Cancelled && 
            f != BillingStatus.Pending &&
            f != BillingStatus.CancelRequested &&
            billingStatus.HasFlag(f)).Distinct();

            foreach (var status in statusList.OrderBy(f => f).ToList())
                billingStatusBox.Properties.Items.Add(new CheckedListBoxItem(status, status.ValueToString(true),
                    billingStatus == BillingStatus.All ? CheckState.Unchecked : CheckState.Checked));
        }

        private void SetBillingTypeChecks(BillingType billingType)
        {
            // Only the check that matches billingType is set, and any other value clears all
            // three.
            billingTypeFirstCheck.Checked = billingType == BillingType.BillableCharge;
            billingTypeSecondCheck.Checked = billingType == BillingType.Rejected;
            billingTypeThirdCheck.Checked = billingType == BillingType.Void;
        }

        private void FillTestTypeItems(TestType testType = TestType.All)
        {
            foreach (var testTy in Enum.GetValues(typeof(TestType)).Cast<TestType>().Where(tt => tt != TestType.None && testType.HasFlag(tt)))
                billingStatusCombo.Properties.Items.Add(new CheckedListBoxItem(testTy, testTy.ValueToString(true), testType == TestType.All ? CheckState.Unchecked : CheckState.Checked));
        }

        private void FillResultFlagItems()
        {
            // The ';' separator is placed between the checked items in the editor's text.
            resultFlagsBox.Properties.SeparatorChar = ';';

            // Allow selection of ResultFlagMicro.For, ResultFlagAlpha and ResultFlagNumeric only
            var items = new[] { ResultFlagMicro.For.ValueToString(true) }
            .Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagAlpha), true))
            .Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagNumeric), true))
            .Where(a => !a.Contains("None"))
                .ToArray();

            // Each item is a plain string, so its value and its display text are the same.
            foreach (var item in items)
                resultFlagsBox.Properties.Items.Add(new CheckedListBoxItem(item));
        }

        private void RefreshOrderList()
        {
            // ListIds starts as an empty list rather than null.
            var request = new ActiveOrderEntryQuery { ListIds = new List<int>() };

            DateFilter.SetSource<TestItem, TestDetailsForm>(request, ResourceStrings.GetString2(18281), DelegateCache.Instance.ApplyIdCodeNameFilter)
                .Configure<TestItem>(BuildTestStatusFilter);
            DateFilter.RefreshLayout();
            DateFilter.Enabled = true;
            DateFilter.ShowRequiredMark = false;
            DateFilter.ShowCheckPanel = false;
        }

        private void OnTestStatusCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Zero values, whether a default TestStatus or a boxed int 0, show as blank. Every
            // other value keeps its normal text.
            if ((e.Value is TestStatus testStatus && testStatus == default(TestStatus))
                || (e.Value is int value && value == 0))
                e.DisplayText = string.Empty;
        }
        #endregion Methods
    }
}
