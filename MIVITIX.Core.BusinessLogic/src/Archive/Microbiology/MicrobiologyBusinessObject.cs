/*
 * Supports microbiology result entry over one shared unit of work. It builds order search filters,
 * loads orders and order tests with their microbiology graph, runs a timed per-order edit lock,
 * saves sources, collection sites, procedures, findings and organisms, and reviews or releases
 * tests. The save methods share SplitCollections, which divides the stored ids against the
 * submitted ids into create, remove and update sets; they then delete, update and insert through
 * the repositories and commit once. In SaveTest, SaveSources, SaveCollectionSites, SaveProcedures
 * and SaveFindings a true preview flag skips that commit, while SaveOrganisms resets the flag and
 * always commits. LockOrders, ReleaseOrders and SplitOrdersLock each read the server clock, so a
 * lock's age is measured on one time source.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.Repository;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using ResultType = MIVITIX.Core.Shared.Enums.ResultType;
using TestStatus = MIVITIX.Core.Shared.Enums.TestStatus;

namespace MIVITIX.Core.BusinessLogic.Archive.Microbiology
{
    [ObsoleteAttribute("This wont be used anymore.", false)]
    public class MicrobiologyBusinessObject
    {
        /// <summary>
        /// Unit of work behind every query and commit here; RefreshContext swaps it, and
        /// PreviewContext is set to the same instance both in the constructor and in
        /// RefreshContext.
        /// </summary>
        public IUnitOfWork Context { get; set; }
        public IUnitOfWork PreviewContext { get; set; }

        private string _referenceLabCode;
        private Expression<Func<Order, bool>> _filter;
        private Expression<Func<Order, bool>> _filterReviewRelease;
        /// <summary>
        /// Employee cache keyed by id; GetCaptionsFromLockedOrders is the only method that adds to
        /// it, and GetEmployeeName only reads it.
        /// </summary>
        private Dictionary<int, Employee> _dictEmployees = new Dictionary<int, Employee>();
        /// <summary>
        /// Lock lifetime in seconds for IsLocked: an order whose lock was stamped at most 180
        /// seconds ago by server time counts as locked.
        /// </summary>
        private int Timeout = 180;

        private List<MicrobiologyResultsChangesMonitor> _monitors = new List<MicrobiologyResultsChangesMonitor>();
        /// <summary>
        /// Bitwise union of five OrderStatus values, so the enum is used here as a set of flags.
        /// </summary>
        public OrderStatus Flags { get; } = OrderStatus.Pending | OrderStatus.Entered | OrderStatus.InProcess | OrderStatus.PartialResult | OrderStatus.FinalResult;

        /// <summary>
        /// When referenceLabCode is given, the generated filters narrow to tests of that reference
        /// laboratory, provided the code resolves to one.
        /// </summary>
        public MicrobiologyBusinessObject(IUnitOfWork context, string referenceLabCode = null)
        {
            Context = context;
            PreviewContext = context;
            _referenceLabCode = referenceLabCode;
        }

        public string GetEmployeeName(int? employeeId)
        {
            // A missing id gives an empty string, while an id with no active employee gives null
            // from FirstOrDefault, so callers can see two different empty results.
            if (!employeeId.HasValue)
                return string.Empty;
            if (_dictEmployees.ContainsKey(employeeId.Value))
                return _dictEmployees[employeeId.Value].GetFriendlyName();
            else
            {
                // A cache miss queries the database on every call; ToList runs the query before
                // GetFriendlyName is called, so the name is built in memory.
                return Context.GetRepository<Employee>()
                    .GetActives()
                    .Where(t => t.Id == employeeId).ToList()
                    .Select(t => t.GetFriendlyName()).FirstOrDefault();
            }
        }

        public Expression<Func<Order, bool>> Filter
        {
            get
            {
                // Built lazily on first read; assigning null through the setter makes the next
                // read rebuild it from the current ReferenceLabCode.
                if (_filter == null)
                    GenerateOrderSearchFilter();
                return _filter;
            }
            set
            {
                _filter = value;
            }
        }

        /// <summary>
        /// Changing the code does not rebuild filters that already exist: Filter regenerates only
        /// while its backing field is null, and ReleaseFilter has no setter that could clear it.
        /// </summary>
        public string ReferenceLabCode
        {
            get
            {
                return _referenceLabCode;
            }
            set
            {
                _referenceLabCode = value;
            }
        }

        public Expression<Func<Order, bool>> ReleaseFilter
        {
            get
            {
                // Built once on first read and then kept for the life of this object.
                if (_filterReviewRelease == null)
                    GenerateOrderSearchFilterForReviewAndRelease();
                return _filterReviewRelease;
            }
        }

        public void GenerateOrderSearchFilter()
        {
            // Held in a local so that each expression tree closes over a plain value; in every
            // branch, tests of this result type do not count toward a match.
            var testResult = ResultType.PositiveNegative;
            // Three cases. A code that resolves to a laboratory restricts matching tests to that
            // laboratory's id, while an unknown code and no code both give the same filter with no
            // laboratory restriction. Example: a code that resolves to lab 7 keeps orders with any
            // non-cancelled, non-PositiveNegative test whose LaboratoryId is 7.
            if (_referenceLabCode != null)
            {
                var lab = Context.GetRepository<ReferenceLaboratory>().GetByCode(_referenceLabCode);
                if (lab != null)
                {
                    var labId = lab.Id;
                    // Assigns through the Filter setter, which stores into _filter, so the getter
                    // returns this expression straight after.
                    Filter = o => o.Tests.Any(t => !t.Cancelled
                                                   && t.Test.ResultType != testResult && t.Test.LaboratoryId == labId);
                }
                else
                {
                    Filter = o => o.Tests.Any(t => !t.Cancelled
                                                   && t.Test.ResultType != testResult);
                }
            }
            else
            {
                Filter = o => o.Tests.Any(t => !t.Cancelled
                                               && t.Test.ResultType != testResult);
            }
        }

        public void GenerateOrderSearchFilterForReviewAndRelease()
        {
            // Same shape as GenerateOrderSearchFilter plus two more conditions on the test: its
            // status must differ from Pending and it must not be released yet. As a result, only
            // orders that still have a test to review or release match.
            var pendingStr = TestStatus.Pending;
            var lab = Context.GetRepository<ReferenceLaboratory>().GetByCode(_referenceLabCode);
            var testResult = ResultType.PositiveNegative;
            if (_referenceLabCode != null)
            {
                if (lab != null)
                {
                    var labId = lab.Id;
                    _filterReviewRelease = o => o.Tests.Any(t => !t.Cancelled && t.Status != pendingStr
                                                                               && !t.Released && t.Test.ResultType != testResult && t.Test.LaboratoryId == labId);
                }
                else
                {
                    _filterReviewRelease = o => o.Tests.Any(t => !t.Cancelled && t.Status != pendingStr
                                                                               && !t.Released && t.Test.ResultType != testResult);
                }
            }
            else
            {
                _filterReviewRelease = o => o.Tests.Any(t => !t.Cancelled && t.Status != pendingStr
                                                        && !t.Released && t.Test.ResultType != testResult);
            }
        }

        public IEnumerable<Order> GetOrdersFromIds(IEnumerable<int> selectedIds, bool preview = false)
        {
            // Eager-loads the patient, the client and each test's microbiology graph, so callers
            // can walk sources, procedures, sites, findings, organisms and culture quantities
            // without further queries. selectedIds becomes a Contains filter in the query, and ids
            // with no order are simply absent from the list.
            var context = GetContext(preview);

            return context
                    .GetRepository<Order>()
                    .GetAll()
                    .Include(x => x.Patient)
                    .Include(x => x.PatientClient)
                    .Include(x => x.Tests.Select(y => y.Test))
                    .Include(x => x.Tests.Select(y => y.Test.CultureQuantities))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyPreliminaryResult))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyFinalResult))
                    .Include(x => x.Tests.Select(y => y.M2MSourceM2MOrderTests.Select(z => z.Source)))
                    .Include(x => x.Tests.Select(y => y.M2MProcedureM2MOrderTests.Select(z => z.Procedure)))
                    .Include(x => x.Tests.Select(y => y.CollectionSites.Select(z => z.CollectionSite)))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Select(z => z.Finding)))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.Select(z => z.CultureQuantity)))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyFinalResult.Organisms.Select(z => z.Organism)))
                    .Include(x => x.Tests.Select(y => y.MicrobiologyFinalResult.Organisms.Select(z => z.CultureQuantity)))
                   .Where(x => selectedIds.Contains(x.Id))
                   .ToList();
        }

        public void UpdateMicrobiologyPrice(IList<int> orderIds)
        {
            // The loop enumerates the query, and OrderHelper recalculates each order's price; the
            // changes are saved together by the single commit after the loop.
            var orders = Context.GetRepository<Order>().GetAll().Where(t => orderIds.Contains(t.Id));
            foreach (var order in orders)
            {
                OrderHelper.UpdateMicrobiologyPrice(order, Context);
            }
            Context.Commit(true);
        }

        public void CreateAndSaveLogs(IList<int> orderIds, int? userId)
        {
            var rep = Context.GetRepository<ActionLog>();
            foreach (var orderId in orderIds)
            {
                // Only orders that have a matching monitor in _monitors get a log; other ids are
                // skipped without notice, and the single commit after the loop saves the inserted
                // logs.
                var monitor = _monitors.FirstOrDefault(m => m.Entity.Id == orderId);
                if (monitor != null)
                {
                    // CheckObjectForChanges builds the log from the monitor's entity using this
                    // metadata, tagged with the user and the Microbiology location; the log is
                    // inserted as returned.
                    var log = monitor.CheckObjectForChanges(new ActionLogMetadata()
                    {
                        UserId = userId,
                        Location = LocationType.Microbiology
                    });
                    rep.Insert(log);
                }
            }
            Context.Commit(true);
        }

        public void ReleaseOrders(IEnumerable<int> orderIds)
        {
            // An empty id list returns before the server time is read or any update is issued.
            if (!orderIds.Any()) return;
            var dateNow = Context.GetServerTime();
            // Clearing both lock fields makes IsLocked treat the order as unlocked, because a null
            // lock time becomes DateTime.MinValue there.
            Context.Update<Order>(
                t => orderIds.Contains(t.Id),
                t => new Order()
                {
                    MicroLockTime = null,
                    MicrobiologyLockEmployeeId = null,
                    LastModifiedDate = dateNow,
                });
            Context.Commit(true);
        }

        public void LockOrders(ICollection<int> orderIds, int? userId = null, bool isMaster = false)
        {
            // An empty list is a no-op, as in ReleaseOrders.
            if (!orderIds.Any()) return;
            // The lock is stamped with server time because SplitOrdersLock also reads server time
            // when it measures a lock's age. A null userId records a lock with no owner, which
            // GetCaptionsFromLockedOrders reports by looking up employee id 0.
            var now = Context.GetServerTime();
            Context.Update<Order>(
                t => orderIds.Contains(t.Id),
                t => new Order()
                {
                    MicroLockTime = now,
                    MicrobiologyLockEmployeeId = userId,
                    LastModifiedDate = now,
                });
            Context.Commit(true);
        }

        public void SplitOrdersLock(IEnumerable<Order> selectedOrders, ICollection<Order> lockedOrders,
            ICollection<Order> unlockedOrders)
        {
            // The server clock is read once, so every order in the batch is judged against the
            // same moment. Each order is appended to exactly one of the two caller-supplied
            // collections, and neither collection is cleared first.
            var now = Context.GetServerTime();

            foreach (var order in selectedOrders)
            {
                if (IsLocked(order, now))
                {
                    lockedOrders.Add(order);
                }
                else
                {
                    unlockedOrders.Add(order);
                }
            }
        }

        private bool IsLocked(Order order, DateTime now)
        {
            // A null lock time becomes DateTime.MinValue, which gives an age far beyond Timeout,
            // so an order that was never locked is never reported as locked. Example: a lock
            // stamped 150 s ago is at most 180 s old and counts as locked; at 181 s the lock has
            // lapsed. A lock time later than now gives a negative age and also counts as locked.
            var lockTime = order.MicroLockTime ?? DateTime.MinValue;
            return (now - lockTime).TotalSeconds <= Timeout;
        }

        public IEnumerable<string> GetCaptionsFromLockedOrders(ICollection<Order> lockedOrders)
        {
            var list = new List<string>();

            foreach (var order in lockedOrders)
            {
                // A lock with no employee is looked up as id 0; when no employee is found, nothing
                // is cached and the caption ends with an empty name after LOCKED BY.
                var employeeId = order.MicrobiologyLockEmployeeId ?? 0;
                Employee employee;
                if (_dictEmployees.ContainsKey(employeeId))
                {
                    employee = _dictEmployees[employeeId];
                }
                else
                {
                    employee = Context.GetRepository<Employee>().GetById(employeeId);
                    if (employee != null)
                    {
                        // Only employees that are found get cached, so a missing id is queried
                        // again for each order that carries it.
                        _dictEmployees.Add(employeeId, employee);
                    }
                }
                // The caption reads: CodeValue (patient last name, first name - client name)
                // LOCKED BY employee last name, first name. order.PatientClient.Name is read
                // directly, so the client has to be loaded on each order passed in.
                list.Add(
                        $"{order.CodeValue} ({order.PatientLastName}, {order.PatientFirstName} - {order.PatientClient.Name})" +
                        $" LOCKED BY {employee?.LastName}, {employee?.FirstName}");
            }

            return list;
        }

        public M2MOrderTest GetTestById(int id, bool preview = false)
        {
            // Loads the order test with its test definition and both result records; an id that
            // matches no test gives null.
            var test = GetContext(preview).GetRepository<M2MOrderTest>().GetAll()
                                          .Include(x => x.Test)
                                          .Include(x => x.MicrobiologyPreliminaryResult)
                                          .Include(x => x.MicrobiologyFinalResult)
                                          .FirstOrDefault(x => x.Id == id);
            
            // Only in preview are missing results created in memory, each one only when it is
            // missing; outside preview the test is returned as loaded, which may be null.
            if (preview)
            {
                // Each new result record is linked back to the test through Parent, so the test
                // and its result agree before anything is saved.
                if (test.MicrobiologyFinalResult == null)
                {
                    test.MicrobiologyFinalResult = GetContext(preview).New<MicrobiologyFinalResult>();
                    test.MicrobiologyFinalResult.Parent = test;
                }
                if (test.MicrobiologyPreliminaryResult == null)
                {
                    test.MicrobiologyPreliminaryResult = GetContext(preview).New<MicrobiologyPreliminaryResult>();
                    test.MicrobiologyPreliminaryResult.Parent = test;
                }
                // Empty child collections are supplied so that callers can add findings and
                // organisms without checking for null.
                if (test.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults == null)
                {
                    test.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults = new List<M2MFindingMicrobiologyPreliminaryResult>();
                }
                if (test.MicrobiologyFinalResult.Organisms == null)
                {
                    test.MicrobiologyFinalResult.Organisms = new List<M2MOrganismMicrobiologyFinalResult>();
                }
            }
            return test;
        }

        public IList<CultureQuantity> GetCultureQuantities(bool preview = false)
        {
            var context = GetContext(preview);
            // ToList loads the whole culture quantity set at once.
            return context.GetRepository<CultureQuantity>().GetAll().ToList();
        }

        public IList<AntibioticGroup> GetAntibioticsFromTest(int testId)
        {
            // Loads the test with its antibiotic groups and each group's antibiotics; an unknown
            // test id gives an empty list rather than null.
            var test = Context.GetRepository<Test>().GetAll()
                                          .Include(x => x.AntibioticGroups.Select(y => y.Antibiotics))
                                          .FirstOrDefault(x => x.Id == testId);
            return test?.AntibioticGroups.ToList() ?? new List<AntibioticGroup>();
        }

        public IList<AntibioticGroup> GetAntibioticsRelationOrganism(int organismId)
        {
            // Here only the groups are eager-loaded, not their antibiotics; an unknown organism id
            // gives an empty list.
            var organism = Context.GetRepository<Organism>().GetAll()
                .Include(x => x.AntibioticGroups).FirstOrDefault(x => x.Id == organismId);
            return organism?.AntibioticGroups.ToList() ?? new List<AntibioticGroup>();
        }

        public IList<Antibiotic> GetAntibioticsRelationFromFinalResult(int finalResultId)
        {
            // finalResultId is matched against the Id of the link row between organism and final
            // result; the method returns the antibiotics of that row's sensitivities, or an empty
            // list when no row matches.
            var organism = Context.GetRepository<M2MOrganismMicrobiologyFinalResult>().GetAll()
                .Include(x => x.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(y => y.Antibiotic))
                .FirstOrDefault(x => x.Id == finalResultId);
            return organism?.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(y => y.Antibiotic).ToList() ?? new List<Antibiotic>();
        }

        public IQueryable<Source> GetSources()
        {
            // Returns a deferred query, so any further filtering the caller adds runs in the
            // database.
            return Context.GetRepository<Source>().GetActives();
        }

        public IQueryable<Procedure> GetProcedures()
        {
            return Context.GetRepository<Procedure>().GetActives();
        }

        public IQueryable<CollectionSite> GetCollectionSites()
        {
            return Context.GetRepository<CollectionSite>().GetActives();
        }

        public IQueryable<Finding> GetFindings()
        {
            return Context.GetRepository<Finding>().GetActives();
        }

        public IQueryable<Organism> GetOrganisms()
        {
            return Context.GetRepository<Organism>().GetActives();
        }

        public void SaveTest(M2MOrderTest test, bool preview = false)
        {
            // With preview set, the change is only tracked by the context and reaches the database
            // only when a later commit runs.
            GetContext(preview).Update(test);
            if (preview == false)
                Context.Commit(true);
        }


        /// <summary>
        /// Saves Source values for an order
        /// </summary>
        /// <param name="orderTestId">the parent Order</param>
        /// <param name="sourceIds">the new ids of sources</param>
        /// <param name="oldTest">the original test, to extract old values</param>
        /// <param name="preview">is in preview mode?</param>
        public void SaveSources(int orderTestId, ICollection<int> sourceIds, M2MOrderTest oldTest, bool preview = false)
        {
            // Compares the stored source ids with sourceIds: links whose id was dropped are
            // deleted and each new id gets a fresh link row. Kept ids are left untouched, because
            // a source link carries no other data to update.
            ICollection<int> createIds = new List<int>();
            ICollection<int> updateIds = new List<int>();
            ICollection<int> removeIds = new List<int>();

            // The null-conditional access sends a test with no loaded links to the else branch,
            // where every requested id is inserted.
            var oldSourceIds = oldTest.M2MSourceM2MOrderTests?.Select(x => x.SourceId)?.ToList();
            if (oldSourceIds != null && oldSourceIds.Any())
            {
                // Example: stored 1, 2, 3 and requested 2, 4 give createIds {4}, removeIds {1, 3}
                // and updateIds {2}; the rows for 1 and 3 are deleted and one row for 4 is
                // inserted.
                SplitCollections(oldSourceIds.ToList(), sourceIds, createIds, ref removeIds, ref updateIds);
                foreach (var source in oldTest.M2MSourceM2MOrderTests.Where(x => removeIds.Contains(x.SourceId)).ToList())
                {
                    removeIds.Remove(source.SourceId);
                    GetContext(preview).GetRepository<M2MSourceM2MOrderTest>().Delete(source);
                }
                //we remove even before inserting the new, to be sure the database kept its size under control
                //newIds left should be the ones to be inserted right now
            }
            else
            {
                // createIds now refers to the caller's collection itself, so a repeated id in it
                // produces repeated link rows.
                createIds = sourceIds;
            }

            //add all new sources
            foreach (var sourceId in createIds)
            {
                var newSource = GetContext(preview).GetRepository<M2MSourceM2MOrderTest>().New();
                newSource.M2MOrderTestId = orderTestId;
                newSource.SourceId = sourceId;
                GetContext(preview).GetRepository<M2MSourceM2MOrderTest>().Insert(newSource);
            }

            if (preview == false)
                Context.Commit(true);
        }        
        
        
        /// <summary>
        /// Saves Collection Site values for an order
        /// </summary>
        /// <param name="orderTestId">the parent Order</param>
        /// <param name="collectionSiteIds">the new ids of collection sites</param>
        /// <param name="oldTest">the original test, to extract old values</param>
        /// <param name="preview">is in preview mode?</param>
        public void SaveCollectionSites(int orderTestId, ICollection<int> collectionSiteIds, M2MOrderTest oldTest, bool preview = false)
        {
            ICollection<int> createIds = new List<int>();
            ICollection<int> updateIds = new List<int>();
            ICollection<int> removeIds = new List<int>();

            // Same split as in SaveSources, applied to collection site links keyed by
            // CollectionSiteId.
            var oldCollectionSiteIds = oldTest.CollectionSites?.Select(x => x.CollectionSiteId)?.ToList();
            if (oldCollectionSiteIds != null && oldCollectionSiteIds.Any())
            {
                SplitCollections(oldCollectionSiteIds.ToList(), collectionSiteIds, createIds, ref removeIds, ref updateIds);
                foreach (var collectionSite in oldTest.CollectionSites
                    .Where(x => removeIds.Contains(x.CollectionSiteId)).ToList())
                {
                    removeIds.Remove(collectionSite.CollectionSiteId);
                    GetContext(preview).GetRepository<MicrobiologyOrderCollectionSite>().Delete(collectionSite);//remove from domain!
                }
                //we remove even before inserting the new, to be sure the database kept its size under control
                //newIds left should be the ones to be inserted right now
            }
            else
            {
                createIds = collectionSiteIds;
            }

            //add all new sites
            foreach (var siteId in createIds)
            {
                var newCollectionSite = Context.GetRepository<MicrobiologyOrderCollectionSite>().New();
                newCollectionSite.CollectionSiteId = siteId;
                newCollectionSite.OrderTestId = orderTestId;
                GetContext(preview).GetRepository<MicrobiologyOrderCollectionSite>().Insert(newCollectionSite);
            }

            if (preview == false)
                Context.Commit(true);
        }
        
        
        /// <summary>
        /// Saves Procedures values for an order
        /// </summary>
        /// <param name="orderTestId">the parent Order</param>
        /// <param name="procedureIds">the new ids of procedures</param>
        /// <param name="oldTest">the original test, to extract old values</param>
        /// <param name="preview">is in preview mode?</param>
        public void SaveProcedures(int orderTestId, ICollection<int> procedureIds, M2MOrderTest oldTest, int employeeId, Dictionary<int, Tuple<DateTime?, string>> valuesDict, bool preview = false)
        {
            ICollection<int> createIds = new List<int>();
            ICollection<int> updateIds = new List<int>();
            ICollection<int> removeIds = new List<int>();

            // Procedure links carry an action date and a comment, so unlike sources the kept ids
            // are also updated. valuesDict must hold an entry for every kept id and every new id,
            // otherwise the dictionary lookup throws KeyNotFoundException.
            var oldProcedureIds = oldTest.GetProcedures()?.Select(x => x.ProcedureId)?.ToList();
            if (oldProcedureIds != null && oldProcedureIds.Any())
            {
                SplitCollections(oldProcedureIds.ToList(), procedureIds, createIds, ref removeIds, ref updateIds);
                foreach(var procedure in oldTest.M2MProcedureM2MOrderTests.Where(x => removeIds.Contains(x.ProcedureId)).ToList())
                {
                    removeIds.Remove(procedure.ProcedureId);
                    GetContext(preview).GetRepository<M2MProcedureM2MOrderTest>().Delete(procedure);
                }
                //we remove even before inserting the new, to be sure the database kept its size under control

                //newIds left should be the ones to be inserted right now
                foreach (var procedureId in updateIds)
                {
                    // A kept link is written only when its date or comment differs from the
                    // submitted pair, so unchanged procedures produce no update.
                    var dbProcedure = oldTest.GetProcedures().FirstOrDefault(x => x.ProcedureId == procedureId);
                    if (dbProcedure.ActionDate != valuesDict[procedureId].Item1 ||
                        dbProcedure.Comment != valuesDict[procedureId].Item2)
                    {
                        dbProcedure.ActionDate = valuesDict[procedureId].Item1;
                        dbProcedure.Comment = valuesDict[procedureId].Item2;
                        GetContext(preview).GetRepository<M2MProcedureM2MOrderTest>().Update(dbProcedure);
                    }
                }
            }
            else
            {
                createIds = procedureIds;
            }
            //add all new procedures
            foreach (var procedureId in createIds)
            {
                var newProcedure = Context.GetRepository<M2MProcedureM2MOrderTest>().New();
                newProcedure.ProcedureId = procedureId;
                newProcedure.M2MOrderTestId = orderTestId;
                newProcedure.ActionDate = valuesDict[procedureId].Item1;
                newProcedure.Comment = valuesDict[procedureId].Item2;
                // An employeeId of 0 stands for no employee and leaves EmployeeId at its default
                // on the new link.
                if (employeeId != 0)
                    newProcedure.EmployeeId = employeeId;
                GetContext(preview).GetRepository<M2MProcedureM2MOrderTest>().Insert(newProcedure);
            }

            if (preview == false)
                Context.Commit(true);
        }


        public void UpdateBilling(int orderId, IUnitOfWork context)
        {
            // Charges are refreshed and committed before the status and billing status are
            // recomputed and committed, so the second commit builds on the saved charges.
            var order = Context.GetRepository<Order>().GetAll().FirstOrDefault(x => x.Id == orderId);
            var invoiceBO = new InsuranceInvoiceBussinesObject(Context);
            invoiceBO.RefreshInvoiceChargesWithoutPatientResponsibility(order, BillableType.Test, BillChargeStatus.Editable);
            Context.Commit(true);
            OrderHelper.UpdateStatus(order);
            OrderHelper.UpdateBillingStatus(order);
            Context.Commit(true);
        }

        public bool AutovalidationRules()
        {
            var rep = Context.GetRepository<AutovalidationRule>();
            return true;
        }


        public void ApplyReflexiveRules(Order order)
        {
            // Runs the reflexive rules for the order and then refreshes its editable test charges;
            // this method itself does not call Commit.
            OrderHelper.ApplyReflexiveRules(Context.GetRepository<Order>(), order.Id, Context);
            //Apply New Charges!
            var invoiceBO = new InsuranceInvoiceBussinesObject(Context);
            invoiceBO.RefreshInvoiceChargesWithoutPatientResponsibility(order, BillableType.Test, BillChargeStatus.Editable);
        }

        public bool HasMismatchRules(int orderId, string orderCode)
        {
            return OrderHelper.HasMismatchRules(Context.GetRepository<Order>(), orderId);
        }


        /// <summary>
        /// Saves Findings values for an order
        /// </summary>
        /// <param name="orderTestId">the m2 order test id</param>
        /// <param name="findingIds">the new ids of values</param>
        /// <param name="oldTest">the original test, to extract old values</param>
        /// <param name="preview">preview mode?</param>
        public void SaveFindings(int orderTestId, ICollection<int> findingIds, M2MOrderTest oldTest, Dictionary<int, CultureQuantity> valuesDict, bool preview = false)
        {
            ICollection<int> createIds = new List<int>();
            ICollection<int> updateIds = new List<int>();
            ICollection<int> removeIds = new List<int>();

            // Findings hang off the preliminary result; when that result or its finding list is
            // missing, every requested id goes to the insert loop.
            var oldFindingIds = oldTest.MicrobiologyPreliminaryResult?.M2MFindingMicrobiologyPreliminaryResults?.Select(x => x.FindingId).ToList();
            if (oldFindingIds != null && oldFindingIds.Any())
            {
                // Kept findings are written only when their culture quantity differs from the
                // valuesDict entry; valuesDict needs an entry for every kept id and every new id.
                SplitCollections(oldFindingIds, findingIds, createIds, ref removeIds, ref updateIds);
                foreach (var finding in oldTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults
                    .Where(x => removeIds.Contains(x.FindingId)).ToList())
                {
                    GetContext(preview).GetRepository<M2MFindingMicrobiologyPreliminaryResult>().Delete(finding);
                }
                //newIds left should be the ones to be inserted right now
                foreach (var findingId in updateIds)
                {
                    var dbValue = oldTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.FirstOrDefault(x => x.FindingId == findingId);
                    if (dbValue.CultureQuantity != valuesDict[findingId])
                    {
                        dbValue.CultureQuantity = valuesDict[findingId];
                        GetContext(preview).GetRepository<M2MFindingMicrobiologyPreliminaryResult>().Update(dbValue);
                    }
                }
            }
            else
            {
                createIds = findingIds;
            }
            foreach (var findingId in createIds)
            {
                var newMicroFinding = Context.GetRepository<M2MFindingMicrobiologyPreliminaryResult>().New();
                newMicroFinding.FindingId = findingId;
                // The parent id of the new finding is set from orderTestId, so the preliminary
                // result is addressed by the order test's id.
                newMicroFinding.MicrobiologyPreliminaryResultParentId = orderTestId;
                newMicroFinding.CultureQuantity = valuesDict[findingId];
                GetContext(preview).GetRepository<M2MFindingMicrobiologyPreliminaryResult>().Insert(newMicroFinding);
            }

            if (preview == false)
                Context.Commit(true);
        }

        private IUnitOfWork GetContext(bool preview)
        {
            return Context;
        }

        /// <summary>
        /// Saves Organisms values for an order
        /// </summary>
        /// <param name="orderTestId">the m2 order test id</param>
        /// <param name="organismIds">the new ids of values</param>
        /// <param name="oldTest">the original test, to extract old values</param>
        public void SaveOrganisms(int orderTestId, ICollection<int> organismIds, M2MOrderTest oldTest,
            Dictionary<int, Tuple<CultureQuantity, ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult>>> valuesDict, bool preview = false)
        {

            // Clearing the flag makes this method commit on every call, whatever the caller
            // passed.
            preview = false; //force to save every time
            ICollection<int> createIds = new List<int>();
            ICollection<int> updateIds = new List<int>();
            ICollection<int> removeIds = new List<int>();

            var oldOrganismIds = oldTest.MicrobiologyFinalResult?.Organisms?.Select(x => x.OrganismId).ToList();
            if (oldOrganismIds != null && oldOrganismIds.Any())
            {
                SplitCollections(oldOrganismIds, organismIds, createIds, ref removeIds, ref updateIds);
                // The hash set gives constant-time membership checks while the loaded organisms
                // are filtered.
                var removeHash = new HashSet<int>(removeIds);
                foreach (var organism in oldTest.MicrobiologyFinalResult.Organisms.Where(x => removeHash.Contains(x.OrganismId)).ToList())
                {
                    removeIds.Remove(organism.OrganismId);
                    GetContext(preview).GetRepository<M2MOrganismMicrobiologyFinalResult>().Delete(organism);
                }
                //newIds left should be the ones to be inserted right now

                foreach (var organismId in updateIds)
                {
                    // For each kept organism, the culture quantity is updated when it differs; its
                    // sensitivities are then matched by AntibioticId against the Item2 collection
                    // in valuesDict.
                    var dbOrganism = oldTest.MicrobiologyFinalResult.Organisms.FirstOrDefault(x => x.OrganismId == organismId);
                    if (dbOrganism != null && dbOrganism.CultureQuantity != valuesDict[organismId].Item1)
                    {
                        dbOrganism.CultureQuantity = valuesDict[organismId].Item1;
                        GetContext(preview).GetRepository<M2MOrganismMicrobiologyFinalResult>().Update(dbOrganism);
                    }
                    //check organisms sensitivities now
                    foreach (var sensitivity in dbOrganism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.ToList())
                    {
                        // A stored sensitivity whose antibiotic is absent from the submitted set
                        // is deleted; a stored one that has a match is overwritten only when
                        // dosage, MIC or interpretation differs.
                        var newSensitivity = valuesDict[organismId].Item2.FirstOrDefault(x => x.AntibioticId == sensitivity.AntibioticId);
                        if (newSensitivity == null)
                        {
                            //remove it from database!
                            GetContext(preview).GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().Delete(sensitivity);
                        }
                        else
                        {
                            if ((sensitivity.Dossage != newSensitivity.Dossage) ||
                                (sensitivity.Mic != newSensitivity.Mic) ||
                                (sensitivity.InterpretationType != newSensitivity.InterpretationType))
                            {
                                sensitivity.Dossage = newSensitivity.Dossage;
                                sensitivity.Mic = newSensitivity.Mic;
                                sensitivity.InterpretationType = newSensitivity.InterpretationType;
                                // Removing the matched item changes the caller's collection inside
                                // valuesDict. Unchanged matches stay in that collection, but the
                                // add step skips them because their antibiotic is already stored.
                                valuesDict[organismId].Item2.Remove(newSensitivity);
                                GetContext(preview).GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().Update(sensitivity);
                            }
                        }

                    }
                    // Adds the submitted sensitivities whose antibiotic is not yet on the
                    // organism. Example: with stored antibiotics 5 and 6 and submitted 6 and 8, 5
                    // is deleted, 6 is compared and 8 is added and inserted.
                    foreach (var addedSensitivity in valuesDict[organismId].Item2
                        .Where(x => dbOrganism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.All(y => y.AntibioticId != x.AntibioticId)).ToList())
                    {
                        dbOrganism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Add(addedSensitivity);
                        GetContext(preview).GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().Insert(addedSensitivity);
                    }
                }
            }
            else
            {
                createIds = organismIds;
            }

            foreach (var organismId in createIds)
            {
                var newM2MOrganismFinalResult = Context.GetRepository<M2MOrganismMicrobiologyFinalResult>().New();
                newM2MOrganismFinalResult.OrganismId = organismId;
                // As with findings, the parent id of the new organism row is the order test id.
                newM2MOrganismFinalResult.MicrobiologyFinalResultParentId = orderTestId;
                newM2MOrganismFinalResult.CultureQuantity = valuesDict[organismId].Item1;
                // The sensitivities are copied into a new list, and each one is inserted before
                // the organism row itself.
                newM2MOrganismFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults = valuesDict[organismId].Item2.ToList();
                foreach (var antibiotic in newM2MOrganismFinalResult.M2MAntibioticM2MOrganismMicrobiologyFinalResults)
                {
                    GetContext(preview).GetRepository<M2MAntibioticM2MOrganismMicrobiologyFinalResult>().Insert(antibiotic);
                }
                GetContext(preview).GetRepository<M2MOrganismMicrobiologyFinalResult>().Insert(newM2MOrganismFinalResult);
            }

            if (preview == false)
                Context.Commit(true);
        }

        /// <summary>
        /// Given an old set of IDs and the new one, divides the IDs into three correlated collections.
        /// </summary>
        /// <param name="oldIds">The old IDs</param>
        /// <param name="newIds">The new IDs (from user input)</param>
        /// <param name="createIds">The ids that are new, that doesn't exist in oldIds</param>
        /// <param name="removeIds">The ids that shouldn't exist, they are in old but are not being selected now</param>
        /// <param name="updateIds">The ids that remains, and may be updated</param>
        private void SplitCollections(ICollection<int> oldIds, ICollection<int> newIds,
            ICollection<int> createIds, ref ICollection<int> removeIds, ref ICollection<int> updateIds)
        {
            // Keys are the stored ids, and each value records whether the new set still contains
            // that id. A repeated stored id makes Dictionary.Add throw ArgumentException; a
            // repeated new id that is not stored goes into createIds twice.
            var hashOldIds = new Dictionary<int, bool>();
            foreach (var oldId in oldIds)
                hashOldIds.Add(oldId, false);

            foreach (var newId in newIds)
            {
                if (hashOldIds.ContainsKey(newId))
                    hashOldIds[newId] = true;
                else
                    createIds.Add(newId);
            }
            // removeIds and updateIds are replaced with new lists, which is why they are ref
            // parameters, while createIds is filled in place, so callers pass in an empty list.
            removeIds = hashOldIds.Where(x => x.Value == false).Select(x => x.Key).ToList();
            updateIds = hashOldIds.Where(x => x.Value).Select(x => x.Key).ToList();
        }

        /// <summary>
        /// Returns the flag of the best matching clinical range; it does not save anything.
        /// </summary>
        /// <param name="testId"></param>
        /// <param name="organismIds"></param>
        /// <param name="cultureIds"></param>
        public string UpdateMicrobiologyFlag(int testId, IList <int> organismIds, IList <int> cultureIds)
        {
            // Picks the best-matching micro clinical range for the test, organisms and culture
            // quantities; a null range gives a null flag, which ValueToString turns into the
            // returned string.
            return (MIVITIX.Core.BusinessLogic.Archive.Repository.ClinicalRangeRepository.GetBestMatchingRange(Context.GetRepository<ClinicalRangeMicro>(), testId, organismIds, cultureIds)?.Flag).ValueToString(true);
        }

        public void ReviewTest(M2MOrderTest test)
        {
            // Stamps server time and commits straight away; unlike ReleaseTest, this method does
            // not recompute the order's status.
            test.Reviewed = true;
            test.ReviewedDate = Context.GetServerTime();
            Context.Update(test);
            Context.Commit(true);
        }

        public void ReleaseTest(M2MOrderTest test, int? userId)
        {
            // The test is committed first. The order is then refreshed from the server so that
            // UpdateStatus works on current data, and a second commit saves the new status.
            test.Released = true;
            test.ReleasedDate = Context.GetServerTime();
            test.ReleasedById = userId;
            Context.Update(test);
            Context.Commit(true);

            Context.RefreshServer<Order>(test.Order);
            OrderHelper.UpdateStatus(test.Order);
            Context.Commit(true);
        }

        public List<Tuple<Order, Test, Order, Test>> CheckOrderMatch(M2MOrderTest test)
        {
            var oRep = Context.GetRepository<Order>();

            var list = new List<Tuple<Order, Test, Order, Test>>();
            // Candidates are the patient's other orders placed on the same calendar day; comparing
            // year, month and day separately ignores the time of day.
            var selectedOrder = test.Order;
            list.AddRange(CheckOrderMatchs(test, oRep.GetAll()
                .Where(o => o.Id != selectedOrder.Id)
                .Where(o => o.OrderDate.Year == selectedOrder.OrderDate.Year
                            && o.OrderDate.Month == selectedOrder.OrderDate.Month
                            && o.OrderDate.Day == selectedOrder.OrderDate.Day)
                .Where(o => o.PatientId == selectedOrder.PatientId).ToList()));

            return list;
        }


        /// <summary>
        /// Check the list of tests expecting to be the same test among them.
        /// </summary>
        /// <param name="test">the test you are changing, database test.</param>
        /// <param name="otherOrders">the other orders</param>

        public IEnumerable<Tuple<Order, Test, Order, Test>> CheckOrderMatchs(M2MOrderTest test, List<Order> otherOrders)
        {
            // Lazily yields one tuple per other order whose first not-pending micro test with the
            // same TestId has different results; orders without such a test are skipped. Each
            // tuple holds this order, this test, the other order and the other test.
            foreach (var order in otherOrders)
            {
                var otherTest = order.SingleNotPendingMicroTests().FirstOrDefault(t => t.TestId == test.TestId);
                if (otherTest != null)
                {
                    if (!CheckTestMatch(test, otherTest))
                    {
                        yield return new Tuple<Order, Test, Order, Test>(test.Order, test.Test, otherTest.Order, otherTest.Test);
                    }
                }
            }
        }





        /// <summary>
        /// Checks if the results are equal
        /// </summary>
        /// <returns></returns>
        public static bool CheckTestMatch(M2MOrderTest test, M2MOrderTest otherTest)
        {
            //just if the same test, otherwise return true
            if (test.TestId != otherTest.TestId)
                return true;
            // Returns false when only one side has a final result, or only one side has a
            // preliminary result; the blocks below compare contents only where both sides have
            // them.
            if (!test.
                MicrobiologyFinalResult.
                NullComparer(otherTest.MicrobiologyFinalResult, result => true) || //one of them is null and the other not

                !test.
                MicrobiologyPreliminaryResult.
                NullComparer(otherTest.MicrobiologyPreliminaryResult, result => true) //one of them is null and the other not
                )
                return false;

            if (test.MicrobiologyFinalResult != null && otherTest.MicrobiologyFinalResult != null)
            {

                //both final results are not null, check for organisms and sensibilities
                if (!test.MicrobiologyFinalResult.Organisms.ToList().IsEqual(
                    otherTest.MicrobiologyFinalResult.Organisms.ToList(), OrganismsComparer))
                    return false;
            }

            if (test.MicrobiologyPreliminaryResult != null && otherTest.MicrobiologyPreliminaryResult != null)
            {

                //both preliminary results are not null, check for findings
                if (!test.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.ToList().IsEqual(
                    otherTest.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults.ToList(), FindingsComparer))
                    return false;
            }

            return true;
        }

        private static bool OrganismsComparer(M2MOrganismMicrobiologyFinalResult organism, M2MOrganismMicrobiologyFinalResult otherOrganisms)
        {
            // Two organism rows match when they name the same organism, have culture quantities
            // that are both null or share an Id, and have equal sensitivity lists under
            // SensitivitiesComparer.
            return (organism.OrganismId == otherOrganisms.OrganismId &&
                    organism.CultureQuantity.NullComparer(otherOrganisms.CultureQuantity,
                        null) && //one of them is null and the other not, otherwise check up {ids}
                    ((organism.CultureQuantity == null) ||
                     (organism.CultureQuantity.Id == otherOrganisms.CultureQuantity.Id)) &&
                    organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.ToList().IsEqual(
                        otherOrganisms.M2MAntibioticM2MOrganismMicrobiologyFinalResults.ToList(),
                        SensitivitiesComparer, t => t.Count == 0));
        }

        private static bool SensitivitiesComparer(
            M2MAntibioticM2MOrganismMicrobiologyFinalResult sensitivity,
            M2MAntibioticM2MOrganismMicrobiologyFinalResult otherSensitivity)
        {
            // The antibiotics must both be null or share an Id, and dosage, MIC and interpretation
            // must all be equal.
            return (sensitivity.Antibiotic.NullComparer(otherSensitivity.Antibiotic, null) && //one of them is null and the other not
                    ((sensitivity.Antibiotic == null) || (sensitivity.Antibiotic.Id == otherSensitivity.Antibiotic.Id))) &&
                           sensitivity.Dossage == otherSensitivity.Dossage && sensitivity.Mic == otherSensitivity.Mic &&
                           sensitivity.InterpretationType == otherSensitivity.InterpretationType;
        }


        private static bool FindingsComparer(
            M2MFindingMicrobiologyPreliminaryResult finding,
            M2MFindingMicrobiologyPreliminaryResult otherFinding)
        {
            // The culture quantities must both be null or share an Id, and the finding ids must
            // match.
            return (finding.CultureQuantity.NullComparer(otherFinding.CultureQuantity, null) && //one of them is null and the other not
                    ((finding.CultureQuantity == null) || (finding.CultureQuantity.Id == otherFinding.CultureQuantity.Id))) &&
                   finding.FindingId == otherFinding.FindingId;
        }


        public void ReleaseOrdersResults(IList<Order> orders, int? userId)
        {
            // Only micro tests whose status is Ok or Review are released. The order's status is
            // recomputed and committed order by order, so orders already processed stay saved if a
            // later one fails.
            var microStr = TestType.Micro;
            // Every test released in this call shares this one server timestamp.
            var releaseDate = Context.GetServerTime();
            foreach (var order in orders)
            {
                var testsToRelease = order.SingleLinks()
                    .Where(m => m.Test.Type == microStr
                           && (m.Status == TestStatus.Ok || m.Status == TestStatus.Review)).ToList();
                testsToRelease.ForEach(m => m.ReleaseMicrobiology(userId, releaseDate));
                OrderHelper.UpdateStatus(order);
                Context.Commit(true);
            }
        }

        public void RefreshContext(IUnitOfWork context)
        {
            Context = context;
            PreviewContext = context;
        }

        public void SaveOrderStatus(Order order, OrderStatus status)
        {
            if (order.Status != status)
            {
                // The order is refreshed from the server before the new status is set; an
                // unchanged status skips both the refresh and the commit.
                Context.RefreshServer(order);
                order.Status = status;
                Context.Update(order);
                Context.Commit(true);
            }
        }

        DbContextTransaction _transaction;
        public void StartTransaction()
        {
        }

        public void CompleteTransaction(bool preview = false)
        {
            if (preview)
            {
                _transaction?.Rollback();
                ClearContextChanges();
            }
            else
                _transaction?.Commit();
        }

        public void ClearContextChanges()
        {
            // Context has to be a DbContext for this cast to succeed; each tracked entry is
            // reverted according to its state.
            foreach (var entry in ((DbContext)Context).ChangeTracker.Entries())
            {
                switch (entry.State)
                {
                    case EntityState.Modified:
                        // Copying the original values back and marking the entry Unchanged
                        // discards the edit without a database round trip.
                        entry.CurrentValues.SetValues(entry.OriginalValues);
                        entry.State = EntityState.Unchanged;
                        break;
                    case EntityState.Deleted:
                        // Reload reads the row again from the database, which drops the pending
                        // delete.
                        entry.Reload();
                        break;
                    case EntityState.Added:
                        // Detaching a new entity keeps the next commit from inserting it.
                        entry.State = EntityState.Detached;
                        break;
                }
            }
        }
    }
}
