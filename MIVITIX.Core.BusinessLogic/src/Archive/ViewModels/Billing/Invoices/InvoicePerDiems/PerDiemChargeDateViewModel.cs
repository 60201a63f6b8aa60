/*
 * Holds one service date of a per-diem charge, optionally linked back to the charge view model
 * that owns it. It is built either from a stored date entity, keeping its Id, or from a bare date
 * for a new charge. Converting back copies the date only.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public class PerDiemChargeDateViewModel
    {
        public PerDiemChargeViewModel PerDiemChargeViewModel { get; set; }
        public int Id { get; set; }
        public DateTime Date { get; set; }

        public PerDiemChargeDateViewModel(PerDiemChargeDate perDiemChargeDate)
        {
            this.Id = perDiemChargeDate.Id;
            this.Date = perDiemChargeDate.Date;
        }

        public PerDiemChargeDateViewModel(PerDiemChargeDate perDiemChargeDate, PerDiemChargeViewModel perDiemChargeViewModel) : this(perDiemChargeDate)
        {
            this.PerDiemChargeViewModel = perDiemChargeViewModel;
        }

        /// <summary>
        /// No entity exists here, so Id stays 0.
        /// </summary>
        public PerDiemChargeDateViewModel(DateTime date, PerDiemChargeViewModel perDiemChargeViewModel)
        {
            this.Date = date;
            this.PerDiemChargeViewModel = perDiemChargeViewModel;
        }

        /// <summary>
        /// Neither Id nor the parent link is carried into the new entity.
        /// </summary>
        public PerDiemChargeDate CreatePerDiemChargeDate()
        {
            return new PerDiemChargeDate()
            {
                Date = this.Date              
            };
        }
    }
}
