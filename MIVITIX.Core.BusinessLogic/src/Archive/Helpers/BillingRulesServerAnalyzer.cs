/*
 * Finds, for a set of active orders, the billing fields each order still lacks, and returns one
 * row per missing field together with the order's patient and client details. A constructor builds
 * the base order query into _qOrder, either from client, unit and date filters or from explicit
 * order ids. GetRequiredResult then runs the medical necessity checks and the insurance field
 * checks against that shared query, and collects (order id, missing field) pairs. It then joins
 * those pairs to a projection of order details. Dispose releases the unit of work passed in;
 * GetTable is a standalone helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using LinqKit;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public class BillingRulesServerAnalyzer : IDisposable
    {
        /// <summary>
        /// Flags choosing which checks run; when null, both check methods return null and
        /// GetRequiredResult yields nothing.
        /// </summary>
        private readonly BillingRequiredInfo _billingRequired;
        /// <summary>
        /// Checks run only when this is -1 or 0; the order-id constructor never sets it, so it
        /// stays 0 there.
        /// </summary>
        private readonly int _billingInfoType;

        /// <summary>
        /// Set to null by Dispose so that a second Dispose call returns early.
        /// </summary>
        private IUnitOfWork _context;
        /// <summary>
        /// Deferred query shared by both check methods and narrowed by
        /// FillInsuranceRequiredResults, so the call order in GetRequiredResult decides what each
        /// check sees.
        /// </summary>
        private IQueryable<Order> _qOrder;

        public BillingRulesServerAnalyzer(IUnitOfWork context, IEnumerable<int> clientIds, IEnumerable<int> unitsIds,
            DateTime? minDate, DateTime? maxDate, int billingInfoType, int? billType, int? payer,
            BillingRequiredInfo billingRequired = null)
        {
            _context = context;
            _billingInfoType = billingInfoType;
            _billingRequired = billingRequired;
            // This writes to the caller's object, so the caller also sees PatientAddress switched
            // on after construction.
            if (_billingRequired != null)
                _billingRequired.PatientAddress = true;

            // Orders whose full billing status is Billed or Cancelled are left out, as are orders
            // with status RejectCollection; an empty clientIds matches no order at all.
            var status = new[] { BillingStatus.Billed, BillingStatus.Cancelled };
            _qOrder = _context.GetRepository<Order>().GetActives()
                .Where(o => o.Status != OrderStatus.RejectCollection && !status.Contains(o.FullBillingStatus()) && clientIds.Contains(o.PatientClientId));
            // Each date bound is optional and inclusive; with both null, no date filter is
            // applied.
            if (minDate.HasValue)
                _qOrder = _qOrder.Where(o => o.OrderDate >= minDate);
            if (maxDate.HasValue)
                _qOrder = _qOrder.Where(o => o.OrderDate <= maxDate);
            // unitsIds must not be null; it is turned into an array once so the query captures a
            // fixed list instead of re-enumerating the source.
            var tempUnitsids = unitsIds as int[] ?? unitsIds.ToArray();
            // An empty unit list means no unit filter, not "match nothing"; otherwise an order
            // passes if any unit of its client is in the list.
            if (tempUnitsids.Any())
                _qOrder = _qOrder.Where(o => o.PatientClient.Units.Any(u => tempUnitsids.Contains(u.Id)));
        }

        public BillingRulesServerAnalyzer(IUnitOfWork context, IEnumerable<int> ordersIds,
            BillingRequiredInfo billingRequired = null)
        {
            _billingRequired = billingRequired;
            _context = context;
            // Only the active-order filter and the id list apply here; billingRequired is kept as
            // given, without forcing PatientAddress.
            _qOrder = _context.GetRepository<Order>().GetActives().Where(o => ordersIds.Contains(o.Id));
        }


        /// <summary>
        /// Returns one row per missing field, so an order lacking both address and phone appears
        /// twice with the same details and different RequiredField values.
        /// </summary>
        public IEnumerable<RequiredResult> GetRequiredResult()
        {
            var result = new List<RequiredResult>();
            // Medical necessity runs before the insurance checks on purpose: its Price check has
            // no insurance filter of its own and relies on _qOrder not yet being narrowed to
            // insurance orders.
            if (_billingInfoType == -1 || _billingInfoType == 0)
            {
                // The null coalescing covers a null _billingRequired, in which case both lists are
                // empty and the method returns an empty sequence.
                result.AddRange(MedicalNecessityRequiredResults() ?? Enumerable.Empty<RequiredResult>());
                result.AddRange(FillInsuranceRequiredResults() ?? Enumerable.Empty<RequiredResult>());
            }

            // The set of distinct order ids limits the detail query to flagged orders; duplicates
            // from several missing fields collapse here.
            var orderids = new HashSet<int>(result.Select(t => t.Id).ToArray());
            // The projection and id filter run in the query, ToList materializes the details, and
            // the Join then pairs them in memory with every result row of the same Id. For
            // example, order 5 with two result rows gives two output rows. The returned sequence
            // is lazy over the two in-memory lists.
            return _context.GetRepository<Order>().GetAll(false)
                .Select(
                    o => new RequiredResult
                    {
                        Id = o.Id,
                        Code = o.CodeValue,
                        PatientCode = o.Patient.Code,
                        PatientFullName = o.PatientLastName + ", " + o.PatientFirstName,
                        PatientDOB = o.Patient.BirthDate,
                        OrderDate = o.OrderDate,
                        PatientPhone = o.Patient.Phone,
                        ClientName = o.PatientClient.Name,
                        ClientAddress = o.PatientClient.Address + ". " + o.PatientClient.ZipCode.City.Name 
                                            + ", " + o.PatientClient.ZipCode.City.State.USPCode + " " + o.PatientClient.ZipCode.Code,
                        ClientCode = o.PatientClient.Code,
                        PatientRoomAndBed = o.PatientRoom.Name + "-" + o.PatientBed,
                        PatientUnit = o.PatientRoom.Unit.Name
                    })
                .Where(o => orderids.Contains(o.Id))
                .ToList()
                .Join(result, o => o.Id, r => r.Id, (o, r) =>
                    new RequiredResult
                    {
                        Id = o.Id,
                        Code = o.Code,
                        PatientCode = o.PatientCode,
                        PatientFullName = o.PatientFullName,
                        PatientDOB = o.PatientDOB,
                        OrderDate = o.OrderDate,
                        PatientPhone = o.PatientPhone,
                        ClientName = o.ClientName,
                        ClientAddress = o.ClientAddress,
                        ClientCode = o.ClientCode,
                        RequiredField = r.RequiredField,
                        PatientRoomAndBed = o.PatientRoomAndBed,
                        PatientUnit = o.PatientUnit
                    });
        }

        private IEnumerable<RequiredResult> FillInsuranceRequiredResults()
        {
            // Without a rules object, no insurance check runs and the caller substitutes an empty
            // sequence.
            if (_billingRequired == null)
                return null;
            var result = new List<RequiredResult>();
            // This reassigns the shared field, so every later use of _qOrder in this instance sees
            // only insurance orders (the ones billed on the CMS-1500 claim form).
            _qOrder = _qOrder.Where(o => o.BillingInfoType == BillingType.Insurance);

            // Each enabled flag adds one query that runs immediately through ToList and yields one
            // row per offending order, labeled with a fixed field name.
            if (_billingRequired.PatientAddress)
                result.AddRange(_qOrder.Where(o => o.PatientAddress == null || o.PatientAddress == "")
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Address Patient"})
                    .ToList());

            if (_billingRequired.PatientBirthdate)
                result.AddRange(_qOrder.Where(o => o.Patient.BirthDate == null)
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Patient's Birthdate"}).ToList());

            // The UseOrderDate flag checks CollectionDate, not OrderDate.
            if (_billingRequired.UseOrderDate)
                result.AddRange(_qOrder.Where(o => o.CollectionDate == null)
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Collection Date"}).ToList());

            if (_billingRequired.PatientGender)
                result.AddRange(_qOrder.Where(o => o.PatientGender == null || o.PatientGender == "")
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Patient's Gender"}).ToList());

            if (_billingRequired.PatientPhone)
                result.AddRange(_qOrder.Where(o => o.Patient.Phone == null || o.Patient.Phone == "")
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Patient's Phone"}).ToList());

            if (_billingRequired.PatientEmployer)
                result.AddRange(_qOrder.Where(o => o.EmployerId == null)
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Patient's Employer"}).ToList());

            if (_billingRequired.DateOfInjury)
                result.AddRange(_qOrder.Where(o => o.InjuryDate == null)
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Date Of Injury"}).ToList());

            // Flags orders that have no physician at all; the next checks cover physicians that
            // exist but lack data.
            if (_billingRequired.Physician)
                result.AddRange(_qOrder.Where(o => !o.Physicians.Any())
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Ordering Physician"}).ToList());

            // Any() means an order gets one row even when several of its physicians lack a UPIN.
            if (_billingRequired.UPIN)
                result.AddRange(_qOrder.Where(o => o.Physicians.Any(p => p.UPIN == null || p.UPIN == ""))
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Ordering Physician's UPIN"}).ToList());

            if (_billingRequired.NPI)
                result.AddRange(_qOrder.Where(o => o.Physicians.Any(p => p.NPI == null || p.NPI == ""))
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Ordering Physician's NPI"}).ToList());

            if (_billingRequired.ProviderID)
                result.AddRange(_qOrder.Where(o => o.Physicians.Any(p => p.Provider == null || p.Provider == ""))
                    .Select(o => new RequiredResult
                        {Id = o.Id, RequiredField = "Ordering Physician's Provider"})
                    .ToList());

            if (_billingRequired.PhisiciansAddress)
                result.AddRange(_qOrder.Where(o => o.Physicians.Any(p => p.Address == null || p.Address == ""))
                    .Select(o => new RequiredResult
                        {Id = o.Id, RequiredField = "Ordering Physician's Address"})
                    .ToList());

            // A missing attorney is reported here, while the address check below only looks at
            // orders that have an attorney, so the two never both fire on a missing attorney.
            if (_billingRequired.Attorney)
                result.AddRange(_qOrder.Where(o => o.AttorneyId == null)
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Attorney"}).ToList());

            if (_billingRequired.AttorneysAddress)
                result.AddRange(_qOrder.Where(o => o.Attorney != null && (o.Attorney.Address == null || o.Attorney.Address == ""))
                    .Select(o => new RequiredResult {Id = o.Id, RequiredField = "Attorney's Address"}).ToList());

            return result;
        }

        private IEnumerable<RequiredResult> MedicalNecessityRequiredResults()
        {
            // Same null rule as the insurance checks.
            if (_billingRequired == null)
                return null;
            var result = new List<RequiredResult>();

            // Flattens orders to (order, test) pairs and keeps insurance orders' non-cancelled
            // tests, other than microbiology and anatomic ones, whose medical necessity text
            // matches exactly; a test with short name CBC yields "(CBC) Missing Diagnosis".
            if (_billingRequired.MissingDiagnosis)
                result.AddRange(_qOrder.SelectMany(o => o.Tests,
                        (o, tt) => new {o, tt})
                    .Where(
                        t =>
                            t.o.BillingInfoType == BillingType.Insurance && t.tt.Cancelled == false &&
                            t.tt.Test.Type != TestType.Microbiology && t.tt.Test.Type != TestType.Anatomic &&
                            t.tt.MedicalNecessityType == "Missing Diagnosis")
                    .Select(
                        t =>
                            new RequiredResult
                            {
                                Id = t.o.Id,
                                RequiredField = "(" + t.tt.Test.ShortName + ") " + t.tt.MedicalNecessityType
                            })
                    .ToList());

            // Same filter as above, matching a different medical necessity text; an order gets one
            // row per matching test.
            if (_billingRequired.CptCodesNotFound)
                result.AddRange(_qOrder.SelectMany(o => o.Tests,
                        (o, tt) => new {o, tt})
                    .Where(
                        t =>
                            t.o.BillingInfoType == BillingType.Insurance && t.tt.Cancelled == false &&
                            t.tt.Test.Type != TestType.Microbiology && 
                            t.tt.Test.Type != TestType.Anatomic &&
                            t.tt.MedicalNecessityType == "CPT Codes Not Found")
                    .Select(
                        t =>
                            new RequiredResult
                            {
                                Id = t.o.Id,
                                RequiredField =  "(" + t.tt.Test.ShortName + ") " + t.tt.MedicalNecessityType
                            })
                    .ToList());

            // The matched text is the combined message as stored, so only tests carrying exactly
            // that text are reported.
            if (_billingRequired.PbRulesNotMatched)
                result.AddRange(
                    _qOrder.SelectMany(o => o.Tests,
                            (o, tt) => new {o, tt})
                        .Where(
                            t =>
                                t.o.BillingInfoType == BillingType.Insurance && t.tt.Cancelled == false &&
                                t.tt.Test.Type != TestType.Microbiology && t.tt.Test.Type != TestType.Anatomic &&
                                t.tt.MedicalNecessityType == "P.B. Rules Not Matched, CPT Codes Not Found")
                        .Select(
                            t =>
                                new RequiredResult
                                {
                                    Id = t.o.Id,
                                    RequiredField =
                                        "(" + t.tt.Test.ShortName + ") " + t.tt.MedicalNecessityType
                                })
                        .ToList());

            // Reports invoice lines priced at zero that use their native price and are not travel
            // fees, over all orders in _qOrder regardless of billing type. The label takes the
            // first linked item present: fee, procedure, test, organism, or else sensitivity. It
            // then appends the CPT code, so a sensitivity line numbered 2 with no CPT code reads
            // "SENSITIVITY2()(Price = 0)".
            if (_billingRequired.Price)
                result.AddRange(_qOrder.SelectMany(o => o.InvoiceDatas,
                        (o, inv) => new {o, inv})
                    .Where(t => t.inv.Price == 0 && t.inv.IsNativePrice && t.inv.TravelFeeId == null)
                    .Select(
                        t =>
                            new RequiredResult
                            {
                                Id = t.o.Id,
                                RequiredField =
                                    (t.inv.AditionalFeeId != null
                                        ? t.inv.AditionalFee.Name
                                        : t.inv.ProcedureId != null
                                            ? t.inv.Procedure.Name
                                            : t.inv.TestId != null
                                                ? t.inv.Test.ShortName
                                                : t.inv.OrganismId != null
                                                    ? t.inv.Organism.Name
                                                    : t.inv.SensitivityOrganismId != null
                                                        ? "SENSITIVITY" + t.inv.Number
                                                        : "") +
                                    "(" + (t.inv.CptCodeId != null ? t.inv.CptCode.Code : "") + ")(Price = 0)"
                            })
                    .ToList());
            // May be empty when no flag is set, unlike the null returned for missing rules.
            return result;
        }

        public void Dispose()
        {
            // Makes Dispose safe to call repeatedly; the unit of work is disposed only once.
            if (_context == null) return;
            _context.Dispose();
            _context = null;
        }

        /// <summary>
        /// Builds a one-column int table from ids, one row per id in input order, duplicates
        /// included; it touches no instance state.
        /// </summary>
        public static DataTable GetTable(IEnumerable<int> ids)
        {
            var table = new DataTable();

            table.Columns.Add("CustomerID", typeof(int));
            foreach (var id in ids)
            {
                var row = table.NewRow();
                // The row is added before its value is set; this works because row is the same
                // object now held by the table.
                table.Rows.Add(row);
                row[0] = id;
            }

            // An empty ids gives a table with the column defined and no rows.
            return table;
        }
    }
}
