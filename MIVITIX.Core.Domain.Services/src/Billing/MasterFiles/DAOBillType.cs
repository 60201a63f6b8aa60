/*
 * Reads and writes bill type records through the generic DAO base, returning them either as
 * entities or as BillTypeDTO projections. Reads apply a static projection function to an
 * IQueryable, so the Select runs in the database, while the id-list helpers load their results at
 * once. Inserts and updates copy scalar fields and the nested RequiredInfo from a DTO. They then
 * resolve payer and travel fee ids into entities through DAOPayer and DAOTravelFee, both built on
 * the same _context. Updates make the payer and travel fee collections match the DTO's id lists
 * before persisting.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    /// Builds on DAO&lt;BillingBillType&gt;: its GetAll, GetActives, GetById, Insert and Update and
    /// the inherited _context are used throughout.
    /// </summary>
    public class DAOBillType : DAO<BillingBillType>, IDAOBillType
    {
        public DAOBillType(string connectionString, SqlConfiguration configuration) : base(connectionString,
            configuration)
        {
        }

        /// <summary>
        /// Lets several DAOs work on one EfUnitOfWork, the same way this class builds DAOPayer and
        /// DAOTravelFee on its own _context.
        /// </summary>
        public DAOBillType(EfUnitOfWork context) : base(context)
        {
        }

        #region public methods

        public IQueryable<BillingBillType> GetAllBillTypeEntities()
        {
            return GetAll();
        }

        /// <summary>
        /// Applies the light Projection to GetActives, so only its six fields are filled; the query
        /// stays deferred until the caller enumerates it.
        /// </summary>
        public IQueryable<BillTypeDTO> GetActivesBillTypes()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// Same light projection as GetActivesBillTypes, but over GetAll, so inactive bill types
        /// are included.
        /// </summary>
        public IQueryable<BillTypeDTO> GetAllBillTypes()
        {
            return Projection()(GetAll());
        }

        public BillTypeDTO GetByIdBillType(int id)
        {
            // Maps a loaded entity through the BillTypeDTO constructor rather than a projection,
            // so the whole entity is fetched first.
            return new BillTypeDTO(GetById(id));
        }

        public BillTypeDTO GetByIdProjection(int id)
        {
            // Filters by id before FullProjection, so only one row's columns plus its payer and
            // travel fee ids are selected; FirstOrDefault yields null when no bill type has this
            // id.
            return FullProjection()(GetAll(true).Where(x => x.Id == id)).FirstOrDefault();
        }

        public BillTypeDTO GetCommentsById(int id)
        {
            var entity = GetById(id);
            // Only Comments and Description are set; every other DTO field keeps its default
            // value.
            var dto = new BillTypeDTO
            {
                Comments = entity.Comments,
                Description = entity.Description
            };
            return dto;
        }

        public IEnumerable<int> GetTravelFeesByBillTypeId(int billTypeId)
        {
            // Starts from active bill types, so an inactive or unknown id yields an empty list
            // rather than an error.
            return _context.GetRepository<BillingBillType>().GetActives().Include(x => x.TravelFees)
                .Where(x => x.Id == billTypeId)
                .SelectMany(x => x.TravelFees).Select(x => x.Id)
                .ToList();
        }

        public IEnumerable<int> GetPayersByBillTypeId(int billTypeId)
        {
            // Unlike GetTravelFeesByBillTypeId, this starts from GetAll, so the payers of an
            // inactive bill type are still returned.
            return _context.GetRepository<BillingBillType>().GetAll().Include(x => x.Payers)
                .Where(x => x.Id == billTypeId)
                .SelectMany(x => x.Payers).Select(x => x.Id)
                .ToList();
        }

        public IEnumerable<int> GetOrderIdsByBillTypeIds(IEnumerable<int> billTypeIds)
        {
            // Collects distinct order ids from active order-billing links whose billing record
            // points at any of the given bill types. An empty id list gives an empty result.
            // Example: links (order 7, type 1), (7, 2) and (9, 3) with ids {1, 2} give [7].
            return _context.GetRepository<M2MOrderBillingInformation>().GetActives()
                .Where(x => billTypeIds.Contains(x.Billing.BillTypeId))
                .Select(x => x.OrderId)
                .Distinct()
                .ToList();
        }

        public int InsertBillType(BillTypeDTO billTypeProjection)
        {
            // Both helper DAOs share _context, so the payers and travel fees they load belong to
            // the same unit of work that inserts the bill type.
            var payerDAO = new DAOPayer(_context);
            var travelFeeDAO = new DAOTravelFee(_context);
            // Description and Comments are not copied, and neither is
            // RequiredInfo.InsuredZipCodeExtra; those are written by UpdateComments and
            // UpdateRequiredInfo.
            var entity = new BillingBillType
            {
                Code = billTypeProjection.Code,
                Name = billTypeProjection.Name,
                PaymentLevel = billTypeProjection.PaymentLevel,
                Format = billTypeProjection.Format,
                PaymentReceipt = billTypeProjection.PaymentReceipt,
                ClaimIndicator = billTypeProjection.ClaimIndicator,
                TOS = billTypeProjection.TOS,
                POS = billTypeProjection.POS,
                ProviderId = billTypeProjection.ProviderId,
                SubmitterId = billTypeProjection.SubmitterId,
                InterchangeSenderId = billTypeProjection.InterchangeSenderId,
                InterchangeReceiverId = billTypeProjection.InterchangeReceiverId,
                ApplicationReceiverCode = billTypeProjection.ApplicationReceiverCode,
                ApplicationSenderCode = billTypeProjection.ApplicationSenderCode,
                MultiplePayer = billTypeProjection.MultiplePayer,
                UseCPTCode = billTypeProjection.UseCPTCode,
                GenerateWaver = billTypeProjection.GenerateWaver,
                BillFinalsOnly = billTypeProjection.BillFinalsOnly,
                PrintSignature = billTypeProjection.PrintSignature,
                MedicalNecessity = billTypeProjection.MedicalNecessity,
                HCFA = billTypeProjection.HCFA,
                ClearingHouseId = billTypeProjection.ClearingHouseId,
                Active = billTypeProjection.Active,
                AllPayers = billTypeProjection.AllPayers,
                RequiredInfo = new RequiredInfo
                {
                    PatientBirthdate = billTypeProjection.RequiredInfo.PatientBirthdate,
                    PatientGender = billTypeProjection.RequiredInfo.PatientGender,
                    PatientEmployer = billTypeProjection.RequiredInfo.PatientEmployer,
                    PatientPhone = billTypeProjection.RequiredInfo.PatientPhone,
                    InsuredAddress = billTypeProjection.RequiredInfo.InsuredAddress,
                    InsuranceId = billTypeProjection.RequiredInfo.InsuranceId,
                    InsuranceGroup = billTypeProjection.RequiredInfo.InsuranceGroup,
                    InsuredsGender = billTypeProjection.RequiredInfo.InsuredsGender,
                    RelationshipInsured = billTypeProjection.RequiredInfo.RelationshipInsured,
                    InsurancePlan = billTypeProjection.RequiredInfo.InsurancePlan,
                    Attorney = billTypeProjection.RequiredInfo.Attorney,
                    AttorneysAddress = billTypeProjection.RequiredInfo.AttorneysAddress,
                    DateOfInjury = billTypeProjection.RequiredInfo.DateOfInjury,
                    OrderingPhysician = billTypeProjection.RequiredInfo.OrderingPhysician,
                    PhisiciansAddress = billTypeProjection.RequiredInfo.PhisiciansAddress,
                    ProviderID = billTypeProjection.RequiredInfo.ProviderID,
                    NPI = billTypeProjection.RequiredInfo.NPI,
                    UPIN = billTypeProjection.RequiredInfo.UPIN,
                    OrderDate = billTypeProjection.RequiredInfo.OrderDate,
                    NumberOfDiagnoses = billTypeProjection.RequiredInfo.NumberOfDiagnoses,
                    Active = billTypeProjection.RequiredInfo.Active
                }
            };

            // A null Payers list leaves the new entity's payers unset. Otherwise each id is looked
            // up with its own GetById call.
            if (billTypeProjection.Payers != null)
            {
                var payers = new List<BillingPayer>();
                foreach (var payerId in billTypeProjection.Payers)
                {
                    payers.Add(payerDAO.GetById(payerId));
                }

                entity.Payers = payers;
            }


            // TravelFees is enumerated without a null check, so callers must supply a list, even
            // an empty one.
            foreach (var travelFeeId in billTypeProjection.TravelFees)
            {
                entity.TravelFees.Add(travelFeeDAO.GetById(travelFeeId));
            }

            return Insert(entity);
        }

        public BillTypeDTO UpdateBillType(BillTypeDTO model)
        {
            var billtype = GetById(model.Id);

            // A missing id raises ArgumentNullException with parameter name "entity" instead of
            // returning null.
            if (billtype == null)
            {
                throw new ArgumentNullException("entity");
            }

            // Copies every scalar except Description and Comments, which only UpdateComments
            // writes. RequiredInfo.InsuredZipCodeExtra is also left alone here and is set only by
            // UpdateRequiredInfo.
            billtype.Code = model.Code;
            billtype.Name = model.Name;
            billtype.PaymentLevel = model.PaymentLevel;
            billtype.Format = model.Format;
            billtype.PaymentReceipt = model.PaymentReceipt;
            billtype.ClaimIndicator = model.ClaimIndicator;
            billtype.TOS = model.TOS;
            billtype.POS = model.POS;
            billtype.ProviderId = model.ProviderId;
            billtype.SubmitterId = model.SubmitterId;
            billtype.InterchangeSenderId = model.InterchangeSenderId;
            billtype.InterchangeReceiverId = model.InterchangeReceiverId;
            billtype.ApplicationReceiverCode = model.ApplicationReceiverCode;
            billtype.ApplicationSenderCode = model.ApplicationSenderCode;
            billtype.MultiplePayer = model.MultiplePayer;
            billtype.UseCPTCode = model.UseCPTCode;
            billtype.GenerateWaver = model.GenerateWaver;
            billtype.BillFinalsOnly = model.BillFinalsOnly;
            billtype.PrintSignature = model.PrintSignature;
            billtype.MedicalNecessity = model.MedicalNecessity;
            billtype.HCFA = model.HCFA;
            billtype.ClearingHouseId = model.ClearingHouseId;
            billtype.AllPayers = model.AllPayers;
            billtype.Active = model.Active;
            billtype.RequiredInfo.PatientBirthdate = model.RequiredInfo.PatientBirthdate;
            billtype.RequiredInfo.PatientGender = model.RequiredInfo.PatientGender;
            billtype.RequiredInfo.PatientEmployer = model.RequiredInfo.PatientEmployer;
            billtype.RequiredInfo.PatientPhone = model.RequiredInfo.PatientPhone;
            billtype.RequiredInfo.InsuredAddress = model.RequiredInfo.InsuredAddress;
            billtype.RequiredInfo.InsuranceId = model.RequiredInfo.InsuranceId;
            billtype.RequiredInfo.InsuranceGroup = model.RequiredInfo.InsuranceGroup;
            billtype.RequiredInfo.InsuredsGender = model.RequiredInfo.InsuredsGender;
            billtype.RequiredInfo.RelationshipInsured = model.RequiredInfo.RelationshipInsured;
            billtype.RequiredInfo.InsurancePlan = model.RequiredInfo.InsurancePlan;
            billtype.RequiredInfo.Attorney = model.RequiredInfo.Attorney;
            billtype.RequiredInfo.AttorneysAddress = model.RequiredInfo.AttorneysAddress;
            billtype.RequiredInfo.DateOfInjury = model.RequiredInfo.DateOfInjury;
            billtype.RequiredInfo.OrderingPhysician = model.RequiredInfo.OrderingPhysician;
            billtype.RequiredInfo.PhisiciansAddress = model.RequiredInfo.PhisiciansAddress;
            billtype.RequiredInfo.ProviderID = model.RequiredInfo.ProviderID;
            billtype.RequiredInfo.NPI = model.RequiredInfo.NPI;
            billtype.RequiredInfo.UPIN = model.RequiredInfo.UPIN;
            billtype.RequiredInfo.OrderDate = model.RequiredInfo.OrderDate;
            billtype.RequiredInfo.NumberOfDiagnoses = model.RequiredInfo.NumberOfDiagnoses;
            billtype.RequiredInfo.Active = model.RequiredInfo.Active;

            // Collections are synced before the single Update call, so that call sees field and
            // relationship changes together.
            UpdatePayers(billtype, model);
            UpdateTravelFees(billtype, model);
            Update(billtype);

            // Maps the updated entity back through the DTO constructor, so the caller receives the
            // state after the update.
            return new BillTypeDTO(billtype);
        }

        /// <summary>
        /// Makes entity.Payers match model.Payers in two passes: first it drops payers the model no
        /// longer lists, then it loads and adds ids the entity lacks. Example: the entity has
        /// payers 1, 2 and 3 and the model lists 2 and 4; payer 2 stays, 1 and 3 are removed, and 4
        /// is loaded and added. model.Payers must not be null.
        /// </summary>
        private void UpdatePayers(BillingBillType entity, BillTypeDTO model)
        {
            var payerDAO = new DAOPayer(_context);
            // Despite its name, this list holds the payers to keep: those whose ids the model
            // still lists.
            var payersToRemove = entity.Payers
                .Where(x => model.Payers.Contains(x.Id))
                .ToList();
            // ToList takes a snapshot of the payers to drop, because removing from entity.Payers
            // while enumerating it would throw.
            foreach (var entityPayer in entity.Payers.Except(payersToRemove).ToList())
                entity.Payers.Remove(entityPayer);
            // Computed after removal, so only ids missing from the remaining payers are fetched,
            // in one batched GetById call. Except also drops duplicate ids from the model.
            var payerIds = model.Payers.Except(entity.Payers.Select(x => x.Id)).ToList();
            foreach (var payerToAdd in payerDAO.GetById(payerIds).ToList())
                entity.Payers.Add(payerToAdd);
        }

        /// <summary>
        /// Follows the same keep, remove and add sequence as UpdatePayers, applied to travel fees;
        /// the loop variables reuse the payer names.
        /// </summary>
        private void UpdateTravelFees(BillingBillType entity, BillTypeDTO model)
        {
            var travelFeeDAO = new DAOTravelFee(_context);
            var travelFeesToRemove = entity.TravelFees
                .Where(x => model.TravelFees.Contains(x.Id))
                .ToList();
            foreach (var entityPayer in entity.TravelFees.Except(travelFeesToRemove).ToList())
                entity.TravelFees.Remove(entityPayer);
            var travelFeeIds = model.TravelFees.Except(entity.TravelFees.Select(x => x.Id)).ToList();
            foreach (var payerToAdd in travelFeeDAO.GetById(travelFeeIds).ToList())
                entity.TravelFees.Add(payerToAdd);
        }

        /// <summary>
        /// Overwrites only the RequiredInfo fields, including InsuredZipCodeExtra, which
        /// UpdateBillType skips; other bill type fields and collections are unchanged.
        /// </summary>
        public void UpdateRequiredInfo(int billTypeId, BillTypeDTO model)
        {
            var billtype = GetById(billTypeId);
            billtype.RequiredInfo.PatientBirthdate = model.RequiredInfo.PatientBirthdate;
            billtype.RequiredInfo.PatientGender = model.RequiredInfo.PatientGender;
            billtype.RequiredInfo.PatientEmployer = model.RequiredInfo.PatientEmployer;
            billtype.RequiredInfo.PatientPhone = model.RequiredInfo.PatientPhone;
            billtype.RequiredInfo.InsuredAddress = model.RequiredInfo.InsuredAddress;
            billtype.RequiredInfo.InsuranceId = model.RequiredInfo.InsuranceId;
            billtype.RequiredInfo.InsuranceGroup = model.RequiredInfo.InsuranceGroup;
            billtype.RequiredInfo.InsuredsGender = model.RequiredInfo.InsuredsGender;
            billtype.RequiredInfo.RelationshipInsured = model.RequiredInfo.RelationshipInsured;
            billtype.RequiredInfo.InsurancePlan = model.RequiredInfo.InsurancePlan;
            billtype.RequiredInfo.Attorney = model.RequiredInfo.Attorney;
            billtype.RequiredInfo.AttorneysAddress = model.RequiredInfo.AttorneysAddress;
            billtype.RequiredInfo.DateOfInjury = model.RequiredInfo.DateOfInjury;
            billtype.RequiredInfo.OrderingPhysician = model.RequiredInfo.OrderingPhysician;
            billtype.RequiredInfo.PhisiciansAddress = model.RequiredInfo.PhisiciansAddress;
            billtype.RequiredInfo.ProviderID = model.RequiredInfo.ProviderID;
            billtype.RequiredInfo.NPI = model.RequiredInfo.NPI;
            billtype.RequiredInfo.UPIN = model.RequiredInfo.UPIN;
            billtype.RequiredInfo.OrderDate = model.RequiredInfo.OrderDate;
            billtype.RequiredInfo.NumberOfDiagnoses = model.RequiredInfo.NumberOfDiagnoses;
            billtype.RequiredInfo.Active = model.RequiredInfo.Active;
            billtype.RequiredInfo.InsuredZipCodeExtra = model.RequiredInfo.InsuredZipCodeExtra;
            Update(billtype);
        }


        /// <summary>
        /// Public form of the private travel fee sync: it loads the bill type by id, aligns its
        /// travel fees with model.TravelFees and saves with the base Update.
        /// </summary>
        public void UpdateTravelFees(int billTypeId, BillTypeDTO model)
        {
            var entity = GetById(billTypeId);
            var travelFeeDAO = new DAOTravelFee(_context);
            var travelFeesToRemove = entity.TravelFees
                .Where(x => model.TravelFees.Contains(x.Id))
                .ToList();
            foreach (var entityPayer in entity.TravelFees.Except(travelFeesToRemove).ToList())
                entity.TravelFees.Remove(entityPayer);
            var travelFeeIds = model.TravelFees.Except(entity.TravelFees.Select(x => x.Id)).ToList();
            foreach (var payerToAdd in travelFeeDAO.GetById(travelFeeIds).ToList())
                entity.TravelFees.Add(payerToAdd);
            Update(entity);
        }

        /// <summary>
        /// Same sync for payers, but it persists through _context.Update followed by BulkCommit
        /// instead of the base Update used by the other public updaters.
        /// </summary>
        public void UpdatePayers(int billTypeId, BillTypeDTO model)
        {
            var entity = GetById(billTypeId);
            var payerDAO = new DAOPayer(_context);
            var payersToRemove = entity.Payers
                .Where(x => model.Payers.Contains(x.Id))
                .ToList();
            foreach (var entityPayer in entity.Payers.Except(payersToRemove).ToList())
                entity.Payers.Remove(entityPayer);
            var payerIds = model.Payers.Except(entity.Payers.Select(x => x.Id)).ToList();
            foreach (var payerToAdd in payerDAO.GetById(payerIds).ToList())
                entity.Payers.Add(payerToAdd);
            _context.Update(entity);
            _context.BulkCommit();
        }
        
        /// <summary>
        /// The only method that writes Comments and Description; all other fields keep their stored
        /// values.
        /// </summary>
        public void UpdateComments(BillTypeDTO dto)
        {
            var entity = GetById(dto.Id);
            entity.Comments = dto.Comments;
            entity.Description = dto.Description;
            Update(entity);
        }

        public IQueryable<BillingBillType> GetBillTypesMultiplePayers(HashSet<int> ids)
        {
            // Deferred query for active bill types that have MultiplePayer set and whose ids are
            // in the given set; an empty set matches nothing.
            return GetAllBillTypeEntities().Where(b => b.Active && ids.Contains(b.Id) && b.MultiplePayer == true);
        }

        #endregion

        #region statics

        /// <summary>
        /// Full DTO mapping, including RequiredInfo and the payer and travel fee id lists. It is
        /// returned as a function over IQueryable, so callers apply it to an already filtered query
        /// and the Select runs in the database, as GetByIdProjection does.
        /// </summary>
        public static Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> FullProjection()
        {
            return t => t.Select(l => new BillTypeDTO
            {
                Id = l.Id,
                Active = l.Active,
                Code = l.Code,
                Name = l.Name,
                Description = l.Description,
                Comments = l.Comments,
                PaymentLevel = l.PaymentLevel,
                Format = l.Format,
                ClaimIndicator = l.ClaimIndicator,
                ProviderId = l.ProviderId,
                SubmitterId = l.SubmitterId,
                TOS = l.TOS,
                POS = l.POS,
                PaymentReceipt = l.PaymentReceipt,
                HCFA = l.HCFA,
                MultiplePayer = l.MultiplePayer,
                UseCPTCode = l.UseCPTCode,
                GenerateWaver = l.GenerateWaver,
                BillFinalsOnly = l.BillFinalsOnly,
                PrintSignature = l.PrintSignature,
                MedicalNecessity = l.MedicalNecessity,
                ClearingHouseId = l.ClearingHouseId,
                ApplicationReceiverCode = l.ApplicationReceiverCode,
                ApplicationSenderCode = l.ApplicationSenderCode,
                InterchangeReceiverId = l.InterchangeReceiverId,
                InterchangeSenderId = l.InterchangeSenderId,
                TravelFees = l.TravelFees.Select(tf => tf.Id),
                AllPayers = l.AllPayers,
                Payers = l.Payers.Select(py => py.Id),
                RequiredInfo = new RequiredInfoDTO()
                {
                    Id = l.RequiredInfo.Id,
                    Active = l.RequiredInfo.Active,
                    PatientBirthdate = l.RequiredInfo.PatientBirthdate,
                    PatientGender = l.RequiredInfo.PatientGender,
                    PatientEmployer = l.RequiredInfo.PatientEmployer,
                    PatientPhone = l.RequiredInfo.PatientPhone,
                    InsuredAddress = l.RequiredInfo.InsuredAddress,
                    InsuranceId = l.RequiredInfo.InsuranceId,
                    InsuranceGroup = l.RequiredInfo.InsuranceGroup,
                    InsuredsGender = l.RequiredInfo.InsuredsGender,
                    RelationshipInsured = l.RequiredInfo.RelationshipInsured,
                    InsurancePlan = l.RequiredInfo.InsurancePlan,
                    Attorney = l.RequiredInfo.Attorney,
                    AttorneysAddress = l.RequiredInfo.AttorneysAddress,
                    DateOfInjury = l.RequiredInfo.DateOfInjury,
                    OrderingPhysician = l.RequiredInfo.OrderingPhysician,
                    PhisiciansAddress = l.RequiredInfo.PhisiciansAddress,
                    ProviderID = l.RequiredInfo.ProviderID,
                    NPI = l.RequiredInfo.NPI,
                    UPIN = l.RequiredInfo.UPIN,
                    OrderDate = l.RequiredInfo.OrderDate,
                    NumberOfDiagnoses = l.RequiredInfo.NumberOfDiagnoses,
                    InsuredZipCodeExtra = l.RequiredInfo.InsuredZipCodeExtra
                }
            });
        }

        public static Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> GridProjection()
        {
            // Minimal shape with id, code, name and Active, plus StatusFormatted set to ACTIVE or
            // INACTIVE from Active within the query.
            return t => t.Select(l => new BillTypeDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE",
            });
        }

        public static Func<IQueryable<BillingBillType>, IQueryable<BillTypeDTO>> Projection()
        {
            // Light shape used by GetActivesBillTypes and GetAllBillTypes; fields outside these
            // six keep their defaults, so payer, travel fee and RequiredInfo data are absent.
            return t => t.Select(l => new BillTypeDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Description = l.Description,
                Active = l.Active,
                MultiplePayer = l.MultiplePayer,
            });
        }

        #endregion
    }
}
