/*
 * Reads, edits and copies call rules through Entity Framework. Reads go through the two static
 * projections, which turn CallRule queries into CallRuleDTOs with related entities reduced to ids.
 * Each Update method loads the rule, compares the stored links with the requested ids, removes and
 * adds only the difference, and then calls Commit itself. So each call is its own save, and
 * callers can update tests, units, patients and the rest in any order. Copy clones or refreshes
 * rules for many clients. It queues all the work and saves once, then reads back the new ids by
 * the codes it generated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;

namespace MIVITIX.Core.Domain.Services.Calls
{
    /// <summary>
    /// Every query and save goes through the inherited _context, so the pending changes of one
    /// method are saved only by that method's own Commit or BulkCommit call.
    /// </summary>
    public class DAOCallRule : DAO<CallRule>, IDAOCallRule
    {
        #region Constructor

        public DAOCallRule(EfUnitOfWork context) 
            : base(context)
        {
           
        }

        public DAOCallRule(string connectionString, SqlConfiguration configuration) 
            : base(connectionString, configuration)
        {
        }

        #endregion

        #region Methods
       
        /// <summary>
        /// Runs the full projection in the query, so only the DTO columns are read. FirstOrDefault
        /// gives null when no rule has this id.
        /// </summary>
        public CallRuleDTO GetCallRuleById(int id)
        {
            return Projection(GetAll().Where(x => x.Id == id)).FirstOrDefault();
        }

        public TimeRange GetCallHoursById(int id)
        {
            return GetById(id).CallHours;
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Select on an IQueryable only builds an expression, so nothing runs until the caller
        /// enumerates it. Related collections become id lists. Contacts and physicians keep their
        /// Order, so the DTO can rebuild their sequence.
        /// </summary>
        public static IQueryable<CallRuleDTO> Projection(IQueryable<CallRule> query)
        {
            return query.Select(x => new CallRuleDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                Priority = x.Priority,
                TestType = x.TestType,
                ResultType = x.ResultType,
                CallHours = x.CallHours,
                Comments = x.Comments,
                NormalResultValue = x.NormalResultValue,
                NormalResultFlags = x.NormalResultFlags,
                NormalResultExpression = x.NormalResultExpression,
                NormalAlphaResultValue = x.NormalAlphaResultValue,
                NormalAlphaFlag = x.NormalAlphaFlag,
                Organisms = x.Organisms.Select(o => o.Id).ToList(),
                MicroFlag = x.MicroFlag,
                MicroAlphaResultValue = x.MicroAlphaResultValue,
                AlphaMicroFlag = x.AlphaMicroFlag,
                ToxicologyResult = x.ToxicologyResult,
                ToxicologyCalculatedConcentration = x.ToxicologyCalculatedConcentration,
                ToxicologyResultExpression =  x.ToxicologyResultExpression,
                ToxicologyRxVerification = x.ToxicologyRxVerification,
                ToxicologySpecificCutOffFlag = x.ToxicologySpecificCutOffFlag,
                PathologyResult = x.PathologyResult,
                Tests = x.Tests.Select(t => t.Id).ToList(),
                Units = x.Units.Select(t => t.Id).ToList(),
                Patients = x.Patients.Select(t => t.Id).ToList(),
                RulePhysicians = x.RulePhysicians.Select(t => t.Id).ToList(),
                Contacts = x.Contacts.Select(t => new CallRuleContactDTO { CallRule = x.Id, Contact = t.ContactId, Order = t.Order }).ToList(),
                Physicians = x.Physicians.Select(t => new CallRulePhysicianDTO { CallRule = x.Id, Physician = t.PhysicianId, Order = t.Order }).ToList(),
                Active = x.Active,
            });
        }

        /// <summary>
        /// A lighter shape for list screens. It adds ClientId and a StatusFormatted text but leaves
        /// out all the result criteria. For example, Active = false gives "INACTIVE".
        /// </summary>
        public static IQueryable<CallRuleDTO> ProjectionGrid(
         IQueryable<CallRule> query)
        {
            return query.Select(x => new CallRuleDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                ClientId = x.ClientId,
                Tests = x.Tests.Select(t => t.Id).ToList(),
                Units = x.Units.Select(t => t.Id).ToList(),
                Patients = x.Patients.Select(t => t.Id).ToList(),
                RulePhysicians = x.RulePhysicians.Select(t => t.Id).ToList(),
                Contacts = x.Contacts.Select(t => new CallRuleContactDTO { CallRule = x.Id, Contact = t.ContactId, Order = t.Order }).ToList(),
                Physicians = x.Physicians.Select(t => new CallRulePhysicianDTO { CallRule = x.Id, Physician = t.PhysicianId, Order = t.Order }).ToList(),
                Active = x.Active,
                StatusFormatted = x.Active ? "ACTIVE" : "INACTIVE",
            });
        }
        #endregion

        #region Update

        /// <summary>
        /// Copies the scalar criteria fields and syncs organisms, all in one commit. Code, Active,
        /// ClientId, CallHours and the other link collections are left as stored here; they have
        /// their own methods or none.
        /// </summary>
        public void UpdateCallRule(CallRuleDTO dto)
        {
            var entity = GetById(dto.Id);

            entity.Name = dto.Name;
            entity.Priority = dto.Priority;
            entity.TestType = dto.TestType;
            entity.ResultType = dto.ResultType;
            entity.Comments = dto.Comments;

            
            entity.NormalResultValue = dto.NormalResultValue;
            entity.NormalResultFlags = dto.NormalResultFlags;
            entity.NormalResultExpression = dto.NormalResultExpression;
            entity.NormalAlphaResultValue = dto.NormalAlphaResultValue;
            entity.NormalAlphaFlag = dto.NormalAlphaFlag;
            // Runs before Update and Commit, so the organism link changes are saved with the field
            // changes.
            UpdateOrganismField(entity, dto.Organisms);

            entity.MicroFlag = dto.MicroFlag;
            entity.MicroAlphaResultValue = dto.MicroAlphaResultValue;
            entity.AlphaMicroFlag = dto.AlphaMicroFlag;

            entity.ToxicologyResult = dto.ToxicologyResult;
            entity.ToxicologyCalculatedConcentration = dto.ToxicologyCalculatedConcentration;
            entity.ToxicologyResultExpression = dto.ToxicologyResultExpression;
            entity.ToxicologyRxVerification = dto.ToxicologyRxVerification;
            entity.ToxicologySpecificCutOffFlag = dto.ToxicologySpecificCutOffFlag;

            entity.PathologyResult = dto.PathologyResult;
           

            _context.Update(entity);
            _context.Commit();
        }

        /// <summary>
        /// Changes the collection in place rather than replacing it, so unchanged links stay
        /// tracked. Example: stored {1,2,3}, requested {2,4}, so 4 is added, 1 and 3 are removed
        /// and 2 is untouched. Except works on distinct values, so duplicate ids in the request
        /// count once.
        /// </summary>
        private void UpdateOrganismField(CallRule entity, List<int> organismIds)
        {
            var entityIds = entity.Organisms.Select(x => x.Id).ToList();

            // Ids requested but not yet linked. A null organismIds makes Except throw.
            var unionIds = organismIds.Except(entityIds).ToList();

            var removeIds = entityIds.Except(organismIds).ToList();

            foreach (var i in removeIds)
            {
                // Single throws if the collection holds two organisms with the same id.
                var entityToRemove = entity.Organisms.Single(x => x.Id == i);
                entity.Organisms.Remove(entityToRemove);
            }

            // Only the missing ids are loaded, in one repository call rather than one query per
            // id.
            foreach (var organism in _context.GetRepository<Organism>().GetById(unionIds, false))
            {
                entity.Organisms.Add(organism);
            }
        }

        /// <summary>
        /// Same diff-and-sync steps as UpdateOrganismField, applied to tests and followed by an
        /// immediate commit. An empty testIds list removes every linked test.
        /// </summary>
        public void UpdateTests(int id, List<int> testIds)
        {
            var entity = GetById(id);
            var entityIds = entity.Tests.Select(x => x.Id).ToList();

            var unionTestIds = testIds.Except(entityIds).ToList();

            var removeTests = entityIds.Except(testIds).ToList();

            foreach (var i in removeTests)
            {
                var testToRemove = entity.Tests.Single(x => x.Id == i);
                entity.Tests.Remove(testToRemove);
            }

            foreach (var test in _context.GetRepository<Test>().GetById(unionTestIds, false))
            {
                entity.Tests.Add(test);
            }

            Update(entity);
            _context.Commit();
        }

        /// <summary>
        /// Same diff pattern for units. Example: stored {5,6}, requested {6,7}, so 5 is removed and
        /// 7 is loaded and added.
        /// </summary>
        public void UpdateUnits(int id, List<int> unitIds)
        {
            var entity = GetById(id);
            var entityIds = entity.Units.Select(x => x.Id).ToList();

            var unionUnitIds = unitIds.Except(entityIds).ToList();

            var removeUnits = entityIds.Except(unitIds).ToList();

            foreach (var i in removeUnits)
            {
                var unitToRemove = entity.Units.Single(x => x.Id == i);
                entity.Units.Remove(unitToRemove);
            }

            foreach (var unit in _context.GetRepository<Unit>().GetById(unionUnitIds, false))
            {
                entity.Units.Add(unit);
            }

            Update(entity);
            _context.Commit();
        }

        /// <summary>
        /// Same diff pattern for the RulePhysicians collection, which links plain Physician
        /// entities. It is separate from the ordered M2MCallRulePhysician rows that
        /// UpdatePhysicians handles.
        /// </summary>
        public void UpdateRulePhysicians(int id, List<int> physicianIds)
        {
            var entity = GetById(id);
            var entityIds = entity.RulePhysicians.Select(x => x.Id).ToList();

            var unionPhysicianIds = physicianIds.Except(entityIds).ToList(); 

            var removePhysicians = entityIds.Except(physicianIds).ToList();

            foreach (var i in removePhysicians)
            {
                var physicianToRemove = entity.RulePhysicians.Single(x => x.Id == i);
                entity.RulePhysicians.Remove(physicianToRemove);
            }

            foreach (var physician in _context.GetRepository<Physician>().GetById(unionPhysicianIds, false))
            {
                entity.RulePhysicians.Add(physician);
            }

            Update(entity);
            _context.Commit();
        }

        /// <summary>
        /// Same diff pattern for patients, with its own commit.
        /// </summary>
        public void UpdatePatients(int id, List<int> patientIds)
        {
            var entity = GetById(id);
            var entityIds = entity.Patients.Select(x => x.Id).ToList();

            var unionPatientIds = patientIds.Except(entityIds).ToList();

            var removePatients = entityIds.Except(patientIds).ToList();

            foreach (var i in removePatients)
            {
                var physicianToRemove = entity.Patients.Single(x => x.Id == i);
                entity.Patients.Remove(physicianToRemove);
            }

            foreach (var patient in _context.GetRepository<Patient>().GetById(unionPatientIds, false))
            {
                entity.Patients.Add(patient);
            }

            Update(entity);
            _context.Commit();
        }


        /// <summary>
        /// Physicians are stored as link rows carrying an Order, so these are inserted, deleted and
        /// updated through _context directly instead of being added to a collection. Example:
        /// stored {10: order 1, 20: order 2}, DTO {20: order 1, 30: order 2}. A row for 30 is
        /// inserted, 10 is deleted, and 20 changes to order 1.
        /// </summary>
        public void UpdatePhysicians(int id, List<CallRulePhysicianDTO> physicians)
        {
            var entity = GetById(id);
            var entityPhysicianIds = entity.Physicians.Select(x => x.PhysicianId).ToList();
            var physiciansIds = physicians.Select(x => x.Physician).ToList();

            var toInsert = physiciansIds.Except(entityPhysicianIds).ToList();  //id in DTO but not in db
            var toDelete = entityPhysicianIds.Except(physiciansIds).ToList();  //id in db but not in DTO
            var toUpdate = entityPhysicianIds.Intersect(physiciansIds).ToList();  //id in both

            // New link rows take CallRuleId from the parameter, not from the DTO's CallRule field.
            foreach (var i in physicians.Where(x => toInsert.Contains(x.Physician)))
            {
                var insertEntity = new M2MCallRulePhysician
                {
                    CallRuleId = id,
                    PhysicianId = i.Physician,
                    Order = i.Order
                };

                _context.Insert(insertEntity);
            }

            foreach (var physicianId in toDelete)
            {
                var deleteEntity = entity.Physicians.Single(x => x.PhysicianId == physicianId);

                _context.Delete(deleteEntity);
            }

            foreach (var physicianId in toUpdate)
            {
                // Single throws if a kept physician appears twice in the DTO list.
                var update = physicians.Single(x => x.Physician == physicianId);
                var updateEntity = entity.Physicians.Single(x => x.PhysicianId == physicianId);

                // Order is the only field a kept link can change; the pair itself stays the same.
                updateEntity.Order = update.Order;

                _context.Update(updateEntity);
            }


            _context.Commit();
        }

        /// <summary>
        /// Same three-way insert, delete and reorder as UpdatePhysicians, applied to
        /// M2MCallRuleContact rows keyed by ContactId.
        /// </summary>
        public void UpdateContacts(int id, List<CallRuleContactDTO> contacts)
        {
            var entity = GetById(id);
            var entityContactIds = entity.Contacts.Select(x => x.ContactId).ToList();
            var contactsIds = contacts.Select(x => x.Contact).ToList();

            var toInsert = contactsIds.Except(entityContactIds).ToList();  //id in DTO but not in db
            var toDelete = entityContactIds.Except(contactsIds).ToList();  //id in db but not in DTO
            var toUpdate = entityContactIds.Intersect(contactsIds).ToList();  //id in both

            foreach (var i in contacts.Where(x => toInsert.Contains(x.Contact)))
            {
                var insertEntity = new M2MCallRuleContact
                {
                    CallRuleId = id,
                    ContactId = i.Contact,
                    Order = i.Order
                };

                _context.Insert(insertEntity);
            }

            foreach (var contactId in toDelete)
            {
                var deleteEntity = entity.Contacts.Single(x => x.ContactId == contactId);

                _context.Delete(deleteEntity);
            }

            foreach (var contactId in toUpdate)
            {
                // Single throws if a kept contact appears twice in the DTO list.
                var update = contacts.Single(x => x.Contact == contactId);
                var updateEntity = entity.Contacts.Single(x => x.ContactId == contactId);

                updateEntity.Order = update.Order;

                _context.Update(updateEntity);
            }

            _context.Commit();
        }

        /// <summary>
        /// Replaces the whole TimeRange value rather than merging it with the stored one.
        /// </summary>
        public void UpdateCallHours(int id, TimeRange timeRange)
        {
            var entity = GetById(id);

            entity.CallHours = timeRange;
            _context.Update(entity);
            _context.Commit();
        }

        #endregion

        #region Exist
        /// <summary>
        /// Exact match across all rules, whatever their client, so a code is checked for the whole
        /// table.
        /// </summary>
        public bool ExistEntityWithCode(string code)
        {
            return GetAll().Any(x => x.Code == code);
        }
        #endregion

        #region Copier

        /// <summary>
        /// For each client, each source rule is skipped, refreshed or cloned. A rule counts as
        /// present for a client when a rule with that client, parent id and name exists. With
        /// overrideCreation, a present rule is refreshed through UpdateWhileCopying; without it,
        /// its id goes to AlreadyExists. All inserts and updates are saved by the one BulkCommit
        /// call. Client ids not found in the Client repository get no summary entry.
        /// </summary>
        public List<CallRuleCopierSummaryDTO> Copy(IEnumerable<int> rulesIds, IEnumerable<int> clientsIds, bool includeComments, bool overrideCreation)
        {
            var rules = GetById(rulesIds, false);

            var addedRulesCodes = new List<string>();
            var ret = new List<CallRuleCopierSummaryDTO>();

            // Only Id, Name and Code are read, because Code builds clone codes and Name fills the
            // summary.
            var clients = _context.GetRepository<Client>().GetAll(false)
                .Where(x => clientsIds.Contains(x.Id))
                .Select(x => new { x.Id, x.Name, x.Code })
                .ToList();

            foreach (var client in clients)
            {
                var dto = new CallRuleCopierSummaryDTO
                {
                    ClientId = client.Id,
                    ClientName = client.Name,
                    AlreadyExists = new List<int>(),
                    CopiedRules = new List<int>(),
                    UpdatedRules = new List<int>()
                };

                // The client's current rule count is the starting point for clone code numbers. It
                // is read once per client and then increased locally for each clone.
                var clientCount = GetAll(false).Count(x => x.ClientId == client.Id);

                // Sorting by Id makes the numbering repeatable. Source rules with lower ids get
                // the lower CR numbers.
                foreach (var rule in rules.OrderBy(x => x.Id))
                {
                    // Reads saved data only, so clones queued earlier in this call are not seen
                    // here.
                    var exists = ExistsForClient(client.Id, rule);

                    // ExistsForClient returns 0, not null, when nothing matches, so the > 0 test
                    // is what finds an existing copy.
                    if (exists != null && exists > 0)
                    {
                        if (overrideCreation)
                        {
                            //It means that the rule already exists and we can update instead of creating a new one
                            dto.UpdatedRules.Add(
                                UpdateWhileCopying(client.Id, includeComments, rule)
                            );
                        }

                        else
                        {
                            // Records the id of the existing copy for the caller. That rule is
                            // left unchanged.
                            dto.AlreadyExists.Add((int) exists);
                        }

                        continue;
                    }

                    // Increased before Clone, so a client code "ABC" with 5 rules gives its first
                    // two new clones ABC-CR6 and ABC-CR7.
                    clientCount++;

                    addedRulesCodes.Add(
                        Clone(client.Id, client.Code, clientCount, includeComments, rule)
                    );
                }

                ret.Add(dto);
            }

            _context.BulkCommit();

            // Clone returns codes rather than ids, so the new rows are found again by code once
            // they are saved.
            var createdRules = GetAll()
                .Where(x => addedRulesCodes.Contains(x.Code))
                .Select(x => new { x.Id, x.ClientId })
                .ToList();

            //This needs to be done after the commit to be able to have the Ids of the copied rules
            foreach (var info in createdRules)
            {
                // Every client in clients added one dto to ret, so First finds the summary for any
                // copied rule's client.
                ret.First(x => x.ClientId == info.ClientId).CopiedRules.Add(info.Id);
            }

            return ret;
        }

        /// <summary>
        /// Queues a new rule for the client. It keeps the source's id as CallRuleParentId, which
        /// later copy runs use to find it. It does not commit, and returns the generated code so
        /// Copy can find the row after saving. CallHours, units, patients, physicians and contacts
        /// are not copied. CreationDate is taken from the source.
        /// </summary>
        private string Clone(int clientId, string clientCode, int clientCount, bool includeComments, CallRule callRule) 
        {
            var repository = _context.GetRepository<CallRule>();

            var newRule = repository.New();

            newRule.Active = callRule.Active;
            newRule.ClientId = clientId;
            newRule.CallRuleParentId = callRule.Id;

            newRule.Code = $"{clientCode}-CR{clientCount}";
            newRule.CreationDate = callRule.CreationDate;
            newRule.Name = callRule.Name;
            newRule.Priority = callRule.Priority;
            newRule.TestType = callRule.TestType;

            //Values
            newRule.NormalResultExpression = callRule.NormalResultExpression;
            newRule.NormalResultFlags = callRule.NormalResultFlags;
            newRule.NormalResultValue = callRule.NormalResultValue;
            newRule.NormalAlphaResultValue = callRule.NormalAlphaResultValue;
            newRule.NormalAlphaFlag = callRule.NormalAlphaFlag;
            // ToList gives the clone its own list, which holds the same Organism entities, so the
            // organisms are linked, not duplicated.
            newRule.Organisms = callRule.Organisms.ToList();
            newRule.MicroFlag = callRule.MicroFlag;
            newRule.MicroAlphaResultValue = callRule.MicroAlphaResultValue;
            newRule.AlphaMicroFlag = callRule.AlphaMicroFlag;
            newRule.ResultType = callRule.ResultType;
            newRule.ToxicologyCalculatedConcentration = callRule.ToxicologyCalculatedConcentration;
            newRule.ToxicologyResultExpression = callRule.ToxicologyResultExpression;
            newRule.ToxicologyResult = callRule.ToxicologyResult;
            newRule.ToxicologyRxVerification = callRule.ToxicologyRxVerification;
            newRule.ToxicologySpecificCutOffFlag = callRule.ToxicologySpecificCutOffFlag;
            newRule.PathologyResult = callRule.PathologyResult;

            // Tests also get a new list holding the source's Test entities.
            newRule.Tests = new List<Test>();
            foreach (var test in callRule.Tests)
            {
                newRule.Tests.Add(test);
            }

            // Comments stay empty on the clone unless includeComments is set.
            if (includeComments)
            {
                newRule.Comments = callRule.Comments;
            }

            repository.Insert(newRule);

            return newRule.Code;
        }

        /// <summary>
        /// Refreshes the client's existing copy of the rule, matched on client, name and parent id.
        /// It returns that copy's id, or -1 when there is none. SingleOrDefault throws if more than
        /// one row matches. Name, Code and CreationDate are not written, so the name used for
        /// matching stays the same.
        /// </summary>
        private int UpdateWhileCopying(int clientId, bool includeComments, CallRule callRule)
        {
            var repository = _context.GetRepository<CallRule>();

            var entity = repository.GetAll(false).SingleOrDefault(x => x.ClientId == clientId && x.Name == callRule.Name && x.CallRuleParentId == callRule.Id);

            if (entity == null)
            {
                return -1;
            }

            entity.Active = callRule.Active;
            entity.ClientId = clientId;
            entity.Priority = callRule.Priority;
            entity.TestType = callRule.TestType;

            //Values
            entity.NormalResultExpression = callRule.NormalResultExpression;
            entity.NormalResultFlags = callRule.NormalResultFlags;
            entity.NormalResultValue = callRule.NormalResultValue;
            entity.NormalAlphaResultValue = callRule.NormalAlphaResultValue;
            entity.NormalAlphaFlag = callRule.NormalAlphaFlag;


            //We add the differences in organisms
            var insert = callRule.Organisms.Except(entity.Organisms).ToList();
            // Except uses Organism's own equality, so only links that differ are removed or added.
            var delete = entity.Organisms.Except(callRule.Organisms).ToList();

            foreach (var organism in delete)
            {
                entity.Organisms.Remove(organism);
            }
            foreach (var organism in insert)
            {
                entity.Organisms.Add(organism);
            }
            
            entity.MicroFlag = callRule.MicroFlag;
            entity.MicroAlphaResultValue = callRule.MicroAlphaResultValue;
            entity.AlphaMicroFlag = callRule.AlphaMicroFlag;
            entity.ResultType = callRule.ResultType;
            entity.ToxicologyCalculatedConcentration = callRule.ToxicologyCalculatedConcentration;
            entity.ToxicologyResultExpression = callRule.ToxicologyResultExpression;
            entity.ToxicologyResult = callRule.ToxicologyResult;
            entity.ToxicologyRxVerification = callRule.ToxicologyRxVerification;
            entity.ToxicologySpecificCutOffFlag = callRule.ToxicologySpecificCutOffFlag;
            entity.PathologyResult = callRule.PathologyResult;

            // Without includeComments, the copy keeps its own comments.
            if (includeComments)
            {
                entity.Comments = callRule.Comments;
            }

            // Tests are replaced with a new list of the source's tests rather than synced by
            // difference.
            entity.Tests = new List<Test>();
            foreach (var test in callRule.Tests)
            {
                entity.Tests.Add(test);
            }
            
            repository.Update(entity);

            // The entity is already saved, so its Id is known before BulkCommit.
            return entity.Id;
        }

        /// <summary>
        /// Selecting the int Id before FirstOrDefault gives 0 when no row matches. Copy depends on
        /// that 0 to mean "no copy yet".
        /// </summary>
        private int? ExistsForClient(int clientId, CallRule rule)
        {
            return GetAll(false).Where(x => x.ClientId == clientId && x.CallRuleParentId == rule.Id && x.Name == rule.Name)
                .Select(x => x.Id)
                .FirstOrDefault();
        }

        #endregion
    }
}
