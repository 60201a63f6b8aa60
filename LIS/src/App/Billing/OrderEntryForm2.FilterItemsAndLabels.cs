/*
 * Fills the form's checked-list filter editors from enum values and prints Zebra labels for the
 * selected orders. Each filter loader walks an enum, keeps the values whose flags are set in a
 * mask, and adds one item per value with uppercase display text. Label printing builds labels
 * inside one unit of work, lets the user confirm printer settings, then sends the labels per order
 * number and records each result on the matching order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Zebra.Thermal.Printing;
using Order = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// With the default All, every matching value is added unchecked. With a narrower mask,
        /// only its flags are added, each one pre-checked; a mask of two flags gives two checked
        /// items.
        /// </summary>
        private void LoadBillingStatusItems(BillingStatus billingStatus = BillingStatus.All)
        {
            // HasFlag(All) is true for All itself, so an All item is listed too. Any zero-valued
            // member passes HasFlag for every mask.
            var statuses = Enum.GetValues(typeof(BillingStatus)).Cast<BillingStatus>()
                .Where(status => billingStatus.HasFlag(status))
                .Distinct()
                .OrderBy(status => status);

            foreach (BillingStatus status in statuses.ToList())
            {
                billingStatusEdit.Properties.Items.Add(new CheckedListBoxItem(status, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, upperCase: true), billingStatus == BillingStatus.All ? CheckState.Unchecked : CheckState.Checked));
            }
        }

        private void LoadOrderPriorityItems()
        {
            customerCombo.Properties.CharacterCasing = CharacterCasing.Upper;

            foreach (var priority in Enum.GetValues(typeof(OrderPriority)))
            {
                // These items store only the uppercased name as their value, while the other
                // loaders store the enum value itself.
                customerCombo.Properties.Items.Add(new CheckedListBoxItem(priority.ToString().ToUpper()));
            }
        }

        private void LoadOrderStatusItems(LIS.Express.Forms.Orders.OrderStatusArgs statusArgs)
        {
            // A null argument falls back to a default instance, whose Visible mask picks the
            // listed statuses and whose Checked mask picks the ones that start checked.
            statusArgs ??= new LIS.Express.Forms.Orders.OrderStatusArgs();

            var statuses = Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>().Where(status =>
                statusArgs.Visible.HasFlag(status));

            foreach (var status in statuses)
            {
                carrierCombo.Properties.Items.Add(new CheckedListBoxItem(status, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(status, upperCase: true), statusArgs.Checked.HasFlag(status) ? CheckState.Checked : CheckState.Unchecked));
            }
        }

        private void LoadTestTypeItems(TestType testType = TestType.All)
        {
            var testTypes = Enum.GetValues(typeof(TestType)).Cast<TestType>().Where(type => testType.HasFlag(type));

            foreach (TestType type in testTypes)
            {
                channelCombo.Properties.Items.Add(new CheckedListBoxItem(type, MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(type, upperCase: true), testType == TestType.All ? CheckState.Unchecked : CheckState.Checked));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();

                // Order service disposal runs on a thread-pool task that is not awaited, so base
                // disposal goes on without waiting for it.
                Task.Run(DisposeOrderService);

                TestGrid = null;
                ClientGrid = null;
                SecondaryEmployeeGrid = null;
                EmployeeGrid = null;
                PatientGrid = null;
                PhysicianGrid = null;
                UnitGrid = null;
                WorksheetGrid = null;
            }

            base.Dispose(disposing);
        }

        private void PrintSelectedLabels(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(order => order.Id).ToList();
            // An empty selection returns before any splash is shown or unit of work is opened.
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                var labels = ZebraLabelBuilder.BuildOrderLabelsByIds(unitOfWork, orderIds, LabelType.Order).ToList();

                using (var settingsForm = new ZebraPrinterSettingsForm(labels, LabelPrintPreferenceScope.Default))
                {
                    // The splash closes once the labels are built, before the settings dialog
                    // opens.
                    SplashHelper.CloseSplash(true);

                    // Cancelling leaves every label unsent and every order unchanged; the using
                    // blocks still dispose the form and the unit of work.
                    if (WinFormsHelpers.ShowDialogTracked(settingsForm, reportGrid.Options) != DialogResult.OK)
                    {
                        return;
                    }

                    foreach (var labelGroup in labels.GroupBy(label => label.DataFields.OrderNumber))
                    {
                        // Each order number's labels go out in one call. Its result is written to
                        // PrintedLabels for the orders whose CodeValue equals that number, so one
                        // group's outcome does not change another's.
                        bool printed = ZebraBus.Default.SendPrintJobs(labelGroup, settingsForm.Connection, settingsForm.Settings);

                        unitOfWork.Update<Order>(order => order.CodeValue == labelGroup.Key, order => new Order { PrintedLabels = printed });
                    }
                }
            }
        }
    }
}
