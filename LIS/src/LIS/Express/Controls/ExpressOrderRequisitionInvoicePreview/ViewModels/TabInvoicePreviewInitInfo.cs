/*
 * Gathers the order, requisition, patient, client, payer and bill type together with the
 * diagnoses, modifiers, tests, physicians, additional fees and travel fees. Its Equals compares
 * the scalar fields directly and the lists as sets of Ids, and travel fees also by billing units.
 * Modifiers and BillingSystemStatus take no part in the comparison.
 */
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels
{
    public class TabInvoicePreviewInitInfo
    {
        public int? OrderId { get; set; }
        public int? RequisitionId { get; set; }
        public int PatiendId { get; set; }
        public int ClientId { get; set; }
        public int BillTypeId { get; set; }
        public int PayerId { get; set; }
        public BillingType BillTo { get; set; }
        public List<DiagnosisViewModel> Diagnosis { get; set; }
        public List<ModifierViewModel> Modifiers { get; set; }
        public List<TestViewModel> Tests { get; set; }
        public List<int> Physicians { get; set; }
        public string PatientGender { get; set; }
        public DateTime? BirthDate { get; set; }
        public List<AditionalFeeDTO> AdditionalFees { get; set; }
        public List<M2MBillingTravelFeeOrderDTO> TravelFees { get; set; }
        public BillingSystemStatus BillingSystemStatus { get; set; }

        /// <summary>
        /// Every compared list on both objects must be non-null, because each one is read through
        /// Count without a null check.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var o = obj as TabInvoicePreviewInitInfo;

            if (o == null)
            {
                return false;
            }

            // A list matches when the counts agree and the union of Ids has no more distinct
            // values than this list's count, so order is ignored. Ids [1,2] and [2,1] union to 2
            // values and match, while [1,2] and [1,3] union to 3 values and fail.
            var result = ((o.OrderId == OrderId) &&
                (o.RequisitionId == RequisitionId) &&
                (o.PatiendId == PatiendId) &&
                (o.ClientId == ClientId) &&
                (o.BillTypeId == BillTypeId) &&
                (o.PayerId == PayerId) &&
                (o.BillTo == BillTo) &&
                (o.BirthDate == BirthDate) &&
                (o.PatientGender == PatientGender) &&
                (o.Diagnosis.Count == Diagnosis.Count && o.Diagnosis.Select(x => x.Id).Union(Diagnosis.Select(x => x.Id)).Count() == Diagnosis.Count) &&
                (o.AdditionalFees.Count == AdditionalFees.Count && o.AdditionalFees.Select(x => x.Id).Union(AdditionalFees.Select(x => x.Id)).Count() == AdditionalFees.Count)
                );

            // This stays false on a count mismatch. Otherwise each fee here must find a fee with
            // the same Id in o that has equal BillingUnits.
            var isEquality = false;
            if (o.TravelFees.Count == TravelFees.Count)
            {
                isEquality = true;
                foreach (var travelFee in TravelFees)
                {
                    // SingleOrDefault throws if o holds two travel fees with the same Id.
                    var o_travelFee = o.TravelFees.SingleOrDefault(x => x.Id == travelFee.Id);
                    if (o_travelFee != null && o_travelFee.BillingUnits == travelFee.BillingUnits)
                        continue;

                    isEquality = false;
                    break;
                }
            }
            result &= isEquality;

            // Tests compare by Id only, so price or status changes keep equality. Physician ids
            // compare the same union way.
            result &= (
                    o.Tests.Count == Tests.Count &&
                    o.Tests.Select(x => x.Id).Union(Tests.Select(x => x.Id)).Count() == Tests.Count &&
                    o.Physicians.Count == Physicians.Count &&
                    o.Physicians.Union(Physicians).Count() == Physicians.Count
                );

            return result;
        }
    }
}
