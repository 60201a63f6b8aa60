/*
 * Supplies the payer lookup, the order validation messages and the optional LINQ filter
 * expressions used by the toxicology order filter form. Payer names come from a PayerService that
 * is created for each call and disposed in a finally block. ValidateOrders reads the loaded orders
 * once, derives flags from them, and then hands toxicologyOrders.Load a series of condition and
 * message-line pairs in a fixed order. Each Build...Filter method returns null when its control
 * has nothing checked or entered. Otherwise it returns an Expression over ToxicologyOrderDTO,
 * either taken from searchServices or built as an Id membership test over ids that searchServices
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Payers;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;

namespace App.Billing {
    internal partial class ToxicologyOrderFilters : GridEditForm {

        /// <summary>
        /// Returns a leading null followed by every payer name, sorted with the default string
        /// comparer. For payers "Beta" and "Alpha" the result is [null, "Alpha", "Beta"].
        /// </summary>
        private object[] GetPayerNameLookup() {
            var payerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PayerService>();
            
            // The service is created outside the try, so a failing Create leaves nothing to
            // dispose, while a failing GetAll still reaches the Dispose in the finally block.
            try {
                var items = new System.Collections.Generic.List<object>() {
                    null
                };
                items.AddRange(payerService.GetAll().Select(item => item.Name).OrderBy(item => item).ToList().Cast<object>());

                return items.ToArray();
            }
            finally {
                if (payerService != null) {
                    payerService.Dispose();
                    payerService = null;
                }
            }
        }

        /// <summary>
        /// Replaces each run of characters outside ASCII letters and digits with a single space,
        /// without trimming. For example, "A--B, c" becomes "A B c" and "#1" becomes " 1". Null or
        /// empty input returns an empty string.
        /// </summary>
        private string NormalizeText(string text) {
            if (!string.IsNullOrEmpty(text)) {
                return (Regex.Replace(text, "[^a-zA-Z0-9]+", " "));
            }

            return (string.Empty);
        }

        private void ValidateOrders() {
            // ToList takes one snapshot, so the count and every All/Any below see the same orders.
            var orders = this.toxicologyOrders.GetItems().ToList();

            var hasOrders = orders.Count > 0;
            var isSingleOrder = orders.Count == 1;

            // billTo is null when there are no orders. All returns true on an empty list, so
            // sameBillTo, noPatientRequestHold and noDischargeAmount are all true for zero orders,
            // which is why later conditions also require hasOrders.
            var billTo = orders.FirstOrDefault()?.BillTo;

            var sameBillTo = orders.All(e => e.BillTo == billTo);
            var hasLegalHold = orders.Any(e => !string.IsNullOrEmpty(e.PatientLegalHold));
            var noPatientRequestHold = orders.All(e => e.IsPatientRequestHold == false);
            var noDischargeAmount = orders.All(e => e.DischargeAmount == 0);

            // Each Load call pairs a boolean with the message lines it belongs to, and the calls
            // are made in this order.
            this.toxicologyOrders.Load(isSingleOrder, new[] { "A single order is required." });
            this.toxicologyOrders.Load(hasOrders, new[] { "No orders was found to process." });

            this.toxicologyOrders.Load(isSingleOrder && !hasLegalHold, new[] {
                "The order has been placed on legal hold.",
                "Please go to Order Entry screen, then Unhold in the billing tab",
                "Once the hold is removed you will be able to continue regular check-in",
                "or",
                "Please go to Database Search screen, then press Clear Hospital Release button in the Billing tab",
                "Once the hold is removed you will be able to continue regular check-in"
            });

            this.toxicologyOrders.Load(hasOrders && !hasLegalHold, new[] {
                "Multiple order of accessions were found.",
                "Please go to Order Entry Screen Then Unhold the orders in the billing tab",
                "The following orders have been place on legal hold.",
                "Please go to Order Entry Screen Then Unhold the orders in the billing tab",
                "The following orders have been place on legal hold.",
                "Please go to Database Search Screen", "then Clear Hospital Release button in the billing tab"
            });

            this.toxicologyOrders.Load((hasOrders && !hasLegalHold) && noPatientRequestHold, new[] { "Do you want to proceed and release it?" });

            this.toxicologyOrders.Load(hasOrders && sameBillTo && noDischargeAmount && !hasLegalHold, new[] {
                "Please verify that the patient has paid the require copay amount...",
                "If use needs to proceed you can go into the Order Entry billing tab and uncheck required copay"
            });

            // With zero orders, allDischarged and noneDischarged are both true. checkTherapy
            // guards against that by requiring hasOrders.
            var allDischarged = orders.All(e => e.DischargeDateTime.HasValue);
            var noneDischarged = orders.All(e => !e.DischargeDateTime.HasValue);
            var hasExpireDate = orders.Any(e => e.ExpireDate.HasValue);
            // Only calendar dates are compared, so an order that expires today is not counted as
            // expired. An ExpireDate of today at 15:00 is not less than today's date.
            var hasExpired = orders.Any(e => e.ExpireDate.HasValue && e.ExpireDate.Value.Date < DateTime.Now.Date);
            // Because having no expire date implies nothing has expired, this evaluates the same
            // as hasOrders && !hasExpired.
            var checkTherapy = hasOrders && (!hasExpireDate || !hasExpired);
            var noLegalHold = orders.All(e => string.IsNullOrEmpty(e.PatientLegalHold) || e.PatientLegalHold == bool.FalseString);

            this.toxicologyOrders.Load(checkTherapy && allDischarged, new[] {
                "This patient’s therapy is completed, please check and review the facility Order Entry",
                "Do you want to proceed and continue with this order?","patient dismissal date: {0}",
                "To make any chages, select the no (n) option, and modify the patient therapy dates using the order registration screens."
            });
            this.toxicologyOrders.Load(checkTherapy && noneDischarged, new[] { "This patient's therapy has not been started, please check and review the facility Order Entry", "To make any chages, select the no (n) option, and modify the patient therapy dates using the order registration screens." });
            this.toxicologyOrders.Load((hasOrders && !hasLegalHold) && !hasExpired, new[] { "This patient’s therapy is has expired, please check and review the facility Order Entry", "To make any chages, select the no (n) option, and modify the patient therapy dates using the order registration screens." });
            this.toxicologyOrders.Load(hasOrders && !hasLegalHold && !hasExpireDate, new[] { "Patient have medicare gap contracts.", "Please request copayment from patient, it can be paid or waived." });
        }

        /// <summary>
        /// Returns null unless at least one grid row is checked. The test statuses are read from
        /// SelectedItems, cast to TestItem and keyed by Id, and ToDictionary throws if two selected
        /// items share an Id.
        /// </summary>
        private Expression<Func<ToxicologyOrderDTO, bool>> BuildTestFilter() {
            if (!this.ClientGrid.CheckedIds.Any()) {
                return null;
            }

            var testStatuses = this.ClientGrid.SelectedItems.Cast<TestItem>().ToDictionary(e => e.Id, e => e.TestStatus);
            var matchingIds = searchServices.GetOrderTestToFilter(testStatuses);
            // The lambda captures the id collection fetched above, so the filter matches the
            // orders that existed when it was built.
            return e => matchingIds.Contains(e.Id);
        }

        /// <summary>
        /// Both values are trimmed first, so whitespace-only input counts as empty. If either value
        /// is non-empty, both are passed on and the other may be an empty string.
        /// </summary>
        private Expression<Func<ToxicologyOrderDTO, bool>> BuildCodeRangeFilter() {
            var codeFrom = this.codeFromTextBox.Text.Trim();
            var clientCode = this.clientSearchEdit.Text.Trim();

            if (string.IsNullOrEmpty(clientCode) && string.IsNullOrEmpty(codeFrom)) {
                return (null);
            }

            return (searchServices.GetOrdersCodeRangeToFilter(clientCode, codeFrom));
        }

        private Expression<Func<ToxicologyOrderDTO, bool>> BuildWorksheetFilter() {
            Expression<Func<ToxicologyOrderDTO, bool>> filter = null;

            if (this.FilterSix.CheckedIds.Any()) {
                filter = searchServices.GetOrdersWorksheetToFilter(this.FilterSix.CheckedIds);
            }

            return (filter);
        }

        private Expression<Func<ToxicologyOrderDTO, bool>> BuildInstrumentFilter() {
            Expression<Func<ToxicologyOrderDTO, bool>> filter = null;

            // Every checked value is cast to string, and the cast throws on a value of another
            // type.
            var categoryValues = this.StatusFilter.Properties.Items.GetCheckedValues().Cast<string>();
            var instrumentKeys = categoryValues.Select(value => value);

            if (instrumentKeys.Any()) {
                filter = searchServices.GetOrdersInstrumentToFilter(instrumentKeys);
            }

            return filter;
        }

        private Expression<Func<ToxicologyOrderDTO, bool>> BuildEmployeeFilter() {
            Expression<Func<ToxicologyOrderDTO, bool>> filter = null;

            // The order ids are fetched once, here, and the returned lambda only tests membership
            // in that captured collection.
            if (this.FilterEight.CheckedIds.Any()) {
                var orderIds = searchServices.GetOrdersEmployeeToFilter(this.FilterEight.CheckedIds);
                filter = e => orderIds.Contains(e.Id);
            }

            return filter;
        }

        /// <summary>
        /// Produces a filter only while cancelledOrdersCheck is checked, and the expression itself
        /// comes from GetOrderPendingResult.
        /// </summary>
        private Expression<Func<ToxicologyOrderDTO, bool>> BuildPendingResultFilter() {
            Expression<Func<ToxicologyOrderDTO, bool>> filter = null;

            if (this.cancelledOrdersCheck.Checked) {
                filter = searchServices.GetOrderPendingResult();
            }

            return filter;
        }
    }
}
