/*
 * Extension methods that keep each patient's BillingInformation records in a numbered BillingOrder
 * sequence. A status change by payer or bill type first gives the matching records placeholder
 * orders and their new Active value, then commits. It then renumbers every affected patient from
 * 1, with active records first. Other methods read the lowest or highest order, swap a record with
 * its neighbour, read required billing info, and renumber a loaded patient in memory.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class BillingInformationHelper
    {
        public static bool UpdateSatusBillingByPayer(this IRepository<BillingInformation> repository, int payerID, bool status, IUnitOfWork context)
        {
           return UpdateSatusBilling(repository, bi => bi.PayerId == payerID, status,context);
        }
        public static bool UpdateSatusBillingByBillType(this IRepository<BillingInformation> repository, int billtypeID, bool status, IUnitOfWork context)
        {
            return UpdateSatusBilling(repository, bi => bi.BillTypeId == billtypeID, status, context);
        }
        private static bool UpdateSatusBilling(IRepository<BillingInformation> repository,System.Linq.Expressions.Expression<Func<BillingInformation,bool>> filter, bool status, IUnitOfWork context)
        {
            int _lastPatient = 0;
            int _lastBillingOrder = 0;
            var patientsUpdated = new List<int>();
            // Sorting by patient, then by current order, makes each patient's records arrive
            // together and keep their relative order.
            foreach (var item in context.GetRepository<BillingInformation>().GetActives().Where(filter).OrderBy(bi => bi.PatientId).ThenBy(bi => bi.BillingOrder))
            {
    
                if (item.PatientId != _lastPatient)
                {
                    patientsUpdated.Add(item.PatientId);
                    // The counter jumps to 99 at each new patient and rises twice for each further
                    // record, so three records of one patient get 99, 101 and 103. These are
                    // placeholders that ArrangeBillInfoByList replaces.
                    _lastBillingOrder = 99;
                }
                else
                    _lastBillingOrder++;

                item.BillingOrder = _lastBillingOrder;
                item.Active = status;
                _lastPatient = item.PatientId;
                _lastBillingOrder++;

            }

            // The commit comes before renumbering, so the new Active values are stored when
            // ArrangeBillInfoByList reads the records back.
            context.Commit(true);
            var result = true;
            // _lastPatient stays 0 when nothing matched the filter, so the method then returns
            // true without renumbering.
            if (_lastPatient > 0)
                result = ArrangeBillInfoByList(context, patientsUpdated);
            return result;
        }
        public static bool ArrangeBillInfoByPatientID(this IRepository<BillingInformation> repository, int patientID, IUnitOfWork context)
        {
            try
            {
                return ArrangeBillInfoByList(context, new List<int>() { patientID});
            }
            catch (Exception)
            {
                return false;
            }
          
        }
        private static bool ArrangeBillInfoByList(IUnitOfWork context, IEnumerable<int> patients)
        {
            try
            {
                int _lastPatient = 0;
                int _lastBillingOrder = 1;
                // Active descending puts active records ahead of inactive ones. ToList loads the
                // set before the loop rewrites BillingOrder, the field being sorted on. Active
                // orders 2 and 5 plus an inactive 101 become 1, 2 and 3.
                foreach (var item in context.GetRepository<BillingInformation>().GetActives()
                    .Where(bill => patients.Contains(bill.PatientId))
                    .OrderBy(bill => bill.PatientId)
                    .ThenByDescending(bill => bill.Active)
                    .ThenBy(bill => bill.BillingOrder)
                    .ToList()
                    )
                {
                    _lastBillingOrder = item.PatientId == _lastPatient ? _lastBillingOrder + 1 : 1;
                    item.BillingOrder = _lastBillingOrder;
                    _lastPatient = item.PatientId;
                }
                context.Commit(true);
                return true;
            }
            catch (Exception)
            {

                return false;
            }
        }
        public static int GetMaxBillingOrder(this IRepository<BillingInformation> repo, int patientId, bool status)
        {

            // The cast to int? makes Max return null instead of throwing when nothing matches, and
            // that case returns 0; GetFirstBillingOrder does the same with Min.
            var max = repo.GetActives().Where(b => b.PatientId == patientId && b.Active == status).Max(b => (int?)b.BillingOrder);
            if (!max.HasValue)
                return 0;
            return max.Value;
        }

        public static int GetFirstBillingOrder(this IRepository<BillingInformation> repo, int patientId, bool status = false)
        {
            var min = repo.GetActives().Where(b => b.PatientId == patientId && b.Active == status).Min(b => (int?)b.BillingOrder);
            if (!min.HasValue)
                return 0;
            return min.Value;
        }

        public static bool UpdateBillingOrder(this IRepository<BillingInformation> repo, int patientId, int currentOrder, bool isup, IUnitOfWork context)
        {
            var result = false;
            try
            {

                // Single throws when zero or several records hold this order. The catch then
                // leaves result false, and nothing is committed.
                var current = repo.GetActives().Single(b => b.PatientId == patientId && b.BillingOrder == currentOrder);
                // With isup the record swaps with the next one: from 2, it becomes 3 and the
                // record at 3 becomes 2.
                var neworder = isup ? currentOrder + 1 : currentOrder - 1;
                current.BillingOrder = neworder;
                context.Update(current);
                var other = repo.GetActives().Single(b => b.PatientId == patientId && b.BillingOrder == neworder);
                other.BillingOrder = currentOrder;
                context.Update(other);

                context.Commit(true);
                result = true;
            }
            catch (Exception)
            {

            }


            return result;
        }

        public static BillingRequiredInfo GetBilltypeRequiredInfo(this IRepository<BillingInformation> repo, int id, IUnitOfWork context)
        {
            // SingleOrDefault gives null for an unknown id.
            return context.GetRepository<BillType>().GetActives().Where(b => b.Id == id).Select(b => b.RequiredInfo).SingleOrDefault();
        }

        public static BillingRequiredInfo GetPayerRequiredInfo(this IRepository<BillingInformation> repo, int id, IUnitOfWork context)
        {
            return context.GetRepository<Payer>().GetActives().Where(b => b.Id == id).Select(b => b.RequiredInfo).SingleOrDefault();
        }

        public static bool HaveDiagnoses(this IRepository<BillingInformation> repo, int id, IUnitOfWork context)
        {
            // Only the bill type's required info is checked, never the payer's, and a missing bill
            // type counts as no diagnoses.
            var req = GetBilltypeRequiredInfo(repo, id, context);
            return req != null && req.NumberOfDiagnoses > 0;
        }
        public static void ArrangeByPatient(this IRepository<BillingInformation> repository, Patient patient)
        {
            
            // Active records are numbered 1 to n in the collection's enumeration order, in memory
            // only; inactive records keep their order, and nothing is committed here.
            var billinginfos = patient.BillingInformation.Where(t => t.Active).ToArray();

            for (var i = 0; i < billinginfos.Length; i++)
            {
                billinginfos[i].BillingOrder = i + 1;
            }

        }
    }

}
