/*
 * Switches named items on the order grid on or off according to the selected orders, clears the
 * filter controls, and fills several filter editors from supplied values. ValidateOrders takes one
 * snapshot of the selection from GetSelectedOrders, derives true/false flags from it, and passes
 * each flag with a group of item names to reportGrid.ApplyItemAvailability. SelectedOrderIds reads
 * the same selection. OnResetClick returns the combos, picker grids, date ranges, code boxes and
 * check boxes to empty. The remaining helpers set the billing checks, the flag tags and the date
 * captions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.Controls.AdvancedTextEdit;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Services;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private void ValidateOrders()
        {
            // The selection is read once, so every flag below is computed from the same list of
            // orders.
            var lockSelectedOrders = GetSelectedOrders().ToList();
            // Despite its name, this is a bool that is true when at least one order is selected.
            bool selectedOrdersCount = lockSelectedOrders.Count > 0;
            bool selectedIsSingle = lockSelectedOrders.Count == 1;

            // This is null when nothing is selected.
            BillingType? billingTypeValue = lockSelectedOrders.FirstOrDefault()?.BillTo;

            // For example, BillTo values Patient, Patient and HealthPlan give false. An empty list
            // gives true.
            bool allSameStatus = lockSelectedOrders.All(r => r.BillTo == billingTypeValue);
            // This is true when at least one selected order is canceled. The rules use !notAll
            // to mean that no selected order is canceled.
            bool notAll = lockSelectedOrders.Any(x => x.Status == OrderStatus.Canceled);
            // All returns true on an empty list, so every All-based flag is true when nothing is
            // selected. The rules below pair such flags with selectedOrdersCount so that items
            // stay off with no selection.
            bool atLeastOnePayment = lockSelectedOrders.All(x => !string.IsNullOrEmpty(x.PaymentType));
            bool allHasOrderAmout = lockSelectedOrders.All(x => x.OderedAmount > 0);
            // HasFlag is true when the Final bit is set, even if other status bits are set as
            // well.
            bool allHasAmout = lockSelectedOrders.All(x => x.Status.HasFlag(OrderStatus.Final));
            bool atLeastAmoutToPaid = lockSelectedOrders.Any(x => x.NationalHealthFund > 0);
            bool allIsPatient = lockSelectedOrders.All(x => x.BillTo == BillingType.Patient);

            reportGrid.ApplyItemAvailability(selectedOrdersCount && allIsPatient, new[]
            {
                ResourceStrings.GetString2(271307), ResourceStrings.GetString2(271360), ResourceStrings.GetString2(271423),
                ResourceStrings.GetString2(271480), ResourceStrings.GetString2(271557), ResourceStrings.GetString2(271628)
            });

            // These items need exactly one selected order, whatever its status.
            reportGrid.ApplyItemAvailability(selectedIsSingle, new[]
            {
                ResourceStrings.GetString2(162639), ResourceStrings.GetString2(276554), ResourceStrings.GetString2(257792)
            });

            reportGrid.ApplyItemAvailability(selectedOrdersCount, new[]
            {
                ResourceStrings.GetString2(216760), ResourceStrings.GetString2(258034)
            });

            reportGrid.ApplyItemAvailability(selectedIsSingle && !notAll, new[]
            {
                ResourceStrings.GetString2(276599), ResourceStrings.GetString2(257659), ResourceStrings.GetString2(257708),
                ResourceStrings.GetString2(257749), ResourceStrings.GetString2(275544), ResourceStrings.GetString2(275585),
                ResourceStrings.GetString2(270955)
            });

            // The name for 271029 is passed again further down with a permission condition. Both
            // calls must be read together when either one is changed.
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll, new[]
            {
                ResourceStrings.GetString2(257813), ResourceStrings.GetString2(257860), ResourceStrings.GetString2(257899),
                ResourceStrings.GetString2(257946), ResourceStrings.GetString2(257985), ResourceStrings.GetString2(258073),
                ResourceStrings.GetString2(258104), ResourceStrings.GetString2(162602), ResourceStrings.GetString2(258141),
                ResourceStrings.GetString2(160009), ResourceStrings.GetString2(258180), ResourceStrings.GetString2(185635),
                ResourceStrings.GetString2(258228), ResourceStrings.GetString2(258265), ResourceStrings.GetString2(276638),
                ResourceStrings.GetString2(276687), ResourceStrings.GetString2(271029), ResourceStrings.GetString2(271072),
                ResourceStrings.GetString2(271115), ResourceStrings.GetString2(271166), ResourceStrings.GetString2(271203),
                ResourceStrings.GetString2(271250), ResourceStrings.GetString2(162561), ResourceStrings.GetString2(276738),
                ResourceStrings.GetString2(276797), ResourceStrings.GetString2(276842), ResourceStrings.GetString2(276887),
                ResourceStrings.GetString2(276936)
            });

            // This is the mirror of the previous rule. These items are on only when at least one
            // selected order is canceled.
            reportGrid.ApplyItemAvailability(selectedOrdersCount && notAll, new[]
            {
                ResourceStrings.GetString2(258308), ResourceStrings.GetString2(276987)
            });

            // This is false as soon as any selected order has its package labels printed.
            bool noPackageLabelsPrinted = !lockSelectedOrders.Any(x => x.WasPackageLabelsPrinted);
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && atLeastOnePayment && noPackageLabelsPrinted, new[] { ResourceStrings.GetString2(277026) });

            // For example, two Patient orders with ordered amounts 10 and 0 fail allHasOrderAmout,
            // so this item stays off even with the ReadOnly permission bit set.
            reportGrid.ApplyItemAvailability(selectedOrdersCount && allSameStatus && allHasOrderAmout && !notAll && displayFlags.HasFlag(PermissionFlags2.ReadOnly), new[] { ResourceStrings.GetString2(275904) });
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && displayFlags.HasFlag(PermissionFlags2.ExecuteOnly), new[] { ResourceStrings.GetString2(271029) });
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && displayFlags.HasFlag(PermissionFlags2.WriteOnly), new[] { ResourceStrings.GetString2(160034) });

            // This needs every order to have released (final) results. The rule below needs the
            // opposite: none of them with released results.
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && allHasAmout, new[] { ResourceStrings.GetString2(277075) });
            // The negated Any means that every selected order has a NationalHealthFund amount of
            // zero or less.
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && !atLeastAmoutToPaid, new[] { ResourceStrings.GetString2(277118) });

            bool allNotHasAnyResults = !lockSelectedOrders.Any(x => x.Status.HasFlag(OrderStatus.Final));
            reportGrid.ApplyItemAvailability(selectedOrdersCount && !notAll && allNotHasAnyResults, new[] { ResourceStrings.GetString2(277149) });
        }


        private void OnResetClick(object sender, EventArgs e)
        {
            instrumentComboBox.SetEditValue(null);
            carrierCombo.SetEditValue(null);
            customerCombo.SetEditValue(null);
            billingStatusEdit.SetEditValue(null);
            orderFlagComboBox.SetEditValue(null);
            channelCombo.SetEditValue(null);

            // Each picker grid commits its selection. SecondaryEmployeeGrid can be null, so it is
            // reached through the null-conditional operator.
            ClientGrid.CommitSelection();
            PatientGrid.CommitSelection();
            PhysicianGrid.CommitSelection();
            UnitGrid.CommitSelection();
            TestGrid.CommitSelection();
            SecondaryEmployeeGrid?.CommitSelection();
            WorksheetGrid.CommitSelection();
            EmployeeGrid.CommitSelection();


            collectionDateControl.ResetDates();
            dateRangeFilter.ResetDates();
            dueDateRange.ResetDates();

            // isInitialized is true only while the two code boxes are cleared. It always ends as
            // false, whatever it was before the reset.
            isInitialized = true;
            codeFromBox.Clear();
            codeToBox.Clear();
            isInitialized = false;
            // Clearing these three boxes leaves no billing type chosen, which SetBillingChecks
            // itself never produces.
            billingPrepaidCheck.Checked = false;
            billingNoneCheck.Checked = false;
            billingCreditCheck.Checked = false;
            flagCheckTwo.Checked = false;
            flagCheckOne.Checked = false;
            flagCheckThree.Checked = false;
        }

        /// <summary>
        /// Ids of the orders selected in the grid, in selection order; read by the screens that
        /// open this form as an order picker.
        /// </summary>
        public IEnumerable<int> SelectedOrderIds => GetSelectedOrders().Select(order => order.Id).ToList();

        /// <summary>
        /// This returns a new list on each call, so callers may enumerate it more than once without
        /// querying the grid again.
        /// </summary>
        public IEnumerable<OrderViewDTO> GetSelectedOrders()
        {
            var xyz = reportGrid.MainGridView;

            // GetSelectedRows gives row handles, and GetRow turns each handle into the object
            // bound to that row.
            IEnumerable<object> selectedOrders = xyz.GetSelectedRows().Select(xyz.GetRow);
            // Rows whose object is not an OrderViewDTO are dropped, including null ones, so the
            // result holds only order rows.
            IEnumerable<OrderViewDTO> filteretd = selectedOrders.Where(x => x is OrderViewDTO).Select(x => (OrderViewDTO)x).Where(x => x != null);

            return filteretd.ToList();
        }

        /// <summary>
        /// The captions are set before the null check, so they are applied even when no
        /// configuration is given.
        /// </summary>
        private void ApplyDateConfigurations(DateTimeArgs dateTimeArgs)
        {
            collectionDateControl.Caption = LIS.Properties.Resources.CollectionDate;
            dueDateRange.Caption = LIS.Properties.Resources.ReceivedDate;
            dateRangeFilter.Caption = LIS.Properties.Resources.OrderDate;

            if (dateTimeArgs == null)
            {
                return;
            }

            // Each of the three configurations is optional. A date control without one keeps its
            // current setup.
            if (dateTimeArgs.OrderDateConfiguration != null)
            {
                dateRangeFilter.Configure(dateTimeArgs.OrderDateConfiguration);
            }

            if (dateTimeArgs.CollectionDateConfiguration != null)
            {
                collectionDateControl.Configure(dateTimeArgs.CollectionDateConfiguration);
            }

            if (dateTimeArgs.ReceivedDateConfiguration != null)
            {
                dueDateRange.Configure(dateTimeArgs.ReceivedDateConfiguration);
            }
        }

        #region Tiping

        /// <summary>
        /// At most one box ends up checked. A type outside the three mapped ones, such as Patient,
        /// clears all three boxes.
        /// </summary>
        private void SetBillingChecks(BillingType billingType)
        {
            billingNoneCheck.Checked = billingType == BillingType.HealthPlan;
            billingPrepaidCheck.Checked = billingType == BillingType.Individual;
            billingCreditCheck.Checked = billingType == BillingType.Laboratory;
        }

        /// <summary>
        /// A null array leaves the combo untouched. An empty array sets an empty string. For
        /// example, {"A","B"} becomes "A;B", which matches the ';' separator set in
        /// PopulateTagItems.
        /// </summary>
        private void SetTagsValue(string[] tags)
        {
            if (tags == null)
            {
                return;
            }

            orderFlagComboBox.SetEditValue(string.Join(";", tags));
        }

        /// <summary>
        /// The separator must stay ';' because SetTagsValue joins tags with that character.
        /// </summary>
        private void PopulateTagItems()
        {
            orderFlagComboBox.Properties.SeparatorChar = ';';
            // Union removes duplicate names and keeps the order in which each name first appears.
            // The Where then drops any null or empty names before they become items.
            foreach (var tag in new[] { MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(ResultFlagMicro.OP, true) }.Union(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ListEnumCamelCase(typeof(ResultFlagAlpha), true)).Union(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ListEnumCamelCase(typeof(ResultFlagNumeric), true)).Where(x => !string.IsNullOrEmpty(x)).ToArray())
            {
                orderFlagComboBox.Properties.Items.Add(new CheckedListBoxItem(tag));
            }
        }

        #endregion
    }
}
