/*
 * Represents an additional fee charged inside a patient's per-diem invoice and maps it to and from
 * the AdditionalFeePerDiemCharge entity. The stored-charge constructors copy the saved units and
 * prices into the base backing fields. The fee-and-units constructor prices a new charge through
 * AditionalFeePriceManager for today's date.
 */
using System;
using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public class AdditionalFeePerDiemChargeViewModel : PatientPerDiemChargeViewModel
    {
        public string AdditionalFeeName { get; set; }
        public int AdditionalFeeId { get; set; }

        /// <summary>
        /// Reads patientCharge.AdditionalFee.Name, so the fee navigation must be loaded on the
        /// charge.
        /// </summary>
        public AdditionalFeePerDiemChargeViewModel(AdditionalFeePerDiemCharge patientCharge)
        {
            Id = patientCharge.Id;
            PatientPerDiemId = patientCharge.PatientPerDiemId;
            _units = patientCharge.Units;
            _singlePrice = patientCharge.SinglePrice;
            _price = patientCharge.Price;
            AdditionalFeeName = patientCharge.AdditionalFee.Name;
            AdditionalFeeId = patientCharge.AdditionalFeeId;
        }

        public AdditionalFeePerDiemChargeViewModel(AdditionalFeePerDiemCharge patientCharge, PatientPerDiemViewModel patientPerDiemViewModel) : this(patientCharge)
        {
            PatientPerDiem = patientPerDiemViewModel;
        }

        /// <summary>
        /// Builds a new charge that has no Id yet; PatientPerDiem is assigned before pricing,
        /// alongside the base ClientId and PatientId the price lookup reads.
        /// </summary>
        public AdditionalFeePerDiemChargeViewModel(AditionalFee additionalFee, int units, PatientPerDiemViewModel patientPerDiemViewModel)
        {
            AdditionalFeeId = additionalFee.Id;
            AdditionalFeeName = additionalFee.Name;
            PatientPerDiem = patientPerDiemViewModel;

            _units = units;

            AditionalFeePriceManager afPM = new AditionalFeePriceManager(additionalFee);
            _singlePrice = afPM.GetVirtualPrice(BillingType.INVOICED, ClientId, null, null, PatientId, DateTime.Today);
            // The total is units times the looked-up unit price, for example 3 units at 12.50 give
            // 37.50.
            _price = _units * _singlePrice;
        }

        public override string ChargeType
        {
            get { return "ADDITIONAL FEE"; }
        }

        public override string Description
        {
            get { return AdditionalFeeName; }
        }

        /// <summary>
        /// Builds a new entity for saving. Id and PatientPerDiemId are not copied, and the cast
        /// drops any fractional part of Units.
        /// </summary>
        public override Domain.Data.Entities.Archive.PatientPerDiemCharge CreatePatientPerDiem()
        {
            AdditionalFeePerDiemCharge adriFPD = new AdditionalFeePerDiemCharge()
            {
                AdditionalFeeId = AdditionalFeeId,
                PerDiemType = InvoicePerDiemType.ADDITIONAL_FEE,
                Price = Price,
                SinglePrice = SinglePrice,
                Units = (int)Units
            };
            return adriFPD;
        }
    }
}
