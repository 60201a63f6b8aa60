/*
 * Keeps an order's insurance invoice charges in step with the charges a finder reports, and
 * assigns diagnoses to patients. Each refresh method collects the ids of the order's current
 * invoice data and runs every found charge through ProcessCharge, which inserts, updates, reprices
 * against a rebill payment or swaps in a free charge. It strikes the id of each row it kept, and
 * SynchronizeCharges deletes the ids still left. All work goes through the one IUnitOfWork given
 * to the constructor, which the charge finder also uses. The refresh paths never commit, while the
 * diagnosis paths commit themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Extensions;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice.Enum;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice.Impl;
using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Extensions.AuxiliarEntities;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice
{
    [Obsolete("This wont be used anymore.")]

    public class InsuranceInvoiceBussinesObject
    {
        private readonly IUnitOfWork _context;
        /// <summary>
        /// Yields the charges an order should carry; the constructor builds it over the same unit
        /// of work, which is also passed on every call.
        /// </summary>
        private readonly IInsuranceInvoiceChargeFinder _invoiceChargeFinder;

        public InsuranceInvoiceBussinesObject(IUnitOfWork context)
        {
            _context = context;            
            _invoiceChargeFinder = new DefaultInsuranceInvoiceChargeFinderImpl { Context = _context };
        }

        #region Public

        public void RefreshInvoiceChargesWithPatientResponsibility(Order order, BillableType type, bool overridePrices = false)
        {
            if (order is null)
            {
                throw new ArgumentNullException(nameof(order));
            }
            
            // Ids of the order's current invoice data, taken through MakeProjection for the type;
            // an order with no invoice data gives an empty list. Each found charge that matches
            // one of these rows strikes its id, so whatever remains matched no found charge and is
            // deleted.
            var exist = order.InvoiceDatas?.ToList().MakeProjection(type, m => m.Id)?.ToList() ?? Enumerable.Empty<int>().ToList();
            var insetedChargesId = new List<int>(exist);
            var foundCharges = _invoiceChargeFinder.GetChargesWithPatientResponsibility(order, type, _context);
            foreach (var charge in foundCharges)
            {
                var action = ProcessCharge(order, charge, overridePrices, out var invoiceChargeId);
                // None covers a matched row left as it was, and Updated always carries an id above
                // zero here. Inserted rows had no id to strike, and a Deleted result leaves its id
                // in the list.
                if (action == ProcessChargeActionResult.None || (action == ProcessChargeActionResult.Updated && invoiceChargeId > 0))
                {
                    insetedChargesId.Remove(invoiceChargeId);
                }
            }

            if (insetedChargesId.Any())
            {
                SynchronizeCharges(insetedChargesId);
            }

        }

        /// <summary>
        /// Same flow as the patient-responsibility refresh, but it uses the finder's charges
        /// without patient responsibility. It counts only existing rows that pass the status
        /// filter, so rows outside the filter are never deleted.
        /// </summary>
        public void RefreshInvoiceChargesWithoutPatientResponsibility(Order order, BillableType type, BillChargeStatus status = BillChargeStatus.Pending | BillChargeStatus.Processed, bool overridePrices = false)
        {
            if (order is null)
            {
                throw new ArgumentNullException(nameof(order));
            }          
            
            // HasFlag is true when every bit of a row's status is set in status. With the default
            // Pending | Processed, Pending and Processed rows are kept, and a row whose status is
            // the enum's zero value also passes.
            var exist = order.InvoiceDatas?.Where(m => status.HasFlag(m.Status)).ToList().MakeProjection(type, m => m.Id)?.ToList() ?? Enumerable.Empty<int>().ToList();
            var insetedChargesId = new List<int>(exist);
            var foundCharges = _invoiceChargeFinder.GetChargesWithoutPatientResponsibility(order, type, _context);
            foreach (var charge in foundCharges)
            {
                var action = ProcessCharge(order, charge, overridePrices, out var invoiceChargeId);
                if (action == ProcessChargeActionResult.None || (action == ProcessChargeActionResult.Updated && invoiceChargeId > 0))
                {
                    insetedChargesId.Remove(invoiceChargeId);
                }
            }

            if (insetedChargesId.Any())
            {
                SynchronizeCharges(insetedChargesId);
            }

        }

        public void RefreshInvoiceChargesWithoutPatientResponsibility(Requisition requisition, BillableType type, BillChargeStatus status = BillChargeStatus.Pending | BillChargeStatus.Processed, bool overridePrices = false)
        {
        }

        /// <summary>
        /// Reprices the order's billed entities that belong to the given invoice, leaving Ward
        /// entities out. An entity with a CPT code is priced through CptCodePriceManager. Any other
        /// entity is matched to the invoice's billed entity with the same billable type and item
        /// id, and that item is priced through PriceManager. Both paths set SinglePrice and
        /// IsNativePrice and then call UpdatePrice.
        /// </summary>
        public void RefreshOrderChargesFromInvoiceWithoutPatientResponsibility(Order order, InvoiceOrder invoice)
        {
            if (order is null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            if (invoice is null)
            {
                throw new ArgumentNullException(nameof(invoice));
            }

            // Read once and used for every entity in the loop.
            var filters = order.GetBillingFilters();
            foreach (var m in order.BilledEntities.Where(m => m.InvoiceId == invoice.Id && m.BillableEntity.BillableType != BillableType.Ward))
            {
                var billableEntity = m.BillableEntity;
                if (m.CptCode is { } cptCode)
                {
                    m.SinglePrice = CptCodePriceManager.GetVirtualPrice(cptCode, filters, billableEntity.ItemId(), billableEntity.BillableType, out var isNativePrice);
                    m.IsNativePrice = isNativePrice;
                    m.UpdatePrice();
                }
                else
                {
                    var item = invoice
                               .BilledEntities.Select(m => m.BillableEntity)
                               .FirstOrDefault(m => m.BillableType == billableEntity.BillableType && m.ItemId() == billableEntity.ItemId())
                               .Item();                   
                    m.SinglePrice = PriceManager.GetVirtualPrice(item, filters, out var isNativePrice);
                    m.IsNativePrice = isNativePrice;
                    m.UpdatePrice();
                }
            }
        }

        /// <summary>
        /// Assign diagnoses for a set of patients.
        /// </summary>
        /// <param name="patientsId">The patients identifier collection.</param>
        /// <param name="diagnosesId">The diagnoses identifier collection.</param>
        public void AssignPatientsDiagnoses(ICollection<int> patientsId, ICollection<int> diagnosesId)
        {
            // With one patient the diagnosis list is replaced, so diagnoses not given are removed.
            // With several patients, or none, the given diagnoses are only added and nothing is
            // removed.
            if (patientsId.Count == 1)
            {
                AssignSinglePatientDiagnoses(patientsId.First(), diagnosesId);
                return;
            }

            AssignMultiplePatientsDiagnoses(patientsId, diagnosesId);
        }

        #endregion

        #region Private

        /// <summary>
        /// Makes the patient's diagnoses match diagnosesId. A listed diagnosis already present is
        /// kept, and a missing one is added if it is active and fits the patient's gender. Every
        /// present diagnosis that is not listed is removed. An inactive or absent patient returns
        /// without committing; otherwise a single Commit saves all changes.
        /// </summary>
        private void AssignSinglePatientDiagnoses(int patientId, IEnumerable<int> diagnosesId)
        {
            // Patient.Gender is compared as text against these two phrases.
            var malePhrase = EnumHelper.ValueToString(Gender.Male, true);
            var femalePhrase = EnumHelper.ValueToString(Gender.Female, true);
            var patient = _context.GetRepository<Patient>().GetAll().FirstOrDefault(m => m.Active && m.Id == patientId);
            if (patient is null)
            {
                return;
            }

            patient.Diagnoses ??= new List<Diagnosis>();
            // Starts as every current id, and ids found in diagnosesId are struck, so the
            // remainder is what must go. Example: current {1,2,3} and given {2,4} leave {1,3} to
            // remove and try to add 4.
            var diagnosesToRemove = patient.Diagnoses.Select(m => m.Id).ToList();
            foreach (var diagnosisId in diagnosesId)
            {
                if (patient.Diagnoses.Any(m => m.Id == diagnosisId))
                {
                    diagnosesToRemove.Remove(diagnosisId);
                    continue;
                }

                // Checks entities already tracked by the context before querying by id.
                var diagnosis = _context.GetRepository<Diagnosis>().Local.FirstOrDefault(m => m.Id == diagnosisId);
                diagnosis ??= _context.GetRepository<Diagnosis>().GetById(diagnosisId);
                if (diagnosis is null || !diagnosis.Active)
                {
                    continue;
                }

                // Might not be possible to have pregnant men, but let's verify the right gender anyway.
                if (diagnosis.ApplyOnlyToGender is Gender.Both || (patient.Gender != malePhrase || diagnosis.ApplyOnlyToGender != Gender.Female) && (patient.Gender != femalePhrase || diagnosis.ApplyOnlyToGender != Gender.Male))
                {
                    // Reached when the diagnosis applies to both genders or its restriction does
                    // not exclude the patient. A male patient skips a female-only diagnosis and a
                    // female patient skips a male-only one, while a patient whose gender text
                    // matches neither phrase gets any active diagnosis.
                    patient.Diagnoses.Add(diagnosis);
                }
            }

            // Remove those items that were not define in the body.
            foreach (var diagnosisId in diagnosesToRemove)
            {
                // Ids that resolve to no diagnosis are skipped rather than failing.
                var diagnosis = _context.GetRepository<Diagnosis>().Local.FirstOrDefault(m => m.Id == diagnosisId);
                diagnosis ??= _context.GetRepository<Diagnosis>().GetById(diagnosisId);
                if (diagnosis is null)
                {
                    continue;
                }

                patient.Diagnoses.Remove(diagnosis);
            }

            _context.Commit();
        }

        /// <summary>
        /// Adds the given diagnoses to each active patient under the same active and gender rules
        /// as the single-patient path, and never removes any. Commit runs after each patient, so
        /// each patient's changes are committed before the next is loaded.
        /// </summary>
        private void AssignMultiplePatientsDiagnoses(IEnumerable<int> patientsId, ICollection<int> diagnosesId)
        {
            var malePhrase = EnumHelper.ValueToString(Gender.Male, true);
            var femalePhrase = EnumHelper.ValueToString(Gender.Female, true);
            foreach (var patientId in patientsId)
            {
                var patient = _context.GetRepository<Patient>().GetAll().FirstOrDefault(m => m.Active && m.Id == patientId);
                if (patient is null)
                {
                    continue;
                }

                patient.Diagnoses ??= new List<Diagnosis>();
                foreach (var diagnosisId in diagnosesId)
                {
                    if (patient.Diagnoses.Any(m => m.Id == diagnosisId))
                    {
                        continue;
                    }

                    var diagnosis = _context.GetRepository<Diagnosis>().Local.FirstOrDefault(m => m.Id == diagnosisId);
                    diagnosis ??= _context.GetRepository<Diagnosis>().GetById(diagnosisId);
                    if (diagnosis is null || !diagnosis.Active)
                    {
                        continue;
                    }

                    // Might not be possible to have pregnant men, but let's verify the right gender anyway.
                    if (diagnosis.ApplyOnlyToGender is Gender.Both || (patient.Gender != malePhrase || diagnosis.ApplyOnlyToGender != Gender.Female) && (patient.Gender != femalePhrase || diagnosis.ApplyOnlyToGender != Gender.Male))
                    {
                        patient.Diagnoses.Add(diagnosis);
                    }
                }

                _context.Commit();
            }
        }

        #endregion

        #region Cleanner Methods

        private ProcessChargeActionResult ProcessCharge(Order order, InsuranceInvoiceCharge charge, bool updatePrice, out int invoiceChargeId)
        {
            // Matches the found charge to the order's invoice data by type, reference, CPT code
            // and foreign ids. With no match, or no invoice data at all, a new row is built from
            // the charge.
            var invoiceCharge = order.InvoiceDatas?.GetCharge(charge.Type, charge.ReferenceId, charge.CptCodeId, charge.ForeignId) ?? charge.GetInvoiceCharge();
            // Captured before any insert, so a new row reports an id of zero or less and the
            // caller strikes nothing for it.
            invoiceChargeId = invoiceCharge.Id;
            // A row not yet tied to an order takes this order and the found charge's status; an
            // existing row keeps its own status.
            if (invoiceCharge.OrderId <= 0)
            {
                invoiceCharge.OrderId = order.Id;
                invoiceCharge.Status = charge.Status;
            }

            // A rebill entry for the same charge switches the flow below from a plain insert or
            // update to the rebilling adjustments.
            var rebillCharge = order.RebillData.GetRebillCharge(charge.Type, charge.CptCodeId, charge.ReferenceId, charge.ForeignId);
            if (updatePrice)
            {
                invoiceCharge.SinglePrice = charge.ChargePrice;
                invoiceCharge.UnitCount = charge.UnitCount;
                invoiceCharge.IsNativePrice = charge.IsNativePrice;
                invoiceCharge.UpdatePrice();
                // RealPrice keeps the full computed price, since Price may be reduced by the
                // rebill payment further down.
                invoiceCharge.RealPrice = invoiceCharge.Price;
            }

            // Without rebilling.
            if (rebillCharge is null)
            {
                var action = ProcessChargeActionResult.None;
                // Without rebilling, a new row is inserted. An existing row is written back only
                // when prices were refreshed; otherwise the result is None and nothing changes.
                if (invoiceCharge.Id <= 0)
                {
                    _context.Insert(invoiceCharge);
                    action = ProcessChargeActionResult.Inserted;
                }
                else if (updatePrice)
                {
                    _context.Update(invoiceCharge);
                    action = ProcessChargeActionResult.Updated;
                }

                return action;
            }

            // With rebilling.
            if (invoiceCharge.IsRebilling)
            {
                // A row already marked as rebilling is left untouched.
                return ProcessChargeActionResult.None;
            }

            // At this point all the items are already been affected by a rebilling.
            // This is a big mess to do the clean up.

            invoiceCharge.IsRebilling = true;
            // Without patient responsibility, a payment larger than the price is covered by a free
            // charge instead. Example: Price 50 and Paid 80 insert a free charge; an existing row
            // is then deleted, while a new row is simply never inserted.
            if (!order.HasPatientResponsibility() && invoiceCharge.Price < rebillCharge.Paid)
            {
                var freeCharge = charge.GetInvoiceFreeCharge();
                freeCharge.OrderId = order.Id;
                _context.Insert(freeCharge);
                // Remove only those charges that was previously created or where
                // already processed.
                if (invoiceChargeId <= 0)
                {
                    return ProcessChargeActionResult.None;
                }

                _context.Delete(invoiceCharge);
                return ProcessChargeActionResult.Deleted;
            }

            // Example without patient responsibility: Price 100 and Paid 30 leave Price 70 and
            // RebilledPaid 30. With patient responsibility the price stays and only RebilledPaid
            // is set. When both values are zero, neither is touched.
            if (invoiceCharge.Price > 0 || rebillCharge.Paid > 0)
            {
                if (!order.HasPatientResponsibility() && invoiceCharge.Price > rebillCharge.Paid)
                {
                    invoiceCharge.Price -= rebillCharge.Paid;
                }

                invoiceCharge.RebilledPaid = rebillCharge.Paid;
            }

            // This mean that the lab hasn't been processed yet.
            if (invoiceCharge.Id <= 0)
            {
                _context.Insert(invoiceCharge);
                return ProcessChargeActionResult.Inserted;
            }

            _context.Update(invoiceCharge);
            return ProcessChargeActionResult.Updated;
        }

        /// <summary>
        /// Synchronizes the charges.
        /// </summary>
        /// <param name="chargesId">The charges collection.</param>
        /// <remarks>
        /// Those items wich are contained in this collection was not found in the source data in the lab,
        /// so they need to be mark to be deleted because perhaps they don't have relation to the order anymore. 
        /// This could happened because of two facts:
        /// <list type="number">
        ///     <item>A RIS Item or Departament that has free of charge had changed to a different cost.</item>
        ///     <item>A CPTCode had beed moved from one section to another.</item>
        /// </list>
        /// </remarks>
        private void SynchronizeCharges(IEnumerable<int> chargesId)
        {
            // Deletes each invoice data row by id, checking tracked entities first, and skips ids
            // that no longer resolve. Nothing is committed here.
            foreach (var chargeId in chargesId)
            {
                var charge = _context.GetRepository<InvoiceData>().Local.FirstOrDefault(m => m.Id == chargeId);
                charge ??= _context.GetRepository<InvoiceData>().GetById(chargeId);
                if (charge is null)
                {
                    continue;
                }

                _context.Delete(charge);
            }
        }
        
        #endregion
    }
}
