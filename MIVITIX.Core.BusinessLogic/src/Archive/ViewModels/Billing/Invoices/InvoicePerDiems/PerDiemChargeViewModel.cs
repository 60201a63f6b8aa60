/*
 * Represents a regular per-diem charge: units, unit price, total and the list of dates it covers.
 * It can be built from a stored entity, from a stored entity plus its parent, or from fresh values
 * for a new charge. CreatePatientPerDiem converts it back to an entity, and Dispose drops the
 * dates before the base class cleans up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public class PerDiemChargeViewModel : PatientPerDiemChargeViewModel
    {
        public List<PerDiemChargeDateViewModel> Dates { get; set; }

        public PerDiemChargeViewModel(PerDiemCharge patientCharge)
        {
            this.Id = patientCharge.Id;
            this.PatientPerDiemId = patientCharge.PatientPerDiemId;

            // The stored Price is taken as saved and is not recomputed from units times single
            // price.
            this._units = patientCharge.Units;
            this._singlePrice = patientCharge.SinglePrice;
            this._price = patientCharge.Price;

            this.Dates = new List<PerDiemChargeDateViewModel>();
            foreach (var item in patientCharge.Dates)
            {
                PerDiemChargeDateViewModel perDiemChargeDateViewModel = new PerDiemChargeDateViewModel(item, this);
                this.Dates.Add(perDiemChargeDateViewModel);
            }
        }

        public PerDiemChargeViewModel(PerDiemCharge patientCharge, PatientPerDiemViewModel patientPerDiemViewModel) : this(patientCharge)
        {
            PatientPerDiem = patientPerDiemViewModel;
        }

        /// <summary>
        /// Id and PatientPerDiemId are left unset for a charge that is not yet stored.
        /// </summary>
        public PerDiemChargeViewModel(int units, decimal singlePrice, List<DateTime> dates, PatientPerDiemViewModel patientPerDiemViewModel)
        {
            this._units = units;
            this._singlePrice = singlePrice;
            // The total starts as units times unit price, for example 3 units at 25.00 gives
            // 75.00.
            this._price = this.Units * this.SinglePrice;

            this.PatientPerDiem = patientPerDiemViewModel;

            this.Dates = new List<PerDiemChargeDateViewModel>();
            foreach (var item in dates)
            {
                PerDiemChargeDateViewModel perDiemChargeDateViewModel = new PerDiemChargeDateViewModel(item, this);
                this.Dates.Add(perDiemChargeDateViewModel);
            }
        }

        public override string ChargeType => "PER DIEM";
        public override string Description => "PER DIEM";

        public override PatientPerDiemCharge CreatePatientPerDiem()
        {
            var patientCharge = new PerDiemCharge();
            // Marking the charge Regular lets PatientPerDiemViewModel map it back to this class
            // when it is reloaded.
            patientCharge.PerDiemType = Shared.Enums.InvoicePerDiemType.Regular;
            patientCharge.Units = (int)this.Units;
            patientCharge.Price = this.Price;
            patientCharge.SinglePrice = this.SinglePrice;
            // Each date becomes a new entity, so stored date Ids are not kept.
            patientCharge.Dates = new List<PerDiemChargeDate>(this.Dates.Select(t => t.CreatePerDiemChargeDate()));

            return patientCharge;
        }

        /// <summary>
        /// The date view models are cleared, not disposed one by one, before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            if (Dates != null)
            {
                Dates.Clear();
                Dates = null;
            }

            base.Dispose();
        }
    }
}
