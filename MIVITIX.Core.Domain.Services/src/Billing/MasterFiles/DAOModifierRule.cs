/*
 * Reads and writes billing modifier rules through the generic DAO base and exposes them as
 * ModifierRuleDTO queries. Three projection builders turn an IQueryable of rule entities into DTOs
 * of different widths. The Get methods apply a projection over active or all rules, so filtering
 * and shaping stay in one deferred query. Insert copies the DTO's scalar fields onto a new entity
 * and resolves its id lists into entities through DAOs and repositories built on the same
 * _context. Both update paths load the rule by id and reconcile each many-to-many list against the
 * DTO ids; they rewrite CPT code join rows through the context and end with a single Update call.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;
    /// <summary>
    /// Data access for BillingModifierRule on top of DAO&lt;BillingModifierRule&gt;. The base
    /// supplies GetActives, GetAll, GetById, Insert, Update and the inherited _context, which every
    /// helper below shares.
    /// </summary>
    public class DAOModifierRule : DAO<BillingModifierRule>, IDAOModifierRule
    {
        /// <summary>
        /// Holds no state of its own; the connection string and configuration go straight to the
        /// base DAO.
        /// </summary>
        public DAOModifierRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Returns a local function as a delegate. It takes and returns IQueryable, so the select
        /// is composed onto the caller's query and runs only when that query is enumerated. This is
        /// the list shape: id, name, charge, active flag and last-modified date.
        /// </summary>
        public static Func<IQueryable<BillingModifierRule>, IQueryable<ModifierRuleDTO>> Projection()
        {
            return Projection;

            IQueryable<ModifierRuleDTO> Projection(IQueryable<BillingModifierRule> t)
            {
                return from l in t
                       select new ModifierRuleDTO()
                       {
                           Id = l.Id,
                           Name = l.Name,
                           Charge = l.Charge,
                           Active = l.Active,
                           LastModifiedDate = l.LastModifiedDate
                       };
            };
        }

        /// <summary>
        /// Shape used only by GetRulesToCompare. It carries the charge, the target ids, the All*
        /// flags and every id list, but no name, active flag, dates or bill-to flags.
        /// </summary>
        private static Func<IQueryable<BillingModifierRule>, IQueryable<ModifierRuleDTO>> CompareProjection()
        {
            return Projection;

            IQueryable<ModifierRuleDTO> Projection(IQueryable<BillingModifierRule> t)
            {
                return from l in t
                       select new ModifierRuleDTO()
                       {
                           Id = l.Id,
                           Charge = l.Charge,
                           TestId = l.TestId,
                           AdditionalFeeId = l.AdditionalFeeId,
                           TravelFeeId = l.TravelFeeId,
                           ProcedureId = l.ProcedureId,
                           OrganismId = l.OrganismId,
                           SensitivityId = l.SensitivityId,
                           BillingRuleId = l.BillingRuleId,
                           AllBillTypes = l.AllBillTypes,
                           AllPayers = l.AllPayers,
                           AllClients = l.AllClients,
                           AllPatients = l.AllPatients,
                           BillTypes = l.BillTypes.Select(x => x.Id),
                           Payers = l.Payers.Select(x => x.Id),
                           Clients = l.Clients.Select(x => x.Id),
                           Patients = l.Patients.Select(x => x.Id),
                           Modifiers = l.Modifiers.Select(x => x.Id),
                           CombineTests = l.CombineTests.Select(x => x.Id),
                           CombineAdditionalFees = l.CombineAdditionalFees.Select(x => x.Id),
                           CombineOrganisms = l.CombineOrganisms.Select(x => x.Id),
                           CombineProcedures = l.CombineProcedures.Select(x => x.Id),
                           CombineSensitivities = l.CombineSensitivities.Select(x => x.Id),
                           CombineTravelFees = l.CombineTravelFees.Select(x => x.Id),
                       };
            };
        }

        /// <summary>
        /// Widest shape, with every scalar field plus all selection and combine id lists. CptCodes
        /// is not projected here or by either of the other two builders.
        /// </summary>
        public static Func<IQueryable<BillingModifierRule>, IQueryable<ModifierRuleDTO>> ProjectionWithRelations()
        {
            return Projection;

            IQueryable<ModifierRuleDTO> Projection(IQueryable<BillingModifierRule> t)
            {
                return from l in t
                       select new ModifierRuleDTO()
                       {
                           Id = l.Id,
                           Name = l.Name,
                           Charge = l.Charge,
                           Active = l.Active,
                           LastModifiedDate = l.LastModifiedDate,
                           BillToInsurance = l.BillToInsurance,
                           BillToClient = l.BillToClient,
                           BillToPatient = l.BillToPatient,
                           TestId = l.TestId,
                           AdditionalFeeId = l.AdditionalFeeId,
                           TravelFeeId = l.TravelFeeId,
                           ProcedureId = l.ProcedureId,
                           OrganismId = l.OrganismId,
                           SensitivityId = l.SensitivityId,
                           BillingRuleId = l.BillingRuleId,
                           EffectiveDate = l.EffectiveDate,
                           AmountDays = l.AmountDays,
                           Comments = l.Comments,
                           AllBillTypes = l.AllBillTypes,
                           AllPayers = l.AllPayers,
                           AllClients = l.AllClients,
                           AllPatients = l.AllPatients,
                           BillTypes = l.BillTypes.Select(x => x.Id),
                           Payers = l.Payers.Select(x => x.Id),
                           Clients = l.Clients.Select(x => x.Id),
                           Patients = l.Patients.Select(x => x.Id),
                           Modifiers = l.Modifiers.Select(x => x.Id),
                           CombineTests = l.CombineTests.Select(x => x.Id),
                           CombineAdditionalFees = l.CombineAdditionalFees.Select(x => x.Id),
                           CombineOrganisms = l.CombineOrganisms.Select(x => x.Id),
                           CombineProcedures = l.CombineProcedures.Select(x => x.Id),
                           CombineSensitivities = l.CombineSensitivities.Select(x => x.Id),
                           CombineTravelFees = l.CombineTravelFees.Select(x => x.Id),
                       };
            };
        }

        /// <summary>
        /// Applies the compare shape to active rules only, so inactive rules never take part in the
        /// comparison.
        /// </summary>
        public IQueryable<ModifierRuleDTO> GetRulesToCompare()
        {
            return CompareProjection().Invoke(GetActives());
        }

        /// <summary>
        /// Active rules in the narrow list shape.
        /// </summary>
        public IQueryable<ModifierRuleDTO> GetActiveModifierRules()
        {
            return Projection().Invoke(GetActives());
        }

        /// <summary>
        /// Active rules in the full shape, including all id lists.
        /// </summary>
        public IQueryable<ModifierRuleDTO> GetActiveModifierRulesWithRelations()
        {
            return ProjectionWithRelations().Invoke(GetActives());
        }

        /// <summary>
        /// Every rule from GetAll(false) in the narrow list shape, unlike the Active variants
        /// above.
        /// </summary>
        public IQueryable<ModifierRuleDTO> GetAllModifierRules()
        {
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// Same base query as GetAllModifierRules, but it returns the entities unprojected for
        /// callers that need navigation properties.
        /// </summary>
        public IQueryable<BillingModifierRule> GetAllModifierRulesEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// The entity from GetById goes straight into the DTO constructor; that constructor does
        /// the mapping.
        /// </summary>
        public ModifierRuleDTO GetByIdModifierRule(int id)
        {
            return new ModifierRuleDTO(GetById(id));
        }
        /// <summary>
        /// Builds a new rule from the DTO and persists it with the base Insert, returning that
        /// call's int result.
        /// </summary>
        public int InsertModifierRule(ModifierRuleDTO param)
        {
            // These DAOs and repositories are created on this DAO's _context, so the related
            // entities they load come from the same context as the rule being inserted.
            DAOBillType billTypeDao = new DAOBillType(_context);
            DAOPayer payerDao = new DAOPayer(_context);
            DAOModifier modifierDao = new DAOModifier(_context);
            var clientDao = _context.GetRepository<Client>();
            var patientDao = _context.GetRepository<Patient>();

            BillingModifierRule newRule = new BillingModifierRule();
            newRule.Name = param.Name;
            newRule.Active = param.Active;
            newRule.BillToInsurance = param.BillToInsurance;
            newRule.BillToClient = param.BillToClient;
            newRule.BillToPatient = param.BillToPatient;
            newRule.AllBillTypes = param.AllBillTypes;
            newRule.AllPayers = param.AllPayers;
            newRule.AllClients = param.AllClients;
            newRule.AllPatients = param.AllPatients;

            newRule.EffectiveDate = param.EffectiveDate;
            newRule.AmountDays = param.AmountDays;
            newRule.Comments = param.Comments;
            newRule.Charge = param.Charge;
            newRule.TestId = param.TestId;
            newRule.AdditionalFeeId = param.AdditionalFeeId;
            newRule.ProcedureId = param.ProcedureId;
            newRule.TravelFeeId = param.TravelFeeId;
            newRule.OrganismId = param.OrganismId;
            newRule.SensitivityId = param.SensitivityId;
            newRule.BillingRuleId = param.BillingRuleId;

            // Each id in a param list costs one GetById call, and the result is appended to the
            // new rule. The guard tests the new entity's collection, not the param list, so a null
            // param list would fail in the foreach.
            if (newRule.BillTypes != null)
            {
                foreach (int t in param.BillTypes)
                {
                    newRule.BillTypes.Add(billTypeDao.GetById(t));
                }
            }

            if (newRule.Payers != null)
            {
                foreach (int t in param.Payers)
                {
                    newRule.Payers.Add(payerDao.GetById(t));
                }
            }

            if (newRule.Clients != null)
            {
                foreach (int t in param.Clients)
                {
                    newRule.Clients.Add(clientDao.GetById(t));
                }
            }

            if (newRule.Patients != null)
            {
                foreach (int t in param.Patients)
                {
                    newRule.Patients.Add(patientDao.GetById(t));
                }
            }

            if (newRule.Modifiers != null)
            {
                foreach (int t in param.Modifiers)
                {
                    newRule.Modifiers.Add(modifierDao.GetById(t));
                }
            }

            // Only the scalar fields and the five selection lists (bill types, payers, clients,
            // patients, modifiers) are set here. Combine lists and CPT codes are handled by
            // UpdateModifierRule and UpdateModifierRuleRelations.
            return Insert(newRule);
        }
        /// <summary>
        /// Overwrites every scalar field from the DTO, reconciles every relation list, saves with
        /// one Update, and returns a DTO built from the saved entity.
        /// </summary>
        public ModifierRuleDTO UpdateModifierRule(ModifierRuleDTO param)
        {
            BillingModifierRule result = GetById(param.Id);

            // Raised when GetById yields null, that is, when no rule has param.Id.
            if (result is null)
                throw new ArgumentNullException("modifierRule");

            result.Id = param.Id;
            result.Active = param.Active;

            result.Name = param.Name;

            result.BillToInsurance = param.BillToInsurance;
            result.BillToClient = param.BillToClient;
            result.BillToPatient = param.BillToPatient;

            result.AllBillTypes = param.AllBillTypes;
            result.AllPayers = param.AllPayers;
            result.AllClients = param.AllClients;
            result.AllPatients = param.AllPatients;

            result.EffectiveDate = param.EffectiveDate;
            result.AmountDays = param.AmountDays;
            result.Comments = param.Comments;
            result.Charge = param.Charge;
            result.TestId = param.TestId;
            result.AdditionalFeeId = param.AdditionalFeeId;
            result.ProcedureId = param.ProcedureId;
            result.TravelFeeId = param.TravelFeeId;
            result.OrganismId = param.OrganismId;
            result.SensitivityId = param.SensitivityId;
            result.BillingRuleId = param.BillingRuleId;


            // The relation syncs run after the scalar copy and before Update at the end. Each one
            // edits the tracked entity's collections in memory, and Update then persists them all
            // together.
            UpdateBillTypes(result, param);

            UpdatePayers(result, param);

            UpdateClients(result, param);

            UpdatePatients(result, param);

            UpdateModifiers(result, param);

            // Unlike the other lists, CPT codes are changed by inserting and deleting join rows on
            // the context directly.
            UpdateCptCodes(result, param);

            UpdateCombineTests(result, param);
            UpdateCombineAdditionalFees(result, param);
            UpdateCombineProcedures(result, param);
            UpdateCombineTravelFees(result, param);
            UpdateCombineOrganisms(result, param);
            UpdateCombineSensitivities(result, param);

            Update(result);

            // Built from the updated entity, so it reflects the collections as reconciled above.
            return new ModifierRuleDTO(result);
        }
        /// <summary>
        /// Same relation reconciliation and Update as UpdateModifierRule, but it leaves name,
        /// flags, charge and other scalar fields untouched and returns nothing.
        /// </summary>
        public void UpdateModifierRuleRelations(ModifierRuleDTO param)
        {
            BillingModifierRule result = GetById(param.Id);

            if (result is null)
                throw new ArgumentNullException("modifierRule");

            UpdateBillTypes(result, param);

            UpdatePayers(result, param);

            UpdateClients(result, param);

            UpdatePatients(result, param);

            UpdateModifiers(result, param);

            UpdateCptCodes(result, param);

            UpdateCombineTests(result, param);
            UpdateCombineAdditionalFees(result, param);
            UpdateCombineProcedures(result, param);
            UpdateCombineTravelFees(result, param);
            UpdateCombineOrganisms(result, param);
            UpdateCombineSensitivities(result, param);

            Update(result);
        }

        /// <summary>
        /// Makes entity.BillTypes match dto.BillTypes by id. For example, with linked ids {1,2,3}
        /// and DTO ids {2,3,4}, dbIds holds entities 2 and 3 and entity 1 is removed. Id 4 is then
        /// fetched and added, leaving {2,3,4}. Every sibling Update* method below uses this same
        /// pattern.
        /// </summary>
        private void UpdateBillTypes(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOBillType daoBillTypes = new DAOBillType(_context);

            // Related entities the DTO still lists; these stay linked.
            var dbIds = entity.BillTypes
                .Where(x => dto.BillTypes.Contains(x.Id)).ToList();

            // Except compares the very instances taken from the same collection. ToList takes a
            // snapshot, so the removal loop does not enumerate the collection it is modifying.
            var removeEntities = entity.BillTypes
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.BillTypes.Remove(remove);
            }

            // DTO ids not yet linked. Except also drops duplicates, so an id repeated in the DTO
            // is added only once. The DTO list must be non-null, since Except throws on a null
            // source.
            var dbNotIds = dto.BillTypes
                .Except(dbIds.Select(x => x.Id)).ToList();

            // All missing ids are loaded in one GetById(list, false) call rather than one lookup
            // per id.
            var insertEntities = daoBillTypes.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.BillTypes.Add(inserts);
            }
        }
        /// <summary>
        /// Payers, reconciled with the same remove-then-add pattern through DAOPayer.
        /// </summary>
        private void UpdatePayers(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOPayer daoDao = new DAOPayer(_context);

            var dbIds = entity.Payers
                .Where(x => dto.Payers.Contains(x.Id)).ToList();

            var removeEntities = entity.Payers
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.Payers.Remove(remove);
            }

            var dbNotIds = dto.Payers
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.Payers.Add(inserts);
            }
        }
        /// <summary>
        /// Clients, through the context's generic repository instead of a dedicated DAO.
        /// </summary>
        private void UpdateClients(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var daoDao = _context.GetRepository<Client>();

            var dbIds = entity.Clients
                .Where(x => dto.Clients.Contains(x.Id)).ToList();

            var removeEntities = entity.Clients
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.Clients.Remove(remove);
            }

            var dbNotIds = dto.Clients
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.Clients.Add(inserts);
            }
        }
        /// <summary>
        /// Patients, through the generic repository for the Patient alias declared in the
        /// namespace.
        /// </summary>
        private void UpdatePatients(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var daoDao = _context.GetRepository<Patient>();

            var dbIds = entity.Patients
                .Where(x => dto.Patients.Contains(x.Id)).ToList();

            var removeEntities = entity.Patients
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.Patients.Remove(remove);
            }

            var dbNotIds = dto.Patients
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.Patients.Add(inserts);
            }
        }
        /// <summary>
        /// Modifiers, loaded through DAOModifier.
        /// </summary>
        private void UpdateModifiers(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOModifier modifierDao = new DAOModifier(_context);

            var dbIds = entity.Modifiers
                .Where(x => dto.Modifiers.Contains(x.Id)).ToList();

            var removeEntities = entity.Modifiers
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.Modifiers.Remove(remove);
            }

            var dbNotIds = dto.Modifiers
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = modifierDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.Modifiers.Add(inserts);
            }
        }
        /// <summary>
        /// CptCodes holds M2MBillingModifierRuleCptCode join rows, which are matched on
        /// BillingCptCodeId rather than on entity instances. For example, with rows for codes
        /// {10,11} and DTO codes {11,12}, the row for 10 is deleted and a row for 12 is inserted.
        /// </summary>
        private void UpdateCptCodes(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var cptCodes = entity.CptCodes.ToList();
            var cptCodesId = cptCodes.Select(t => t.BillingCptCodeId).ToList();
            var cptCodesDto = dto.CptCodes.ToList();
            var insertList = cptCodesDto.Except(cptCodesId).ToList();

            // Single requires exactly one row with this code id for this rule; zero or several
            // matches make it throw.
            foreach (var cptCodeId in cptCodesId.Except(cptCodesDto).ToList())
            {
                var cptCodeToDelete = cptCodes.Single(x => x.BillingCptCodeId == cptCodeId && x.ModifierRuleId == entity.Id);
                _context.Delete(cptCodeToDelete);
            }

            foreach (int insert in insertList)
            {
                // The new join row is keyed by the code id and entity.Id, so the rule must already
                // have its id, which holds here because both callers load it by id.
                M2MBillingModifierRuleCptCode newCptCode = new M2MBillingModifierRuleCptCode { BillingCptCodeId = insert, ModifierRuleId = entity.Id };

                _context.Insert(newCptCode);
            }
        }

        /// <summary>
        /// Combined tests, through the generic Test repository.
        /// </summary>
        private void UpdateCombineTests(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var daoDao = _context.GetRepository<Test>();

            var dbIds = entity.CombineTests
                .Where(x => dto.CombineTests.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineTests
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineTests.Remove(remove);
            }

            var dbNotIds = dto.CombineTests
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineTests.Add(inserts);
            }
        }
        /// <summary>
        /// Combined additional fees, loaded through DAOAditionalFee.
        /// </summary>
        private void UpdateCombineAdditionalFees(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOAditionalFee daoDao = new DAOAditionalFee(_context);

            var dbIds = entity.CombineAdditionalFees
                .Where(x => dto.CombineAdditionalFees.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineAdditionalFees
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineAdditionalFees.Remove(remove);
            }

            var dbNotIds = dto.CombineAdditionalFees
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineAdditionalFees.Add(inserts);
            }
        }

        /// <summary>
        /// Combined procedures, through the repository for the microbiology Procedure entity named
        /// in full.
        /// </summary>
        private void UpdateCombineProcedures(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var daoDao = _context.GetRepository<Domain.Data.Entities.Results.Microbiology.Procedures.Procedure>();

            var dbIds = entity.CombineProcedures
                .Where(x => dto.CombineProcedures.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineProcedures
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineProcedures.Remove(remove);
            }

            var dbNotIds = dto.CombineProcedures
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineProcedures.Add(inserts);
            }
        }
        /// <summary>
        /// Combined travel fees, loaded through DAOTravelFee.
        /// </summary>
        private void UpdateCombineTravelFees(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOTravelFee daoDao = new DAOTravelFee(_context);

            var dbIds = entity.CombineTravelFees
                .Where(x => dto.CombineTravelFees.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineTravelFees
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineTravelFees.Remove(remove);
            }

            var dbNotIds = dto.CombineTravelFees
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineTravelFees.Add(inserts);
            }
        }
        /// <summary>
        /// Combined organisms, through the generic Organism repository.
        /// </summary>
        private void UpdateCombineOrganisms(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            var daoDao = _context.GetRepository<Organism>();

            var dbIds = entity.CombineOrganisms
                .Where(x => dto.CombineOrganisms.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineOrganisms
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineOrganisms.Remove(remove);
            }

            var dbNotIds = dto.CombineOrganisms
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineOrganisms.Add(inserts);
            }
        }
        /// <summary>
        /// Combined sensitivities, loaded through DAOSensitivity. This is the last relation
        /// UpdateModifierRule syncs before calling Update.
        /// </summary>
        private void UpdateCombineSensitivities(BillingModifierRule entity, ModifierRuleDTO dto)
        {
            DAOSensitivity daoDao = new DAOSensitivity(_context);

            var dbIds = entity.CombineSensitivities
                .Where(x => dto.CombineSensitivities.Contains(x.Id)).ToList();

            var removeEntities = entity.CombineSensitivities
                .Except(dbIds).ToList();

            foreach (var remove in removeEntities)
            {
                entity.CombineSensitivities.Remove(remove);
            }

            var dbNotIds = dto.CombineSensitivities
                .Except(dbIds.Select(x => x.Id)).ToList();

            var insertEntities = daoDao.GetById(dbNotIds, false).ToList();

            foreach (var inserts in insertEntities)
            {
                entity.CombineSensitivities.Add(inserts);
            }
        }
    }
}
