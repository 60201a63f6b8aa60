/*
 * Reads, searches, inserts and updates billing price rules. Every read starts from the base DAO's
 * GetAll(false), GetActives or GetById, and is either returned as entities or passed through one
 * of two projection functions that add a Select to the query. The two search methods find the
 * rules that apply to a set of charged items. GetPriceRuleByClientAndCharges matches client-billed
 * rules by charge kind. GetFilterData matches by bill target, bill type, payer, client, patient
 * and item ids. Writes copy the DTO's scalar fields onto the entity and resolve its linked ids
 * through helper DAOs and repositories built on the same _context, then call the base Insert or
 * Update.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    using Patient = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient;
    /// <summary>
    /// Inherits query and persistence helpers from DAO&lt;BillingPriceRule&gt;. The code here uses
    /// its GetAll, GetActives, GetById, Insert, Update and the shared _context field.
    /// </summary>
    public class DAOPriceRule : DAO<BillingPriceRule>, IDAOPriceRule
    {
        /// <summary>
        /// Only forwards the connection settings to the base class and adds no state of its own.
        /// </summary>
        public DAOPriceRule(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Forwards an existing EfUnitOfWork to the base class. _context is that unit of work, and
        /// the write methods later hand it to DAOBillType, DAOPayer and the generic repositories.
        /// </summary>
        public DAOPriceRule(EfUnitOfWork context) : base(context)
        {
        }
        /// <summary>
        /// GetAllPriceRuleEntities
        /// </summary>
        /// <returns>IQueryable of BillingPriceRule</returns>
        public IQueryable<BillingPriceRule> GetAllPriceRuleEntities()
        {
            // Returns entities with no projection, so a caller can add more filters before the
            // query is enumerated.
            return GetAll(false);
        }

        /// <summary>
        /// GetAllPriceRules
        /// </summary>
        /// <returns>IQueryable of PriceRuleDTO</returns>
        public IQueryable<PriceRuleDTO> GetAllPriceRules()
        {
            // Projection() returns a function, and invoking it on the query adds a Select. Only
            // the summary columns are read, and no related collections are loaded.
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// GetActivePriceRules
        /// </summary>
        /// <returns>IQueryable of PriceRuleDTO</returns>
        public IQueryable<PriceRuleDTO> GetActivePriceRules()
        {
            // Same summary shape as GetAllPriceRules, but it starts from the base class's
            // GetActives instead of GetAll(false).
            return Projection().Invoke(GetActives());
        }

        /// <summary>
        /// GetAllPriceRuleWithRelation
        /// </summary>
        /// <returns>IQueryable of PriceRuleDTO</returns>
        public IQueryable<PriceRuleDTO> GetAllPriceRuleWithRelation()
        {
            // Uses the enriched shape, which also carries the bill target flags, the linked ids
            // and the CPT code data, over every rule that GetAll(false) returns.
            return EnrichedProjection().Invoke(GetAll(false));
        }

        /// <summary>
        /// GetActivePriceRuleWithRelation
        /// </summary>
        /// <returns>IQueryable of PriceRuleDTO</returns>
        public IQueryable<PriceRuleDTO> GetActivePriceRuleWithRelation()
        {
            // Enriched shape restricted to the rules returned by GetActives.
            return EnrichedProjection().Invoke(GetActives());
        }

        /// <summary>
        /// Finds a Specific Price Rule
        /// </summary>
        public PriceRuleDTO GetByIdPriceRule(int id)
        {
            // Unlike the projection-based reads, this loads the entity and builds the DTO through
            // PriceRuleDTO's entity constructor.
            return new PriceRuleDTO(GetById(id));
        }

        /// <summary>
        /// Gets the comments of a Price Rule
        /// </summary>
        /// <param name="id">Price Rule Id</param>
        /// <returns>System.String</returns>
        public string GetCommentsById(int id)
        {
            // Expects id to exist, because the result of GetById is dereferenced directly to read
            // Comments.
            return GetById(id).Comments;
        }

        /// <summary>
        /// Get Price Rules by Client ans Charges
        /// </summary>
        /// <param name="chargeIds">Ids of the charged items</param> 
        /// <param name="type">Kind of charged item</param>
        /// <param name="clientId">Patient's Client Id</param>
        /// <returns>IEnumerable of PriceRuleDTO</returns>
        public IEnumerable<PriceRuleDTO> GetPriceRuleByClientAndCharges(IEnumerable<int> chargeIds, BillingCharge type, int clientId)
        {
            // Runs one branch per charge kind. Each branch filters active rules on the id column
            // for that kind, requires BillToClient, and requires AllClients or a link to clientId.
            // chargeIds are first grouped by Split(1000). SelectMany runs one query per group, and
            // AddRange enumerates them all into result. OrderByDescending on LastModifiedDate
            // orders rules only within one group's query, not across groups. Each DTO is filled
            // with just the matching item id and its CPT codes (id, code, price and quantity as
            // Units). Other DTO fields keep their defaults.
            var result = new List<PriceRuleDTO>();
            // A type that matches no case adds nothing, so the caller gets an empty list.
            switch (type)
            {
                case BillingCharge.TestOrProfile:
                    // Matches on TestId and copies TestId into the DTO. The other charge branches
                    // below repeat this shape with a different id column.
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                         GetActives().Where(x => chunkIds.Contains(x.TestId.Value)
                              && x.BillToClient
                              && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                         .OrderByDescending(x => x.LastModifiedDate)
                         .Select(x => new PriceRuleDTO()
                         {
                             TestId = x.TestId,
                             CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                             {
                                 Id = y.CptCode.Id,
                                 Code = y.CptCode.Code,
                                 Price = y.Price,
                                 Units = y.Quantity
                             }).ToList()
                         })));
                    break;
                // Same pattern keyed on AdditionalFeeId, which is the only id set on each DTO.
                case BillingCharge.AdditionalCharge:
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                            GetActives().Where(x => chunkIds.Contains(x.AdditionalFeeId.Value)
                                 && x.BillToClient
                                 && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                            .OrderByDescending(x => x.LastModifiedDate)
                            .Select(x => new PriceRuleDTO()
                            {
                                AdditionalFeeId = x.AdditionalFeeId,
                                CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.Price,
                                    Units = y.Quantity
                                }).ToList()
                            })));
                    break;
                // Same pattern keyed on ProcedureId.
                case BillingCharge.TestProfileProcedure:
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                            GetActives().Where(x => chunkIds.Contains(x.ProcedureId.Value)
                                 && x.BillToClient
                                 && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                            .OrderByDescending(x => x.LastModifiedDate)
                            .Select(x => new PriceRuleDTO()
                            {
                                ProcedureId = x.ProcedureId,
                                CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.Price,
                                    Units = y.Quantity
                                }).ToList()
                            })));
                    break;
                // Same pattern keyed on TravelFeeId.
                case BillingCharge.OrderContainerTravelFee:
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                            GetActives().Where(x => chunkIds.Contains(x.TravelFeeId.Value)
                                 && x.BillToClient
                                 && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                            .OrderByDescending(x => x.LastModifiedDate)
                            .Select(x => new PriceRuleDTO()
                            {
                                TravelFeeId = x.TravelFeeId,
                                CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.Price,
                                    Units = y.Quantity
                                }).ToList()
                            })));
                    break;
                // Same pattern keyed on OrganismId.
                case BillingCharge.Organism:
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                            GetActives().Where(x => chunkIds.Contains(x.OrganismId.Value)
                                 && x.BillToClient
                                 && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                            .OrderByDescending(x => x.LastModifiedDate)
                            .Select(x => new PriceRuleDTO()
                            {
                                OrganismId = x.OrganismId,
                                CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.Price,
                                    Units = y.Quantity
                                }).ToList()
                            })));
                    break;
                // Same pattern keyed on SensitivityId.
                case BillingCharge.Sensitivity:
                    result.AddRange(chargeIds.Split(1000).SelectMany(chunkIds =>
                            GetActives().Where(x => chunkIds.Contains(x.SensitivityId.Value)
                                 && x.BillToClient
                                 && (x.AllClients || x.Clients.Any(y => y.Id == clientId)))
                            .OrderByDescending(x => x.LastModifiedDate)
                            .Select(x => new PriceRuleDTO()
                            {
                                SensitivityId = x.SensitivityId,
                                CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO()
                                {
                                    Id = y.CptCode.Id,
                                    Code = y.CptCode.Code,
                                    Price = y.Price,
                                    Units = y.Quantity
                                }).ToList()
                            })));
                    break;
            }
            // Returns a fully built list, so no queries remain pending when the caller enumerates
            // it.
            return result;
        }
        /// <summary>
        /// Gets Price Rules for patient charge
        /// </summary>
        /// <param name="filters">Datafilter</param> 
        /// <returns>IEnumerable of PriceRuleDTO</returns>
        public IEnumerable<PriceRuleDTO> GetFilterData(PriceSearchFilterDTO filters)
        {
            // Copies the filter values into locals so the query captures plain values rather than
            // reading properties of the filters object.
            var billTo = filters.BillTo;
            var billTypeId = filters.BillTypeId;
            var payerId = filters.PayerId;
            var clientId = filters.ClientId;
            var patientId = filters.PatientId;
            // The id lists are materialized so each Contains below tests against a fixed list.
            // TestIds, AdditionalFeeIds and TravelFeeIds must not be null, because
            // Enumerable.ToList throws ArgumentNullException on a null source.
            var testIds = filters.TestIds.ToList();
            var additionalFeeIds = filters.AdditionalFeeIds.ToList();
            var travelFeeIds = filters.TravelFeeIds.ToList();

            // If billTo is 0, the rule must bill to insurance. It must also list billTypeId or
            // have AllBillTypes, and list payerId or have AllPayers; with no payerId, only
            // AllPayers rules pass. If billTo is BillingType.Client, BillToClient is required; any
            // other value requires BillToPatient. Client matching reads clientId.Value
            // unconditionally, while patient matching works like payer matching. The item must be
            // one of the given test, additional fee or travel fee ids. Procedures, organisms and
            // sensitivities are not matched here. Example: BillTo Client, ClientId 5, no PatientId
            // and TestIds [10] returns active rules with BillToClient, client 5 or AllClients,
            // AllPatients set, and TestId 10.
            return GetActives()
                    .Where(x =>
                        (billTo == 0
                            ? x.BillToInsurance
                            && (x.BillTypes.Select(y => y.Id).Contains(billTypeId.Value) || x.AllBillTypes)
                            && (payerId.HasValue ? x.Payers.Select(y => y.Id).Contains(payerId.Value) || x.AllPayers : x.AllPayers)
                            : billTo == BillingType.Client
                                ? x.BillToClient
                                : x.BillToPatient)
                        && (x.Clients.Select(y => y.Id).Contains(clientId.Value) || x.AllClients)
                        && (patientId.HasValue ? x.Patients.Select(y => y.Id).Contains(patientId.Value) || x.AllPatients : x.AllPatients)
                        && (testIds.Contains(x.TestId.Value) || additionalFeeIds.Contains(x.AdditionalFeeId.Value) || travelFeeIds.Contains(x.TravelFeeId.Value))
                     ).ToList().Select(x => new PriceRuleDTO
                     {
                         Id = x.Id,
                         TestId = x.TestId,
                         AdditionalFeeId = x.AdditionalFeeId,
                         TravelFeeId = x.TravelFeeId,
                         Price = x.Price,
                         LastModifiedDate = x.LastModifiedDate,
                         CptCodes = x.CptCodes.Select(y => new CptCodeDataDTO
                         {
                             Id = y.CptCode.Id,
                             Code = y.CptCode.Code,
                             Price = y.Price,
                             Units = y.Quantity
                         }).ToList()
                     });
        }

        /// <summary>
        /// Insert Price Rule
        /// </summary>
        public int InsertPriceRule(PriceRuleDTO p)
        {
            // All four lookups share _context, so the linked entities they return are tracked by
            // the same context that inserts the new rule.
            var daoBillType = new DAOBillType(_context);
            var daoPayer = new DAOPayer(_context);
            var clientsRepo = _context.GetRepository<Client>();
            var patientsRepo = _context.GetRepository<Patient>();

            // Copies every scalar field from the DTO. Id is not set here because it comes from the
            // store.
            BillingPriceRule entity = new BillingPriceRule
            {
                Name = p.Name,
                BillToInsurance = p.BillToInsurance,
                BillToClient = p.BillToClient,
                BillToPatient = p.BillToPatient,
                AllBillTypes = p.AllBillTypes,
                AllPayers = p.AllPayers,
                AllClients = p.AllClients,
                AllPatients = p.AllPatients,
                Charge = p.Charge,
                EffectiveDate = p.EffectiveDate,
                Price = p.Price,
                Comments = p.Comments,
                Active = p.Active,
                TestId = p.TestId,
                AdditionalFeeId = p.AdditionalFeeId,
                ProcedureId = p.ProcedureId,
                TravelFeeId = p.TravelFeeId,
                OrganismId = p.OrganismId,
                SensitivityId = p.SensitivityId
            };


            // A null BillTypes list leaves the collection unassigned. Otherwise each id is fetched
            // with its own GetById call, in list order.
            if (p.BillTypes != null)
            {
                var billTypes = new List<BillingBillType>();
                foreach (var id in p.BillTypes)
                {
                    billTypes.Add(daoBillType.GetById(id));
                }
                entity.BillTypes = billTypes;
            }

            // Payers are resolved the same way, one DAOPayer lookup per id.
            if (p.Payers != null)
            {
                var payers = new List<BillingPayer>();
                foreach (var id in p.Payers)
                {
                    payers.Add(daoPayer.GetById(id));
                }
                entity.Payers = payers;
            }

            // Clients are looked up through the context's generic Client repository.
            if (p.Clients != null)
            {
                var client = new List<Client>();
                foreach (var id in p.Clients)
                {
                    client.Add(clientsRepo.GetById(id));
                }
                entity.Clients = client;
            }

            // Patients are looked up through the generic repository for the Patient alias declared
            // above.
            if (p.Patients != null)
            {
                var patient = new List<Patient>();
                foreach (var id in p.Patients)
                {
                    patient.Add(patientsRepo.GetById(id));
                }
                entity.Patients = patient;
            }

            // The returned entity.Id is read after Insert, so it holds the stored key only once
            // Insert has persisted the rule.
            Insert(entity);
            return entity.Id;
        }

        public PriceRuleDTO UpdatePriceRule(PriceRuleDTO p)
        {
            // A missing rule ends the update with ArgumentNullException named "priceRules" before
            // any field is touched.
            var entity = GetById(p.Id);
            if (entity == null)
            {
                throw new ArgumentNullException("priceRules");
            }
            // This is a full overwrite, not a patch. Example: a DTO whose TestId is null clears an
            // existing TestId, and a DTO with Active false deactivates the rule.
            entity.Name = p.Name;
            entity.BillToInsurance = p.BillToInsurance;
            entity.BillToClient = p.BillToClient;
            entity.BillToPatient = p.BillToPatient;
            entity.AllBillTypes = p.AllBillTypes;
            entity.AllPayers = p.AllPayers;
            entity.AllClients = p.AllClients;
            entity.AllPatients = p.AllPatients;
            entity.Charge = p.Charge;
            entity.EffectiveDate = p.EffectiveDate;
            entity.Price = p.Price;
            entity.Comments = p.Comments;
            entity.Active = p.Active;
            entity.TestId = p.TestId;
            entity.AdditionalFeeId = p.AdditionalFeeId;
            entity.ProcedureId = p.ProcedureId;
            entity.TravelFeeId = p.TravelFeeId;
            entity.OrganismId = p.OrganismId;
            entity.SensitivityId = p.SensitivityId;

            // The links are reconciled before Update, so a single Update call carries both the
            // scalar and the link changes. Unlike InsertPriceRule, these helpers call Contains on
            // dto.BillTypes, Payers, Clients and Patients, so none of them may be null here.
            UpdateBillTypes(entity, p);
            UpdatePayers(entity, p);
            UpdateClients(entity, p);
            UpdatePatients(entity, p);

            Update(entity);

            // The returned DTO is built from the entity after the update, not echoed from the
            // input.
            return new PriceRuleDTO(entity);
        }

        /// <summary>
        /// Changes only Comments and leaves every other field and link as stored. It expects id to
        /// exist, because the result of GetById is not checked.
        /// </summary>
        public void UpdateComment(int id, string comment)
        {
            var entity = GetById(id);
            entity.Comments = comment;
            Update(entity);
        }

        #region BillTypes
        /// <summary>
        /// Reconciles the rule's bill types with dto.BillTypes in three steps: keep those whose id
        /// is still listed, remove the rest, and add the newly listed ones. Example: current
        /// {1,2,3} and DTO {2,3,4} gives kept {2,3}, removes 1, and fetches and adds 4. Because the
        /// kept list holds the same instances as the collection, Except can match them by
        /// reference. Except also returns distinct ids, so a duplicated DTO id is added once.
        /// </summary>
        private void UpdateBillTypes(BillingPriceRule entity, PriceRuleDTO dto)
        {
            var dao = new DAOBillType(_context);

            // Keep      
            var rule = entity.BillTypes.Where(x => dto.BillTypes.Contains(x.Id)).ToList();

            // Remove
            foreach (var r in entity.BillTypes.Except(rule).ToList())
            {
                entity.BillTypes.Remove(r);
            }

            // Insert        
            var ids = dto.BillTypes.Except(rule.Select(x => x.Id)).ToList();
            // Fetches all the new ids in one GetById call on the list, rather than one call per id
            // as InsertPriceRule does.
            foreach (var r in dao.GetById(ids).ToList())
            {
                entity.BillTypes.Add(r);
            }

        }
        #endregion

        #region Payers
        /// <summary>
        /// Same keep, remove and add reconciliation for payers, with DAOPayer loading the added
        /// ids.
        /// </summary>
        private void UpdatePayers(BillingPriceRule entity, PriceRuleDTO dto)
        {
            var dao = new DAOPayer(_context);

            // Keep      
            var rule = entity.Payers.Where(x => dto.Payers.Contains(x.Id)).ToList();

            // Remove
            foreach (var r in entity.Payers.Except(rule).ToList())
            {
                entity.Payers.Remove(r);
            }

            // Insert        
            var ids = dto.Payers.Except(rule.Select(x => x.Id)).ToList();
            foreach (var r in dao.GetById(ids).ToList())
            {
                entity.Payers.Add(r);
            }

        }
        #endregion

        #region Clients
        /// <summary>
        /// Same reconciliation for clients, with the added ids loaded through the generic Client
        /// repository.
        /// </summary>
        private void UpdateClients(BillingPriceRule entity, PriceRuleDTO dto)
        {
            var repo = _context.GetRepository<Client>();
            // Keep      
            var rule = entity.Clients.Where(x => dto.Clients.Contains(x.Id)).ToList();

            // Remove
            foreach (var r in entity.Clients.Except(rule).ToList())
            {
                entity.Clients.Remove(r);
            }

            // Insert
            var ids = dto.Clients.Except(rule.Select(x => x.Id)).ToList();
            foreach (var r in repo.GetById(ids).ToList())
            {
                entity.Clients.Add(r);
            }
        }
        #endregion

        #region Patients
        /// <summary>
        /// Same reconciliation for patients, with the added ids loaded through the generic Patient
        /// repository.
        /// </summary>
        private void UpdatePatients(BillingPriceRule entity, PriceRuleDTO dto)
        {
            var repo = _context.GetRepository<Patient>();
            // Keep      
            var rule = entity.Patients.Where(x => dto.Patients.Contains(x.Id)).ToList();

            // Remove
            foreach (var r in entity.Patients.Except(rule).ToList())
            {
                entity.Patients.Remove(r);
            }

            // Insert        
            var ids = dto.Patients.Except(rule.Select(x => x.Id)).ToList();
            foreach (var r in repo.GetById(ids).ToList())
            {
                entity.Patients.Add(r);
            }
        }

        #endregion

        #region Projections

        /// <summary>
        /// The function receives an IQueryable, so its Select lambda becomes part of the query
        /// instead of running in memory. Item takes the name of the navigation that matches Charge.
        /// Example: Charge = Organism gives Organism.Name, and any unlisted Charge gives "". Unlike
        /// EnrichedProjection, these branches have no null checks on the navigation.
        /// </summary>
        public static Func<IQueryable<BillingPriceRule>, IQueryable<PriceRuleDTO>> Projection()
        {
            return t => t.Select(l => new PriceRuleDTO()
            {
                Id = l.Id,
                Name = l.Name,
                Charge = l.Charge,
                Price = l.Price,
                Item = l.Charge == BillingCharge.TestOrProfile ? l.Test.Name : l.Charge == BillingCharge.AdditionalCharge ? l.AdditionalFee.Name : l.Charge == BillingCharge.TestProfileProcedure ? l.Procedure.Name : l.Charge == BillingCharge.OrderContainerTravelFee ? l.TravelFee.Name : l.Charge == BillingCharge.Organism ? l.Organism.Name : l.Charge == BillingCharge.Sensitivity ? l.Sensitivity.Name : "",
                Active = l.Active

            });
        }
        /// <summary>
        /// Carries every editable field, the linked bill type, payer, client and patient ids,
        /// LastModifiedDate and CPT code data. Each Item branch also requires its navigation to be
        /// non-null, so a rule whose item link is missing gets "". The linked id lists and CPT
        /// codes are left as projected sequences and are not materialized with ToList.
        /// </summary>
        public static Func<IQueryable<BillingPriceRule>, IQueryable<PriceRuleDTO>> EnrichedProjection()
        {
            return t => t.Select(l => new PriceRuleDTO()
            {
                Id = l.Id,
                Name = l.Name,
                BillToInsurance = l.BillToInsurance,
                BillToClient = l.BillToClient,
                BillToPatient = l.BillToPatient,
                EffectiveDate = l.EffectiveDate,
                Price = l.Price,
                Charge = l.Charge,
                Comments = l.Comments,
                AllBillTypes = l.AllBillTypes,
                AllPayers = l.AllPayers,
                AllClients = l.AllClients,
                AllPatients = l.AllPatients,
                Active = l.Active,
                TestId = l.TestId,
                AdditionalFeeId = l.AdditionalFeeId,
                ProcedureId = l.ProcedureId,
                TravelFeeId = l.TravelFeeId,
                OrganismId = l.OrganismId,
                SensitivityId = l.SensitivityId,
                Item = l.Charge == BillingCharge.TestOrProfile && l.Test != null ? l.Test.Name : l.Charge == BillingCharge.AdditionalCharge && l.AdditionalFee != null ? l.AdditionalFee.Name : l.Charge == BillingCharge.TestProfileProcedure && l.Procedure != null ? l.Procedure.Name : l.Charge == BillingCharge.OrderContainerTravelFee && l.TravelFee != null ? l.TravelFee.Name : l.Charge == BillingCharge.Organism && l.Organism != null ? l.Organism.Name : l.Charge == BillingCharge.Sensitivity && l.Sensitivity != null ? l.Sensitivity.Name : "",

                BillTypes = l.BillTypes.Select(s => s.Id),
                Payers = l.Payers.Select(s => s.Id),
                Clients = l.Clients.Select(s => s.Id),
                Patients = l.Patients.Select(s => s.Id),
                LastModifiedDate = l.LastModifiedDate,
                CptCodes = l.CptCodes.Select(y => new CptCodeDataDTO
                {
                    Id = y.CptCode.Id,
                    Code = y.CptCode.Code,
                    Price = y.Price,
                    Units = y.Quantity
                })

            });
        }

        #endregion
    }
}
