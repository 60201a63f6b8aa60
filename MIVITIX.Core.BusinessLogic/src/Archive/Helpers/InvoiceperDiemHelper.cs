/*
 * Collects the ids of the patient bills that fall on the dates of an invoice's per-diem charges.
 * It walks the invoice's patient per-diems, gathers the dates of each one's per-diem charges, and
 * picks that patient's bills whose date is among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class InvoiceperDiemHelper
    {
        public static List<int> GetPatientBillIds(this InvoicePerDiem invoicePerDiem, List<int> patientPerDiemIds = null)
        {
            // A null id list means every patient per-diem on the invoice is used; an empty list
            // matches none, so the result is empty.
            var patientPerDiems = patientPerDiemIds != null ? invoicePerDiem.PatientPerDiems.Where(t => patientPerDiemIds.Contains(t.Id)).ToList() : invoicePerDiem.PatientPerDiems;
            var patientBillIds = new List<int>();

            foreach (var patientPerDiem in patientPerDiems)
            {
                var dates = patientPerDiem.Charges.OfType<PerDiemCharge>().SelectMany(t => t.Dates).Select(t => t.Date).ToArray();
                // Ids are appended without de-duplication, so a bill whose date matches more than
                // one per-diem can appear more than once.
                var billIds = patientPerDiem.Patient.PatientBills.Where(t => dates.Contains(t.Date)).Select(t => t.Id).ToArray();

                patientBillIds.AddRange(billIds);
            }

            return patientBillIds;
        }
    }
}
