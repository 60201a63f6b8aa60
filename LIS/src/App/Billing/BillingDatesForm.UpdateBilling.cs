/*
 * Reads the billing choices from the form's controls and gets patient ids from the billing-day
 * calculation. For daily billing with auto-fill checked and a start date, it also turns each
 * patient's listed days into new unbilled, active bill records and saves them in one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class BillingDatesForm : ScannerForm
    {

        #region Events

        private async Task<IList<int>> UpdateBilling()
        {
            var patientIds = new List<int>();

            var billingType = billToControl.BillTypeSelected;
            var billingMode = billToControl.BillingModeSelected;
            var billTypeId = billToControl.BillTypeId;
            var payerId = billToControl.PayerId;

            int? clientId = clientLookUp.Value;
            var billingDate = startDateField.Value;
            // Month and year are null when no start date is set; the date check in the guard below
            // keeps the later year.Value and month.Value reads from running on null.
            int? month = billingDate?.Month;
            int? year = billingDate?.Year;

            RebuildPatientDays();

            patientIds.AddRange(await CalculateBillingDaysAsync(billingOrderDate, billingType, billingMode, billTypeId, payerId));
            if ((patientIds.Any() || clientId.HasValue)
                && billingOrderDate.PatientDays.Any()
                && billingType == BillingType.Daily
                && autoFillCheck.Checked
                && billingDate.HasValue)
            {
                var patientBills = new List<PatientBillDTO>();

                foreach (var dayPatient in billingOrderDate.PatientDays)
                {
                   // Each day number becomes a date in the start date's month and year, so Days
                   // {1, 2} gives day 1 and day 2 of that month; a day number past the month's
                   // length makes the DateTime constructor throw ArgumentOutOfRangeException.
                   patientBills.AddRange(dayPatient.Days.Select(d => new PatientBillDTO
                    {
                        PatientId = dayPatient.PatientId,
                        ClientId = clientId.Value,
                        Billed = false,
                        Active = true,
                        Date = new DateTime(year.Value, month.Value, d),
                        CreationDate = DateTime.Now
                    }));
                }

                await SaveBillsAsync(patientBills);

            }
            // The ids are returned whether or not any bills were built and saved.
            return patientIds;

        }
        #endregion
    }
}
