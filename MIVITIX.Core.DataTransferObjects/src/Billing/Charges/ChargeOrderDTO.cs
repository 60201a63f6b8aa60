/*
 * Flattens a charge for display on an order: text for the CPT code, physician name, up to four
 * diagnoses and modifiers, plus units, status, price and patient-responsibility parts. Computed
 * members build the physician and modifier strings and pick the unit price by bill mode before
 * multiplying by units.
 */
#region

using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Charges
{
    public class ChargeOrderDTO : LISDTO
    {
        public string Description { get; set; }
        public string CptCode { get; set; }
        public string OrderingPhysicianFirstName { get; set; }
        public string OrderingPhysicianLastName { get; set; }
        public string Diagnosis1 { get; set; }
        public string Diagnosis2 { get; set; }
        public string Diagnosis3 { get; set; }
        public string Diagnosis4 { get; set; }
        public string Modifier1 { get; set; }
        public string Modifier2 { get; set; }
        public string Modifier3 { get; set; }
        public string Modifier4 { get; set; }
        public int NumberOfUnits { get; set; }
        public BillingChargeStatus Status { get; set; }
        public decimal Price { get; set; }
        public BillingCharge Type { get; set; }
        public BillingChargeBillMode BillMode { get; set; }
        public decimal Deductible { get; set; }
        public decimal CoIns { get; set; }
        public decimal CoPay { get; set; }
        public decimal PatientResponsabilityAmount { get; set; }

        public string OrderingPhysician
        {
            // Example: "Last" and "First" give "Last, First"; null parts become empty, so both
            // null gives ", ".
            get { return OrderingPhysicianLastName + ", " + OrderingPhysicianFirstName; }
        }

        public float Amount
        {
            get
            {
                // Cancelled charges count as zero; others use PriceFormatted, not Price, times
                // units as a float, e.g. 10.25 × 2 = 20.5.
                if (Status != BillingChargeStatus.Cancelled)
                {
                    return (float)PriceFormatted * NumberOfUnits;
                }

                return 0;
            }
        }

        public string Modifier
        {
            get
            {
                // Joins non-empty modifiers with ", " and always appends a trailing space; "A",
                // null, "B", null gives "A, B ". An empty Modifier1 with Modifier2 set gives a
                // result starting with ", ".
                return (!String.IsNullOrEmpty(Modifier1) ? Modifier1 : string.Empty) + (!String.IsNullOrEmpty(Modifier2) ? ", " + Modifier2 : string.Empty) +
                       (!String.IsNullOrEmpty(Modifier3) ? ", " + Modifier3 : string.Empty) + (!String.IsNullOrEmpty(Modifier4) ? ", " + Modifier4 : string.Empty) + " ";
            }
        }

        public decimal PriceFormatted
        {
            get
            {
                // For X12 the unit price is deductible plus copay plus coinsurance plus patient
                // responsibility, e.g. 10 + 5 + 2 + 3 = 20; any other mode uses Price.
                if (BillMode == BillingChargeBillMode.X12)
                {
                    return Deductible + CoPay + CoIns + PatientResponsabilityAmount;
                }

                return Price;
            }
        }
    }
}
