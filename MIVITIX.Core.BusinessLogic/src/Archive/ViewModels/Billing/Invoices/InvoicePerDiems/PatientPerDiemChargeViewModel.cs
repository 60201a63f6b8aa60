/*
 * Base for one charge line of a patient per diem, with subclasses supplying its type, description
 * and entity creation. The Units, SinglePrice and Price setters set HasChanges only when the value
 * differs, and the parent invoice collects flagged charges through its children to save them.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public abstract class PatientPerDiemChargeViewModel : LISEntity, IDisposable
    {
        protected int _units;
        protected decimal _singlePrice;
        protected decimal _price;
        public abstract string ChargeType { get; }

        public abstract string Description { get; }
        public int PatientPerDiemId { get; set; }
        public PatientPerDiemViewModel PatientPerDiem { get; set; }
        /// <summary>
        /// Both read through the parent and throw after Dispose sets PatientPerDiem to null.
        /// </summary>
        public int ClientId => PatientPerDiem.ClientId;
        public int PatientId => PatientPerDiem.PatientId;

        public decimal Units
        {
            get { return _units; }
            set
            {
                if (_units == value) return;
                HasChanges = true;
                // Truncated toward zero, so setting 2.7 stores 2.
                _units = (int)value;
            }
        }

        public decimal SinglePrice
        {
            get { return _singlePrice; }
            set
            {
                if (_singlePrice == value) return;
                HasChanges = true;
                _singlePrice = value;
            }
        }

        public decimal Price
        {
            get { return _price; }
            set
            {
                if (_price == value) return;
                HasChanges = true;
                _price = value;
            }
        }

        public bool HasChanges { get; set; }

        /// <summary>
        /// For example, 3 units at 12.50 give 37.50, and the update goes through the Price setter,
        /// so it flags a change only when the price differs.
        /// </summary>
        public void UpdatePrice()
        {
            Price = Units * SinglePrice;
        }

        public virtual void Dispose()
        {
            PatientPerDiem = null;
        }

        public abstract PatientPerDiemCharge CreatePatientPerDiem();
    }
}
