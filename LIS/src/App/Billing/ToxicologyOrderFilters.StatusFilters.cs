/*
 * Turns the state of the filter controls into LINQ predicates over ToxicologyOrderDTO and fills
 * those controls with their choices. Each Build method returns null when its control is unused, so
 * the caller can skip that filter. When the control is used, it asks searchServices for matching
 * order Ids and returns a predicate that keeps orders whose Id is in that list. The Load helpers
 * fill checked lists and combos from enum values, result flag names and active instrument names.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        #region Decorated Search



        /// <summary>
        /// Building expression to load flags
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.ToxicologyOrderDTO, bool>> BuildOrderFlagFilter()
        {
            // Checked items of the flag list are turned into their string values, matching the
            // text items added by LoadResultFlags.
            var flags = this.clientFilter.Properties.Items.GetCheckedValues()
                .ConvertAll(c => Convert.ToString(c));
            // An empty selection means no flag restriction, signalled by null rather than a
            // match-nothing predicate.
            if (!flags.Any()) return null;

            var ids = this.searchServices.GetOrderFlagsToFilter(flags);
            // The predicate closes over the Id list fetched here, so the service is queried once
            // when the filter is built.
            return o => ids.Contains(o.Id);
        }

        /// <summary>
        /// Building expression to load the selected ids
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.ToxicologyOrderDTO, bool>> BuildOrderIdsFilter()
        {
            if (!this.FilterThree.CheckedIds.Any()) return null;
            // Checked Ids are sent in chunks of 1000, one service call per chunk; for example
            // 2,500 Ids give chunks of 1000, 1000 and 500. SelectMany is deferred, so these calls
            // run when ids is enumerated, not on this line.
            var ids = MIVITIX.Core.Shared.Extensions.EnumerableHelper.Split(this.FilterThree.CheckedIds, 1000)
                .SelectMany(chunk => this.searchServices.GetOrderPhysiciansToFilter(chunk));
            // Because ids is a lazy sequence, each evaluation of Contains enumerates it and calls
            // the service for every chunk again.
            return o => ids.Contains(o.Id);
        }

        /// <summary>
        /// Building expression to load Hold Results
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.ToxicologyOrderDTO, bool>> BuildOrderHoldResultFilter()
        {
            // With the hold-result box unchecked, no restriction is applied.
            if (!this.FilterCheckFour.Checked) return null;
            var ids = this.searchServices.GetOrderHoldResultToFilter();
            return o => ids.Contains(o.Id);
        }

        /// <summary>
        /// Building expression to load Hold Billing
        /// </summary>
        /// <returns></returns>
        private System.Linq.Expressions.Expression<Func<MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.ToxicologyOrderDTO, bool>> BuildOrderHoldBillingFilter()
        {
            // With the hold-billing box unchecked, no restriction is applied.
            if (!this.FilterCheckFive.Checked) return null;
            var ids = this.searchServices.GetOrderHoldBillingToFilter();
            return o => ids.Contains(o.Id);
        }


        /// <summary>
        /// Method to get BillingType Selected
        /// </summary>
        /// <param name="checkType"></param>
        /// <returns></returns>
        private IEnumerable<BillingType> GetSelectedBillingTypes(DevExpress.XtraEditors.CheckEdit checkType)
        {
            // The result lists Client, Internal and Insurance in that order for whichever boxes
            // are checked, and is empty when none is. The checkType argument is not read.
            var selected = new List<BillingType>();

            if (this.BillingTypeZeroCheck.Checked)
                selected.Add(BillingType.Client);

            if (this.BillingTypeOneCheck.Checked)
                selected.Add(BillingType.Internal);

            if (this.BillingTypeTwoCheck.Checked)
                selected.Add(BillingType.Insurance);

            return selected;
        }


        #endregion Decorated Search

        #region Helpers

        /// <summary>
        /// Without an argument every status except Unknown is added unchecked. With one, only
        /// statuses whose bits are all set in checkedOrder are added, and each is pre-checked.
        /// Items go into billTypeCombo.
        /// </summary>
        private void LoadOrderStatuses(OrderStatus? checkedOrder = null)
        {
            foreach (var orderStatus in Enum.GetValues(typeof(OrderStatus)).Cast<OrderStatus>().Where(o => o != OrderStatus.Unknown && (!checkedOrder.HasValue || checkedOrder.Value.HasFlag(o))).ToList()) {
                this.billTypeCombo.Properties.Items.Add(
                    new DevExpress.XtraEditors.Controls.CheckedListBoxItem(
                        orderStatus, EnumHelper.ValueToString(orderStatus, true),
                        checkedOrder.HasValue ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked));
            }
        }

        private void LoadBillingStatuses(BillingStatus? checkedBillingStatus = null)
        {
            // Enum.GetValues yields one entry per named member, so names sharing a value would
            // repeat; Distinct keeps one, and OrderBy sorts by numeric value.
            foreach (var billingStatus in
                Enum.GetValues(typeof(BillingStatus))
                    .Cast<BillingStatus>()
                    .Where(o => o != BillingStatus.Unknown && (!checkedBillingStatus.HasValue || checkedBillingStatus.Value.HasFlag(o))).Distinct()
                    .OrderBy(z => z).ToList())
            {
                this.billingStatusCombo.Properties.Items.Add(
                        new DevExpress.XtraEditors.Controls.CheckedListBoxItem(
                            billingStatus,
                            EnumHelper.ValueToString(billingStatus, true),
                            checkedBillingStatus.HasValue ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked));
            }
        }


        /// <summary>
        /// Initializing which billing types are selected
        /// </summary>
        /// <param name="selected"></param>
        private void SetBillingTypeChecks(BillingType selected)
        {
            // At most one box ends up checked; a value other than these three clears all of them.
            this.BillingTypeZeroCheck.Checked = selected == BillingType.Client;
            this.BillingTypeOneCheck.Checked = selected == BillingType.Internal;
            this.BillingTypeTwoCheck.Checked = selected == BillingType.Insurance; ;
        }

        /// <summary>
        /// Create the initial data for flags
        /// </summary>
        private void LoadResultFlags()
        {
            // Checked items are joined with ';' in the editor's text.
            this.clientFilter.Properties.SeparatorChar = ';';

            // The Equal text from ResultFlagMicro comes first, then ResultFlagAlpha and
            // ResultFlagNumeric names. Union drops repeated names, keeping the first one, and
            // blank names are removed.
            foreach (var flag in new[]
            {
                EnumHelper.ValueToString(ResultFlagMicro.Equal, true) }
                .Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagAlpha), true))
                .Union(EnumHelper.ListEnumCamelCase(typeof(ResultFlagNumeric), true))
                .Where(o => !string.IsNullOrWhiteSpace(o)).ToArray())
            {
                this.clientFilter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(flag));
            }
        }

        /// <summary>
        /// Create the initial data for priority
        /// </summary>
        private void LoadOrderPriorities()
        {
            // The editor shows upper case, matching the uppercased priority names added below.
            this.billingTypeCombo.Properties.CharacterCasing = CharacterCasing.Upper;
            // Unlike the status loaders, no member is left out here; each OrderPriority name
            // becomes an item.
            foreach (var value in Enum.GetValues(typeof(OrderPriority)))
            {
                this.billingTypeCombo.Properties.Items.Add(
                        new DevExpress.XtraEditors.Controls.CheckedListBoxItem(
                            value.ToString().ToUpper()));
            }
        }

        /// <summary>
        /// Getting the instrument, from the list.
        /// </summary>
        private void LoadInstruments()
        {
            // The service is disposed in the finally block even if loading or filling the list
            // throws.
            var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InstrumentServices>();
            try
            {
                // The caller blocks until GetActives finishes on a thread-pool thread.
                // GetAwaiter().GetResult() rethrows its exception directly instead of wrapping it
                // in an AggregateException.
                var instruments = Task.Run(() => { return service.GetActives(); }).GetAwaiter().GetResult();

                foreach (var instrument in instruments.OrderBy(o => o.Name))
                {
                    // The instrument name serves as both the item value and its displayed text, so
                    // checked values are names, not ids.
                    this.StatusFilter.Properties.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(instrument.Name, instrument.Name, System.Windows.Forms.CheckState.Unchecked));

                }
            }
            finally
            {
                service?.Dispose();
            }
        }

        #endregion Helpers


    }
}
