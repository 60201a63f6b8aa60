/*
 * Holds an editable per-diem invoice for one client as a list of per-patient child view models. It
 * is built either from a stored InvoicePerDiem or from a client id and a date range read through
 * an IUnitOfWork. The totals and the change flag are rolled up from the children. Edits to a saved
 * invoice are staged in memory: RemovePatients records which stored per-diem ids to drop, and
 * UpdateInvoice later writes the edited charges and then deletes the removed rows, each step
 * committing separately when it has work. CreateInvoice instead builds a new entity, attaches its
 * orders and marks the selected patient bills as billed.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems
{
    [Obsolete("This wont be used anymore.")]
    public class InvoicePerDiemViewModel : IDisposable
    {
        #region Properties

        public int Id { get; set; }

        public int ClientId { get; set; }
        public string ClientName { get; set; }

        public List<PatientPerDiemViewModel> PatientPerDiems { get; set; }

        public decimal GrandTotal { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Sums the child prices and falls back to 0 when the list is null, so it still works after
        /// Dispose.
        /// </summary>
        public decimal Price => PatientPerDiems == null ? 0 : PatientPerDiems.Sum(t => t.Price);

        private bool _hasChanges;

        public bool HasChanges
        {
            // True when the own flag is set or any child reports changes, so setting false clears
            // only the own flag while a changed child keeps the result true.
            get { return _hasChanges || (PatientPerDiems != null && PatientPerDiems.Any(t => t.HasChanges)); }
            set => _hasChanges = value;
        }

        public InvoiceBillingStatus Status { get; set; }

        /// <summary>
        /// Throws once Dispose has set PatientPerDiems to null.
        /// </summary>
        public int PatientCount => PatientPerDiems.ToList().Count;

        /// <summary>
        /// Keyed by patient id, since RemovePatients removes entries by patient id; each value
        /// lists bill ids that UpdateBilledPatientBills marks as billed.
        /// </summary>
        private Dictionary<int, List<int>> _selectedPatientBills = new Dictionary<int, List<int>>();
        /// <summary>
        /// Ids of stored per-diem rows dropped from an already saved invoice; UpdateRemovedPatients
        /// deletes these rows.
        /// </summary>
        private List<int> _removedPatientPerDiemIds = new List<int>();

        #endregion

        /// <summary>
        /// Requires a non-null ClientId and a loaded Client; each child receives this instance as
        /// its parent.
        /// </summary>
        public InvoicePerDiemViewModel(InvoicePerDiem invoice)
        {
            Id = invoice.Id;

            PatientPerDiems = new List<PatientPerDiemViewModel>();

            ClientId = invoice.ClientId.Value;
            ClientName = invoice.Client.Name;

            StartDate = invoice.StartDate;
            EndDate = invoice.EndDate;

            Status = invoice.Status;

            foreach (PatientPerDiem patientPerDiem in invoice.PatientPerDiems)
            {
                PatientPerDiemViewModel viewModel = new PatientPerDiemViewModel(patientPerDiem, this);
                PatientPerDiems.Add(viewModel);
            }
        }

        public InvoicePerDiemViewModel(int clientId, DateTime? startDate, DateTime? endDate, IUnitOfWork context)
        {
            PatientPerDiems = new List<PatientPerDiemViewModel>();
            ClientId = clientId;

            StartDate = startDate;
            EndDate = endDate;

            Status = InvoiceBillingStatus.DailyBillingStatus;

            // Deferred query of active bills for the client inside the range, with Patient loaded
            // and grouped by patient; it runs when the loop below enumerates it.
            var unbilled = context.GetRepository<PatientBill>().GetActives().Where(t => 
                t.ClientId == clientId
                && t.Date >= startDate
                && t.Date <= endDate)
                .Include(t => t.Patient)
                .GroupBy(t => t.PatientId);

            // First throws when no active client has this id.
            Client client = context.GetRepository<Client>().GetActives().First(t => t.Id == clientId);
            ClientName = client.Name;

            foreach (var grouping in unbilled)
            {
                PatientBill first = grouping.FirstOrDefault();

                if (first != null)
                {
                    var patient = first.Patient;

                    // Newest bills come first, so each date yields its latest bill, and any date
                    // with a billed bill is dropped; for example, two bills on one date with one
                    // billed yield nothing for that date.
                    var notBilled = grouping
                        .OrderByDescending(t => t.CreationDate)
                        .GroupBy(t => t.Date)
                        .Where(t => t.All(p => !p.Billed))
                        .Select(t => t.FirstOrDefault())
                        .ToArray();
                }
            }
        }
        
        /// <summary>
        /// Patients not present in PatientPerDiems add nothing; the result flattens all charges of
        /// the matching children.
        /// </summary>
        public List<PatientPerDiemChargeViewModel> GetChargesForPatients(List<int> patientIds)
        {
            return PatientPerDiems
                .Where(t => patientIds.Contains(t.PatientId))
                .SelectMany(t => t.Charges)
                .ToList();
        }

        /// <summary>
        /// The returned entity is neither added to the context nor committed here.
        /// </summary>
        public InvoicePerDiem CreateInvoice(IUnitOfWork context)
        {
            InvoicePerDiem invoice = new InvoicePerDiem();
            invoice.Date = DateTime.Now;
            invoice.Code = CodeCalculatorHelper.CalculateCode<InvoiceBase>(invoice, "INV", context, 5, 1);
            invoice.TransactionType = TransactionType.InvoicePerDiem;
            invoice.Status = InvoiceBillingStatus.DailyBillingStatus;
            invoice.ClientId = ClientId;

            invoice.StartDate = StartDate;
            invoice.EndDate = EndDate;

            invoice.PatientPerDiems = new List<PatientPerDiem>();
            List<int> orderIds = new List<int>();
            foreach (PatientPerDiemViewModel viewModel in PatientPerDiems)
            {
                var patientPerDiem = viewModel.CreatePatientPerDiem();
                
                invoice.PatientPerDiems.Add(patientPerDiem);

                // Order ids from every child are gathered so the orders load in a single query
                // below.
                orderIds.AddRange(viewModel.OrderIds);
            }

            invoice.Orders = context.GetRepository<Order>().GetAll(false).Where(x => orderIds.Contains(x.Id)).ToList();

            // Marks every bill id held in _selectedPatientBills as billed.
            UpdateBilledPatientBills(context);

            return invoice;
        }

        public void UpdateInvoice(IUnitOfWork context)
        {
            // An Id of zero or less means the invoice is not stored yet, so there is nothing to
            // update.
            if (Id <= 0) return;

            // Charges of removed patients are already gone from PatientPerDiems, so this step only
            // writes charges that remain.
            UpdateInvoiceCharges(context);
            UpdateRemovedPatients(context);
        }

        private void UpdateRemovedPatients(IUnitOfWork context)
        {
            if (_removedPatientPerDiemIds.Count > 0)
            {
                var invoice = context.GetRepository<InvoicePerDiem>().GetAll(false).Where(t => t.Id == Id).Include(t => t.Orders).Include(t => t.PatientPerDiems).FirstOrDefault();

                if (invoice != null)
                {
                    // Detaches all orders from the invoice, not only those of the removed
                    // patients; iterating a copy avoids modifying the collection while enumerating
                    // it.
                    foreach (var order in invoice.Orders.ToArray())
                    {
                        invoice.Orders.Remove(order);
                    }
                    
                    // The bills behind the removed per diems are set back to unbilled so they can
                    // be billed again.
                    var patientBillIds = InvoiceperDiemHelper.GetPatientBillIds(invoice, _removedPatientPerDiemIds);

                    if (patientBillIds.Count > 0)
                    {
                        context.Update<PatientBill>(t => patientBillIds.Contains(t.Id), t => new PatientBill { Billed = false });
                    }
                }
                
                // Charges are deleted before their per-diem rows, and all deletions share the
                // single commit below.
                foreach (var patientPerDiemCharge in context.GetRepository<AdditionalFeePerDiemCharge>().GetAll(false).Where(t => _removedPatientPerDiemIds.Contains(t.PatientPerDiemId)).ToArray())
                {
                    context.Delete(patientPerDiemCharge);
                }

                foreach (var patientPerDiem in context.GetRepository<PatientPerDiem>().GetAll(false).Where(t => _removedPatientPerDiemIds.Contains(t.Id)))
                {
                    context.Delete(patientPerDiem);
                }
                context.Commit(true);
            }
        }

        private void UpdateInvoiceCharges(IUnitOfWork context)
        {
            // Materialized once so the count check, the id set and the lookups all see the same
            // charges.
            var changedCharges = GetChangedCharges().ToList();
            
            if (changedCharges.Count > 0)
            {
                HashSet<int> changedChargesIds = new HashSet<int>(changedCharges.Select(t => t.Id));
    
                // Changed ids without a stored row are simply not updated.
                var previousCharges = context.GetRepository<PatientPerDiemCharge>().GetAll(false).Where(t => changedChargesIds.Contains(t.Id)).ToArray();
                for (int i = 0; i < previousCharges.Length; i++)
                {
                    PatientPerDiemCharge perDiemCharge = previousCharges[i];
                    PatientPerDiemChargeViewModel viewModel = changedCharges.First(t => t.Id == perDiemCharge.Id);
                    perDiemCharge.Units = (int)viewModel.Units;
                    perDiemCharge.SinglePrice = viewModel.SinglePrice;
                    perDiemCharge.Price = viewModel.Price;
                }
                context.Commit(true);
            }
        }

        private void UpdateBilledPatientBills(IUnitOfWork context)
        {
            // The HashSet removes duplicate bill ids across patients.
            HashSet<int> billedBillIds = new HashSet<int>(_selectedPatientBills.Values.SelectMany(t => t.AsEnumerable()));
            
            context.Update<PatientBill>(t => billedBillIds.Contains(t.Id), t => new PatientBill { Billed = true });
        }

        /// <summary>
        /// Does nothing for an empty list or an invoice with approval status. Only saved invoices
        /// record per-diem ids for deletion, while unsaved ones just drop the children.
        /// </summary>
        public void RemovePatients(List<int> selectedPatientIds)
        {
            if (selectedPatientIds.Count == 0 || Status == InvoiceBillingStatus.ApprovalBillingStatus)
                return;

            if (Id > 0)
            {
                // Deferred, so AddRange must run before RemoveAll; otherwise the query would find
                // no matching children.
                IEnumerable<int> selectedPatientPerDiemIdsToBeDeleted =
                    PatientPerDiems.Where(t => selectedPatientIds.Contains(t.PatientId)).Select(t => t.Id);
                
                _removedPatientPerDiemIds.AddRange(selectedPatientPerDiemIdsToBeDeleted);
            }
                
            selectedPatientIds.ForEach(i => _selectedPatientBills.Remove(i));
            PatientPerDiems.RemoveAll(t => selectedPatientIds.Contains(t.PatientId));
            _hasChanges = true;
        }

        /// <summary>
        /// Lazily flattens the changed charges of every child, so each enumeration queries the
        /// children again.
        /// </summary>
        public IEnumerable<PatientPerDiemChargeViewModel> GetChangedCharges()
        {
            return PatientPerDiems.SelectMany<PatientPerDiemViewModel, PatientPerDiemChargeViewModel>(t => t.GetChangedCharges());
        }

        /// <summary>
        /// Copies the current name and birth date onto the matching children; inactive patients and
        /// patients without a child are skipped.
        /// </summary>
        public void RefreshPatients(List<int> selectedPatientIds, IUnitOfWork context)
        {
            if (selectedPatientIds.Count == 0)
                return;

            var existingPatients = context.GetRepository<Patient>().GetActives().Where(t => selectedPatientIds.Contains(t.Id))
                .Select(t => new
                {
                    t.Id,
                    t.FirstName,
                    t.LastName,
                    t.BirthDate
                }).ToArray();

            foreach (var patient in existingPatients)
            {
                PatientPerDiemViewModel viewModel = PatientPerDiems.FirstOrDefault(t => t.PatientId == patient.Id);

                if (viewModel != null)
                {
                    viewModel.PatientFirstName = patient.FirstName;
                    viewModel.PatientLastName = patient.LastName;
                    viewModel.PatientDOB = patient.BirthDate;
                }
            }
        }

        /// <summary>
        /// Disposes every child and nulls the collections; afterwards PatientCount and the other
        /// list-based members throw, while Price and HasChanges still return.
        /// </summary>
        public void Dispose()
        {
            if (_selectedPatientBills != null)
            {
                foreach (List<int> t in _selectedPatientBills.Values)
                {
                    t.Clear();
                }

                _selectedPatientBills.Clear();
                _selectedPatientBills = null;
            }

            if (PatientPerDiems != null)
            {
                foreach (PatientPerDiemViewModel t in PatientPerDiems)
                {
                    t.Dispose();
                }

                PatientPerDiems.Clear();
                PatientPerDiems = null;
            }

            if (_removedPatientPerDiemIds != null)
            {
                _removedPatientPerDiemIds.Clear();
                _removedPatientPerDiemIds = null;
            }
        }
    }
}
