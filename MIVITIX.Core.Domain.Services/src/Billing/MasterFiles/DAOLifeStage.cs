/*
 * Reads and maintains billing life stage records, and the sets of life stages linked to orders and
 * to requisitions. Reads start from the base DAO's GetActives, GetAll and GetById and become
 * LifeStageDTO objects through the shared Projection, either as deferred queries or as
 * materialized id lists. Insert and update copy DTO fields onto an entity and pass it to the base
 * Insert or Update. UpdateOrders and UpdateRequisitions compare the wanted ids with the stored
 * links, commit an audit entry of removals and additions when there are any, then rewrite the link
 * table rows with raw SQL through the shared _context.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOLifeStage : DAO<BillingLifeStage>, IDAOLifeStage
    {
        /// <summary>
        /// Both constructors only hand their arguments to the base DAO, which supplies the _context
        /// used by the methods below.
        /// </summary>
        public DAOLifeStage(string connectionString, SqlConfiguration configuration)
           : base(connectionString, configuration)
        { }

        public DAOLifeStage(EfUnitOfWork context) : base(context)
        {
        }

        /// <summary>
        /// The mapping is returned as a function over IQueryable, so the Select stays in the query
        /// and runs in the data provider. Only Id, Code, Name and Active are filled; other DTO
        /// fields keep their defaults.
        /// </summary>
        public static Func<IQueryable<BillingLifeStage>, IQueryable<LifeStageDTO>> Projection()
        {
            return query => query.Select(l => new LifeStageDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Active = l.Active
            });
        }

        /// <summary>
        /// Unlike GetAllLifeStage, this returns entities rather than DTOs and reads the repository
        /// directly instead of going through the base GetAll.
        /// </summary>
        public IQueryable<BillingLifeStage> GetAllLifeStageEntities()
        {
            return _context
                   .GetRepository<BillingLifeStage>().GetAll(false).AsQueryable();
        }

        public IQueryable<LifeStageDTO> GetActivesLifeStage()
        {
            return Projection().Invoke(GetActives());
        }

        public IQueryable<LifeStageDTO> GetAllLifeStage()
        {
            return Projection().Invoke(GetAll(false));
        }

        /// <summary>
        /// GetById's result goes straight into the DTO constructor, with no null check here, unlike
        /// UpdateLifeStage.
        /// </summary>
        public LifeStageDTO GetByIdLifeStage(int id)
        {
            return new LifeStageDTO(GetById(id));
        }

        /// <summary>
        /// Only active life stages whose Orders collection contains orderId are kept. The ids are
        /// materialized with ToList, while GetLifeStagesEntityByOrder returns the same filter as a
        /// deferred query of entities.
        /// </summary>
        public IList<int> GetLifeStagesByOrder(int orderId)
        {
            return GetActives()
                   .Where(x => x.Orders.Select(z => z.Id).Contains(orderId))
                   .Select(x => x.Id)
                   .ToList();
        }

        public IQueryable<BillingLifeStage> GetLifeStagesEntityByOrder(int orderId)
        {
            return GetActives()
                   .Where(x => x.Orders.Select(z => z.Id).Contains(orderId));
        }

        /// <summary>
        /// Mirrors GetLifeStagesByOrder, but matches on the Requisitions collection.
        /// </summary>
        public IList<int> GetLifeStagesByRequisition(int requisitionId)
        {
            return GetActives()
                    .Where(x => x.Requisitions.Select(z => z.Id).Contains(requisitionId))
                    .Select(x => x.Id)
                    .ToList();
        }

        public IQueryable<BillingLifeStage> GetLifeStagesEntityByRequisition(int requisitionId)
        {
            return GetActives()
                    .Where(x => x.Requisitions.Select(z => z.Id).Contains(requisitionId));
        }

        /// <summary>
        /// Id is not copied from the DTO; the returned id is whatever the base Insert reports for
        /// the new entity.
        /// </summary>
        public int InsertLifeStage(LifeStageDTO lifeStageProjection)
        {
            BillingLifeStage lifestageEntity = new BillingLifeStage
                                                    {
                                                        Code = lifeStageProjection.Code,
                                                        Name = lifeStageProjection.Name,
                                                        Description = lifeStageProjection.Description,
                                                        ExtendedDescription = lifeStageProjection.ExtendedDescription,
                                                        Comments = lifeStageProjection.Comments,
                                                        Gender = lifeStageProjection.Gender,
                                                        Active = lifeStageProjection.Active
                                                    };

            int lifestageId = this.Insert(lifestageEntity);

            return lifestageId;

        }

        /// <summary>
        /// The record to change is found by the DTO's Id. Every editable field, including Active,
        /// is overwritten, so a null or default in the DTO replaces the stored value.
        /// </summary>
        public LifeStageDTO UpdateLifeStage(LifeStageDTO lifeStageProjection)
        {
            BillingLifeStage lifestageEntity = GetById(lifeStageProjection.Id);

            // An Id with no stored record ends here with an ArgumentNullException, before any
            // field is touched.
            if (lifestageEntity == null)
                throw new ArgumentNullException("entity");

            lifestageEntity.Code = lifeStageProjection.Code;
            lifestageEntity.Name = lifeStageProjection.Name;
            lifestageEntity.Description = lifeStageProjection.Description;
            lifestageEntity.ExtendedDescription = lifeStageProjection.ExtendedDescription;
            lifestageEntity.Gender = lifeStageProjection.Gender;
            lifestageEntity.Comments = lifeStageProjection.Comments;

            lifestageEntity.Active = lifeStageProjection.Active;

            this.Update(lifestageEntity);

            return new LifeStageDTO(lifestageEntity);
        }

        public void UpdateOrders(int orderId, IList<int> idsLifeStages)
        {
            // Requested ids are loaded in chunks, with 1000 passed both to Split and to GetById.
            // Only Id, Code and Name are kept for the audit text. An id with no matching record
            // yields nothing here, so it gets no Added entry.
            var receivedLifeStages = idsLifeStages
                                   .Split(1000)
                                   .SelectMany(chunkIds =>
                                   {
                                       return _context.GetRepository<BillingLifeStage>().GetById(chunkIds, false, 1000);
                                   })
                                   .Select(x => new
                                   {
                                       Id = x.Id,
                                       Code = x.Code,
                                       Name = x.Name
                                   })
                                   .ToList();

            // Holds the order's current life stages, or null when no order has this id.
            var storedLifeStages = _context.GetRepository<Order>()
                                           .GetAll(false)
                                           .FirstOrDefault(x => x.Id == orderId)
                                           ?.LifeStages
                                           .Select(x => new { Id = x.Id, Code = x.Code, Name = x.Name })
                                           .ToList();

            // Example: stored {1, 2} and requested {2, 3} give toDelete {1} and toCreate {3}. With
            // no order found, toDelete stays null and every loaded life stage counts as created.
            var toDelete = storedLifeStages?.Where(x => !idsLifeStages.Contains(x.Id)).ToList();
            var toCreate = storedLifeStages != null ?
                                            receivedLifeStages.Where(x => !storedLifeStages.Select(d => d.Id).Contains(x.Id)).ToList() : receivedLifeStages;

            var now = _context.GetUTCServerTime();

            // One audit entry collects every change for this call, stamped with the server's UTC
            // time and the context's user name.
            var orderChanges = new OrderAuditEntry()
            {
                UserName = _context.GetUserName(),
                OrderId = orderId,
                Type = ActionType.Update,
                LogType = LogType.Audit,
                Changes = new List<ChangeEntry>(),
                DateTime = now,
                Active = true
            };

            // The null-coalescing to Enumerable.Empty<dynamic>() makes item dynamic, so Code and
            // Name are bound at run time.
            foreach (var item in toDelete ?? Enumerable.Empty<dynamic>())
            {
                orderChanges.Changes.Add(new ChangeEntry()
                {
                    ChangeType = ChangeType.Removed,
                    PropertyName = nameof(DataTransferObjects.OrderEntry.Orders.OrderDTO.LifeStages),
                    Value = $"{item.Code} - {item.Name}"
                });
            }

            foreach (var item in toCreate)
            {
                orderChanges.Changes.Add(new ChangeEntry()
                {
                    ChangeType = ChangeType.Added,
                    PropertyName = nameof(DataTransferObjects.OrderEntry.Orders.OrderDTO.LifeStages),
                    Value = $"{item.Code} - {item.Name}"
                });
            }

            // The audit entry is only inserted and committed when at least one life stage was
            // removed or added.
            if (orderChanges.Changes.Any())
            {
                _context.Insert(orderChanges);
                _context.Commit(true);
            }

            // All link rows for the order are deleted, whatever the diff above found, and rebuilt
            // from the requested list. These statements run after the audit commit.
            _context.ExecuteQuery($"DELETE from M2MBillingLifeStageOrder where M2MBillingLifeStageOrder.OrderId = {orderId}");

            // Ids of zero or less are skipped; each remaining id gets its own INSERT, with the
            // values written into the SQL text.
            foreach (int id in idsLifeStages.Where(x => x > 0))
            {
                _context.ExecuteQuery($"INSERT INTO M2MBillingLifeStageOrder (LifeStageId, OrderId) VALUES({id},{orderId})");
            }
        }

        /// <summary>
        /// Same steps as UpdateOrders, but for a requisition and its M2MBillingLifeStageRequisition
        /// link rows.
        /// </summary>
        public void UpdateRequisitions(int requisitionId, IList<int> idsLifeStages)
        {
            var receivedLifeStages = idsLifeStages
                                  .Split(1000)
                                  .SelectMany(chunkIds =>
                                  {
                                      return _context.GetRepository<BillingLifeStage>().GetById(chunkIds, false, 1000);
                                  })
                                  .Select(x => new
                                  {
                                      Id = x.Id,
                                      Code = x.Code,
                                      Name = x.Name
                                  })
                                  .ToList();

            // Null when no requisition has this id; then every loaded life stage is audited as
            // added and none as removed.
            var storedLifeStages = _context.GetRepository<Requisition>()
                                           .GetAll(false)
                                           .FirstOrDefault(x => x.Id == requisitionId)
                                           ?.LifeStages
                                           .Select(x => new { Id = x.Id, Code = x.Code, Name = x.Name })
                                           .ToList();

            var toDelete = storedLifeStages?.Where(x => !idsLifeStages.Contains(x.Id)).ToList();
            var toCreate = storedLifeStages != null ?
                                            receivedLifeStages.Where(x => !storedLifeStages.Select(d => d.Id).Contains(x.Id)).ToList() : receivedLifeStages;

            var now = _context.GetUTCServerTime();

            // The PropertyName of each change below is taken from OrderDTO.LifeStages, the same as
            // in UpdateOrders.
            var orderChanges = new RequisitionAuditEntry()
            {
                UserName = _context.GetUserName(),
                RequisitionId = requisitionId,
                Type = ActionType.Update,
                LogType = LogType.Audit,
                Changes = new List<ChangeEntry>(),
                DateTime = now,
                Active = true
            };

            foreach (var item in toDelete ?? Enumerable.Empty<dynamic>())
            {
                orderChanges.Changes.Add(new ChangeEntry()
                {
                    ChangeType = ChangeType.Removed,
                    PropertyName = nameof(DataTransferObjects.OrderEntry.Orders.OrderDTO.LifeStages),
                    Value = $"{item.Code} - {item.Name}"
                });
            }

            foreach (var item in toCreate)
            {
                orderChanges.Changes.Add(new ChangeEntry()
                {
                    ChangeType = ChangeType.Added,
                    PropertyName = nameof(DataTransferObjects.OrderEntry.Orders.OrderDTO.LifeStages),
                    Value = $"{item.Code} - {item.Name}"
                });
            }

            // As in UpdateOrders, nothing is written to the audit log when the requested and
            // stored ids match.
            if (orderChanges.Changes.Any())
            {
                _context.Insert(orderChanges);
                _context.Commit(true);
            }

            // Link rows are replaced after the audit commit, and ids of zero or less are left out
            // of the rebuilt set.
            _context.ExecuteQuery($"DELETE from M2MBillingLifeStageRequisition where M2MBillingLifeStageRequisition.RequisitionId = {requisitionId}");

            foreach (int id in idsLifeStages.Where(x => x > 0))
            {
                _context.ExecuteQuery($"INSERT INTO M2MBillingLifeStageRequisition (LifeStageId, RequisitionId) VALUES({id},{requisitionId})");
            }
        }
    }
}
