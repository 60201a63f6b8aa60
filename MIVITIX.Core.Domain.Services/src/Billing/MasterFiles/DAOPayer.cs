/*
 * Maps billing payers between the BillingPayer entity and its DTOs, on top of the generic DAO base
 * class. Reads are built as IQueryable pipelines: a base query from GetAll or GetActives is passed
 * through one of the static projection functions, so the DTO shape becomes part of the query
 * rather than being built from loaded entities. Writes load the tracked entity by id, copy every
 * field from the DTO onto it, then hand it to the base Update; insert builds a new entity graph
 * and passes it to Insert. Bill types are kept in sync by id through a DAOBillType that shares
 * this instance's context.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;


namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOPayer : DAO<BillingPayer>, IDAOPayer
    {
        /// <summary>
        /// Builds its own data access from a connection string and SQL configuration, which the
        /// base class takes.
        /// </summary>
        public DAOPayer(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {

        }

        /// <summary>
        /// Shares an existing unit of work, so changes made here and by other DAOs on the same
        /// context are tracked together.
        /// </summary>
        public DAOPayer(EfUnitOfWork context)
            : base(context)
        {
            
        }

        /// <summary>
        /// Returns the raw entity query, unprojected, so callers can compose further filters before
        /// it runs.
        /// </summary>
        public IQueryable<BillingPayer> GetAllPayerEntities()
        {
            return GetAll(false);
        }

        /// <summary>
        /// Uses the short Projection, so each DTO carries only Id, Code, Name, ShortName and
        /// Active.
        /// </summary>
        public IQueryable<PayerDTO> GetActivesPayers()
        {
            return Projection()(GetActives());
        }

        /// <summary>
        /// Same short projection as GetActivesPayers, but over the GetAll(false) query instead of
        /// GetActives.
        /// </summary>
        public IQueryable<PayerDTO> GetAllPayers()
        {
            return Projection()(GetAll(false));
        }

        /// <summary>
        /// Builds the DTO from the loaded entity through the PayerDTO constructor rather than
        /// through a query projection.
        /// </summary>
        public PayerDTO GetByIdPayer(int id)
        {

            return new PayerDTO(GetById(id));
        }

        /// <summary>
        /// Returns only the comment fields of one payer: null when no row has the id, and
        /// SingleOrDefault throws if more than one does.
        /// </summary>
        public PayerCommentsDTO GetCommentsById(int id)
        {
            // The projection is applied before the id filter, so the filter runs against the DTO's
            // Id, which is copied from the entity's Id.
            return GetAll(false).Select
                (
                 t => new PayerCommentsDTO
                 {
                     Id = t.Id,
                     Comments = t.Comments,
                     OrderEntryAlert = t.OrderEntryAlert
                 }
                ).SingleOrDefault(t => t.Id.Equals(id));
        }

        /// <summary>
        /// Uses the full projection, including bill type ids, and returns null when no payer has
        /// the code; if several share it, FirstOrDefault takes one with no ordering applied.
        /// </summary>
        public PayerDTO GetByCode(string payerCode)
        {
            return ProjectionAll()
                (GetAll(false)
                     .Where(x => x.Code == payerCode))
                     .FirstOrDefault();
        }


        /// <summary>
        /// Overwrites every required-info field of one payer from the DTO and saves it; the payer's
        /// own fields are left unchanged.
        /// </summary>
        public void UpdateRequiredInfo(int payerId, RequiredInfoDTO model)
        {
            var entity = GetById(payerId);

            // An unknown payerId surfaces as ArgumentNullException naming "entity", not as a
            // not-found result.
            if (entity==null)
            {
                throw new ArgumentNullException("entity");
            }

            // Fields are written into the RequiredInfo object already attached to the entity, not
            // replaced by a new object.
            entity.RequiredInfo.PatientBirthdate = model.PatientBirthdate;
            entity.RequiredInfo.PatientGender = model.PatientGender;
            entity.RequiredInfo.PatientEmployer = model.PatientEmployer;
            entity.RequiredInfo.PatientPhone = model.PatientPhone;
            entity.RequiredInfo.InsuredAddress = model.InsuredAddress;
            entity.RequiredInfo.InsuranceId = model.InsuranceId;
            entity.RequiredInfo.InsuranceGroup = model.InsuranceGroup;
            entity.RequiredInfo.InsuredsGender = model.InsuredsGender;
            entity.RequiredInfo.RelationshipInsured = model.RelationshipInsured;
            entity.RequiredInfo.InsurancePlan = model.InsurancePlan;
            entity.RequiredInfo.Attorney = model.Attorney;
            entity.RequiredInfo.AttorneysAddress = model.AttorneysAddress;
            entity.RequiredInfo.DateOfInjury = model.DateOfInjury;
            entity.RequiredInfo.OrderingPhysician = model.OrderingPhysician;
            entity.RequiredInfo.PhisiciansAddress = model.PhisiciansAddress;
            entity.RequiredInfo.ProviderID = model.ProviderID;
            entity.RequiredInfo.NPI = model.NPI;
            entity.RequiredInfo.UPIN = model.UPIN;
            entity.RequiredInfo.OrderDate = model.OrderDate;
            entity.RequiredInfo.NumberOfDiagnoses = model.NumberOfDiagnoses;
            entity.RequiredInfo.Active = model.Active;
            entity.RequiredInfo.InsuredZipCodeExtra = model.InsuredZipCodeExtra;

            
            // Saving happens only after all fields are copied, so one Update call persists the
            // whole set.
            Update(entity);
        }

        /// <summary>
        /// Creates a new payer from the DTO and returns the int produced by the base Insert; the
        /// DTO's Id and OrderEntryAlert are not copied.
        /// </summary>
        public int InsertPayer(PayerDTO payerProjection)
        {
            ICollection<BillingBillType> billTypes = new Collection<BillingBillType>();

            foreach (var item in payerProjection.BillTypes)
            {
                
            }

            // The required-info child is built first so it can be attached to the payer in the
            // same object initializer and inserted with it.
            var requiredInfo = new RequiredInfo
            {
                PatientBirthdate = payerProjection.RequiredInfo.PatientBirthdate,
                PatientGender = payerProjection.RequiredInfo.PatientGender,
                PatientEmployer = payerProjection.RequiredInfo.PatientEmployer,
                PatientPhone = payerProjection.RequiredInfo.PatientPhone,
                InsuredAddress = payerProjection.RequiredInfo.InsuredAddress,
                InsuranceId = payerProjection.RequiredInfo.InsuranceId,
                InsuranceGroup = payerProjection.RequiredInfo.InsuranceGroup,
                InsuredsGender = payerProjection.RequiredInfo.InsuredsGender,
                RelationshipInsured = payerProjection.RequiredInfo.RelationshipInsured,
                InsurancePlan = payerProjection.RequiredInfo.InsurancePlan,
                Attorney = payerProjection.RequiredInfo.Attorney,
                AttorneysAddress = payerProjection.RequiredInfo.AttorneysAddress,
                DateOfInjury = payerProjection.RequiredInfo.DateOfInjury,
                OrderingPhysician = payerProjection.RequiredInfo.OrderingPhysician,
                PhisiciansAddress = payerProjection.RequiredInfo.PhisiciansAddress,
                ProviderID = payerProjection.RequiredInfo.ProviderID,
                NPI = payerProjection.RequiredInfo.NPI,
                UPIN = payerProjection.RequiredInfo.UPIN,
                OrderDate = payerProjection.RequiredInfo.OrderDate,
                NumberOfDiagnoses = payerProjection.RequiredInfo.NumberOfDiagnoses,
                InsuredZipCodeExtra = payerProjection.RequiredInfo.InsuredZipCodeExtra,
                Active = payerProjection.RequiredInfo.Active
            };

            // BillTypes and RequiredInfo are set as navigation properties, so the whole graph goes
            // to Insert in one call.
            var entity = new BillingPayer
            {
                Code = payerProjection.Code,
                ClearingHouseCode = payerProjection.ClearingHouseCode,
                Name = payerProjection.Name,
                ShortName = payerProjection.ShortName,
                AlternateNames = payerProjection.AlternateNames,
                Address = payerProjection.Address,
                CountryId = payerProjection.CountryId,
                StateId = payerProjection.StateId,
                CityId = payerProjection.CityId,
                ZipCodeId = payerProjection.ZipCodeId,
                ZipCodeExtra = payerProjection.ZipCodeExtra,
                Phone = payerProjection.Phone,
                Mobile = payerProjection.Mobile,
                Fax = payerProjection.Fax,
                ProviderId = payerProjection.ProviderId,
                ProviderPlan = payerProjection.ProviderPlan,
                AcceptAssingment = payerProjection.AcceptAssingment,
                ABNCheck = payerProjection.ABNCheck,
                Comments = payerProjection.Comments,
                Active = payerProjection.Active,
                BillTypes = billTypes,
                RequiredInfo = requiredInfo
                
            };

            // Everything above only builds objects in memory; this call is what persists them.
            return Insert(entity);
        }


        /// <summary>
        /// Replaces the payer's fields, its required info and its bill type set from the DTO,
        /// saves, and returns a DTO rebuilt from the updated entity; OrderEntryAlert is left to
        /// UpdateComments.
        /// </summary>
        public PayerDTO UpdatePayer(PayerDTO model)
        {
            var entity = GetById(model.Id);

            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            entity.Code = model.Code;
            entity.ClearingHouseCode = model.ClearingHouseCode;
            entity.Name = model.Name;
            entity.ShortName = model.ShortName;
            entity.AlternateNames = model.AlternateNames;
            entity.Address = model.Address;
            entity.CountryId = model.CountryId;
            entity.StateId = model.StateId;
            entity.CityId = model.CityId;
            entity.ZipCodeId = model.ZipCodeId;
            entity.ZipCodeExtra = model.ZipCodeExtra;
            entity.Phone = model.Phone;
            entity.Mobile = model.Mobile;
            entity.Fax = model.Fax;
            entity.ProviderId = model.ProviderId;
            entity.ProviderPlan = model.ProviderPlan;
            entity.AcceptAssingment = model.AcceptAssingment;
            entity.ABNCheck = model.ABNCheck;
            entity.Comments = model.Comments;
            entity.Active = model.Active;

            // Same field copy as UpdateRequiredInfo, but read from the nested RequiredInfo of the
            // payer DTO.
            entity.RequiredInfo.PatientBirthdate = model.RequiredInfo.PatientBirthdate;
            entity.RequiredInfo.PatientGender = model.RequiredInfo.PatientGender;
            entity.RequiredInfo.PatientEmployer = model.RequiredInfo.PatientEmployer;
            entity.RequiredInfo.PatientPhone = model.RequiredInfo.PatientPhone;
            entity.RequiredInfo.InsuredAddress = model.RequiredInfo.InsuredAddress;
            entity.RequiredInfo.InsuranceId = model.RequiredInfo.InsuranceId;
            entity.RequiredInfo.InsuranceGroup = model.RequiredInfo.InsuranceGroup;
            entity.RequiredInfo.InsuredsGender = model.RequiredInfo.InsuredsGender;
            entity.RequiredInfo.RelationshipInsured = model.RequiredInfo.RelationshipInsured;
            entity.RequiredInfo.InsurancePlan = model.RequiredInfo.InsurancePlan;
            entity.RequiredInfo.Attorney = model.RequiredInfo.Attorney;
            entity.RequiredInfo.AttorneysAddress = model.RequiredInfo.AttorneysAddress;
            entity.RequiredInfo.DateOfInjury = model.RequiredInfo.DateOfInjury;
            entity.RequiredInfo.OrderingPhysician = model.RequiredInfo.OrderingPhysician;
            entity.RequiredInfo.PhisiciansAddress = model.RequiredInfo.PhisiciansAddress;
            entity.RequiredInfo.ProviderID = model.RequiredInfo.ProviderID;
            entity.RequiredInfo.NPI = model.RequiredInfo.NPI;
            entity.RequiredInfo.UPIN = model.RequiredInfo.UPIN;
            entity.RequiredInfo.OrderDate = model.RequiredInfo.OrderDate;
            entity.RequiredInfo.NumberOfDiagnoses = model.RequiredInfo.NumberOfDiagnoses;
            entity.RequiredInfo.InsuredZipCodeExtra = model.RequiredInfo.InsuredZipCodeExtra;
            entity.RequiredInfo.Active = model.RequiredInfo.Active;

            

            // Bill types must be synced before Update so that the changed collection is saved in
            // the same call.
            UpdateBillTypes(entity, model);

            Update(entity);
            return new PayerDTO(entity);
        }


        /// <summary>
        /// Makes entity.BillTypes match the id list in model.BillTypes: keeps matching items,
        /// removes the rest and loads the missing ones. Example: entity holds ids 1, 2, 3 and the
        /// model lists 2, 3, 5; 2 and 3 are kept, 1 is removed, and 5 is loaded and added.
        /// </summary>
        private void UpdateBillTypes(BillingPayer entity, PayerDTO model)
        {
            // Built on the same _context, so the bill types it loads are attached to the context
            // that tracks the payer.
            var codeDAO = new DAOBillType(_context);
            // ToList materializes the kept items so the later removals do not change this list
            // while it is used.
            var itemsToKeep = entity.BillTypes
                .Where(x => model.BillTypes.Contains(x.Id)).ToList();

            // Materialized before the loop because removing from entity.BillTypes while
            // enumerating a lazy query over it would throw.
            var itemsToDelete = entity.BillTypes.Except(itemsToKeep).ToList();
            foreach (var item in itemsToDelete)
            {
                entity.BillTypes.Remove(item);
            }

            var existingIds = itemsToKeep.Select(x => x.Id).ToList();
            // Except returns distinct values, so a repeated id in the model is loaded and added
            // only once.
            var newIds = model.BillTypes.Except(existingIds).ToList();
            // Ids are fetched in a single batched call; an id with no matching bill type is simply
            // not in the result and nothing is added for it.
            var newItems = codeDAO.GetById(newIds, false, 1000);

            foreach (var item in newItems.ToList())
            {
                entity.BillTypes.Add(item);
            }
        }

        /// <summary>
        /// Updates only Comments and OrderEntryAlert on the payer with the DTO's id, leaving all
        /// other fields as they are.
        /// </summary>
        public void UpdateComments(PayerCommentsDTO dto)
        {
            var entity = GetById(dto.Id);
            entity.Comments = dto.Comments;
            entity.OrderEntryAlert = dto.OrderEntryAlert;

            this.Update(entity);
        }

        /// <summary>
        /// Full projection used by GetByCode: contact, address and provider fields plus the list of
        /// bill type ids, but no required info and no OrderEntryAlert. Because it is applied to an
        /// IQueryable, the lambda becomes part of the query expression.
        /// </summary>
        public static Func<IQueryable<BillingPayer>, IQueryable<PayerDTO>> ProjectionAll()
            => t => t.Select
                     (l => new PayerDTO
                               {
                                   Id = l.Id,
                                   Code = l.Code,
                                   Name = l.Name,
                                   ShortName = l.ShortName,
                                   AlternateNames = l.AlternateNames,
                                   ABNCheck = l.ABNCheck,
                                   AcceptAssingment = l.AcceptAssingment,                           
                                   ClearingHouseCode = l.ClearingHouseCode,
                                   ProviderId = l.ProviderId,
                                   ProviderPlan = l.ProviderPlan,
                                   Comments = l.Comments,
                                   Address = l.Address,
                                   CityId = l.CityId,
                                   StateId = l.StateId,
                                   CountryId = l.CountryId,
                                   ZipCodeId = l.ZipCodeId,
                                   ZipCodeExtra = l.ZipCodeExtra,
                                   Fax = l.Fax,
                                   Mobile = l.Mobile,
                                   Phone = l.Phone,
                                   BillTypes = l.BillTypes.Select(b => b.Id)
                                                .ToList(),
                                   Active = l.Active
                               });
        
        /// <summary>
        /// Short projection for list views, with only the five identifying fields, used by
        /// GetActivesPayers and GetAllPayers.
        /// </summary>
        public static Func<IQueryable<BillingPayer>, IQueryable<PayerDTO>> Projection()
            => l => l.Select
                    (x => new PayerDTO
                          {
                              Id = x.Id,
                              Code = x.Code,
                              Name = x.Name,
                              ShortName = x.ShortName,
                              Active = x.Active
                          });
    }
}
