/*
 * Wraps one patient's per-diem billing record on an invoice. It copies the patient's identity and
 * builds a charge view model for each stored charge, choosing the subclass by PerDiemType. Price
 * and HasChanges aggregate over those charges. CreatePatientPerDiem turns them back into entities,
 * and Dispose releases them. Invoice is set only by the two-argument constructor, and ClientId
 * reads through it.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public class PatientPerDiemViewModel :LISEntity, IDisposable
    {
        public int InvoiceId { get; set; }
        public InvoicePerDiemViewModel Invoice { get; set; }
        public int PatientId { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public DateTime? PatientDOB { get; set; }
        /// <summary>
        /// Returns an empty string when no birth date is stored, otherwise the current culture's
        /// short date.
        /// </summary>
        public string PatientBirthDate
        {
            get
            {
                if (!PatientDOB.HasValue)
                {
                    return "";
                }
                return PatientDOB.Value.ToShortDateString();
            }
        }
        /// <summary>
        /// Sums the charge prices, so charges of 10.50 and 4.25 give 14.75. It returns 0 once
        /// Charges is null, as after Dispose.
        /// </summary>
        public decimal Price
        {
            get
            {
                if (Charges == null)
                {
                    return 0;
                }
                return Charges.Sum(t => t.Price);
            }
        }
        
        public List<PatientPerDiemChargeViewModel> Charges { get; set; }

        /// <summary>
        /// Needs Invoice to be set; the one-argument constructor leaves it null and Dispose clears
        /// it.
        /// </summary>
        public int ClientId => Invoice.ClientId;
        private List<int> _orderIds = new List<int>();
        /// <summary>
        /// False when Charges is null, otherwise true as soon as any one charge reports a change.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (Charges != null)
                {
                    return Charges.Any(t => t.HasChanges);
                }
                else
                {
                    return false;
                }
            }
        }

        public List<int> OrderIds => _orderIds;

        public PatientPerDiemViewModel(PatientPerDiem patientPerDiem)
        {
            this.Id = patientPerDiem.Id;
            this.InvoiceId = patientPerDiem.InvoiceId;
            this.PatientId = patientPerDiem.PatientId;
            // Patient must be loaded on the entity, since its fields are read directly.
            this.PatientFirstName = patientPerDiem.Patient.FirstName;
            this.PatientLastName = patientPerDiem.Patient.LastName;
            this.PatientDOB = patientPerDiem.Patient.BirthDate;
            
            this.Charges = new List<PatientPerDiemChargeViewModel>();
            // A charge is kept only when its runtime class matches its PerDiemType; any other
            // charge is skipped without error.
            foreach (var item in patientPerDiem.Charges)
            {
                if (item.PerDiemType == InvoicePerDiemType.Regular)
                {
                    if (item is PerDiemCharge charge)
                    {
                        // Passing this links each charge back to its parent row.
                        var chargeVM = new PerDiemChargeViewModel(charge, this);
                        this.Charges.Add(chargeVM);
                    }
                }
                else if (item.PerDiemType == InvoicePerDiemType.AdditionalFee)
                {
                    if (item is AdditionalFeePerDiemCharge charge)
                    {
                        var chargeVM = new AdditionalFeePerDiemChargeViewModel(charge, this);
                        this.Charges.Add(chargeVM);
                    }
                }
            }
        }

        /// <summary>
        /// Chains to the first constructor, so the charges are built while Invoice is still null
        /// and it is assigned afterwards.
        /// </summary>
        public PatientPerDiemViewModel(PatientPerDiem patientPerDiem, InvoicePerDiemViewModel invoicePerDiemViewModel) : this(patientPerDiem)
        {
            this.Invoice = invoicePerDiemViewModel;
        }

        /// <summary>
        /// Only PatientId and the converted charges are copied; Id and InvoiceId are left unset. It
        /// cannot be called after Dispose, because Charges is then null.
        /// </summary>
        public PatientPerDiem CreatePatientPerDiem()
        {
            return new PatientPerDiem()
            {
                PatientId = this.PatientId,

                Charges = new List<PatientPerDiemCharge>(this.Charges.Select(t => t.CreatePatientPerDiem())),

            };
        }

        /// <summary>
        /// After this, Price reads 0 and HasChanges reads false, because Charges is null.
        /// </summary>
        public void Dispose()
        {
            if (Charges != null)
            {
                foreach (var item in Charges)
                {
                    item.Dispose();
                }
                Charges.Clear();
                Charges = null;
            }

            this.Invoice = null;
        }

        /// <summary>
        /// The filter is deferred, so it reflects changes present when it is enumerated, and it
        /// throws if Charges is null.
        /// </summary>
        public IEnumerable<PatientPerDiemChargeViewModel> GetChangedCharges()
        {
            return Charges.Where(t => t.HasChanges);
        }
    }
}
