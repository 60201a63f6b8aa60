/*
 * Reads and writes billing travel fees, and the link rows that attach them to orders, requisitions
 * and standing orders. Reads mostly go through the Projection expression, so callers get
 * IQueryable DTO queries that the data provider can still translate. Writes either save single fee
 * entities through the base DAO, or compare the links already stored against the requested ones
 * and stage inserts, updates and deletes on the shared unit of work. Each link-editing method
 * saves its staged work with one Commit, BulkCommit or bulk insert at its end.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    ///     DAO for the billing master file of Travel Fees
    /// </summary>
    public class DAOTravelFee : DAO<BillingTravelFee>, IDAOTravelFee
    {
        #region constructors

        /// <summary>
        /// Builds the DAO over a connection string and SQL configuration, leaving context creation
        /// to the base class.
        /// </summary>
        public DAOTravelFee(string connectionString, SqlConfiguration configuration) :
            base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Reuses an existing unit of work, so this DAO's staged changes share that context's
        /// commit.
        /// </summary>
        public DAOTravelFee(EfUnitOfWork context) : base(context)
        {
        }
        #endregion

        #region public methods

        #region Get's public methods
        public IQueryable<BillingTravelFee> GetAllTravelFeesEntities()
        {
            // Returns the entities themselves, not DTOs, so callers can compose further queries or
            // change tracked rows.
            return _context.GetRepository<BillingTravelFee>().GetAll(false).AsQueryable<BillingTravelFee>();
        }
        public IQueryable<TravelFeeDTO> GetActivesTravelFees()
        {
            // GetActives comes from the base DAO; its filter is applied before the projection, and
            // the query stays deferred.
            return Projection().Invoke(GetActives());
        }

        public IQueryable<TravelFeeDTO> GetAllTravelFees()
        {
            // Same as GetActivesTravelFees but over every row; the false argument is passed to the
            // base GetAll as it stands.
            return Projection().Invoke(GetAll(false));
        }

        public TravelFeeDTO GetByIdTravelFee(int id)
        {
            // Filters by id before projecting, so only one row is mapped; FirstOrDefault yields
            // null when the id is absent.
            return Projection().Invoke(GetAll().Where(x => x.Id == id)).FirstOrDefault();
        }

        public string GetCommentsById(int id)
        {
            // Returns the entity's Description field, which Projection does not map into
            // TravelFeeDTO.
            return GetById(id).Description;
        }

        /// <summary>
        /// Search all Travel Fees for for an order 
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IEnumerable<TravelFeeDTO> GetByOrderId(int orderId)
        {

            // Walks the order link table and projects the linked fee of each row, so a fee linked
            // twice to the order appears twice.
            var travelfees = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll().Where(x => x.OrderId == orderId);
            return Projection().Invoke(travelfees.Select(x => x.TravelFee));
        }

        /// <summary>
        /// Search all Travel Fees by all orders
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IEnumerable<TravelFeeDTO> GetTravelFeeByOrderId(int orderId)
        {
            // Differs from GetByOrderId only in passing false to GetAll; the projection and
            // ordering are the same.
            var travelfees = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(false).Where(x => x.OrderId == orderId);
            return Projection().Invoke(travelfees.Select(x => x.TravelFee));
        }

        /// <summary>
        /// Search all M2MBillingTravelFeeOrder entity by all orders
        /// </summary>
        /// <param name="orderIds"></param>
        /// <returns></returns>
        public IQueryable<M2MBillingTravelFeeOrder> GetTravelFeeEntitiesByOrderIds(IEnumerable<int> orderIds)
        {
            // Include loads each link's TravelFee in the same query, and Contains becomes an IN
            // list; orderIds is read when the returned query runs, not here.
            var travelFees = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(false).Include(m2m => m2m.TravelFee).Where(m2m => orderIds.Contains(m2m.OrderId));
            return travelFees;
        }

        /// <summary>
        /// Search all M2MBillingTravelFeeRequisition entity by all requisitions
        /// </summary>
        /// <param name="requisitionIds"></param>
        /// <returns></returns>
        public IQueryable<M2MBillingTravelFeeRequisition> GetTravelFeeEntitiesByRequisitionids(IEnumerable<int> requisitionIds)
        {
            // Requisition counterpart of GetTravelFeeEntitiesByOrderIds, with the same eager load
            // and deferred IN filter.
            var travelFees = _context.GetRepository<M2MBillingTravelFeeRequisition>().GetAll(false).Include(m2m => m2m.TravelFee).Where(m2m => requisitionIds.Contains(m2m.RequisitionId));
            return travelFees;
        }

        /// <summary>
        /// Obtains the Travel Fee from a type
        /// </summary>
        /// <param name="travelFeeType"></param>
        /// <returns></returns>
        public IEnumerable<TravelFeeDTO> GetTravelFeeByType(BillingTravelFeeType travelFeeType)
        {
            // Compares the stored Type with the enum value in the query, then maps the matches
            // through Projection.
            return Projection().Invoke(GetAll().Where(x => x.Type == travelFeeType));
        }

        /// <summary>
        /// Builds price-search rows for the given fees, using the price rules' CPT codes when a fee
        /// has any and the fee's own CPT code otherwise.
        /// </summary>
        public IEnumerable<PriceSearchDTO> GetByIds(IEnumerable<int> travelFeeIds, IList<MIVITIX.Core.DataTransferObjects.Billing.Rules.PriceRuleDTO> priceRules)
        {
            var retVal = new List<PriceSearchDTO>();

            // The group join attaches every rule whose TravelFeeId matches; DefaultIfEmpty gives a
            // fee with no rule a one-item sequence holding null, so each fee still appears once.
            var priceTravelFees = (from t in GetById(travelFeeIds).ToList()
                                   join p in priceRules on t.Id equals p.TravelFeeId
                               into prices
                               select new { TravelFee = t, Price = prices.DefaultIfEmpty() }).ToList();

            // A fee counts as priced when at least one of its rules is non-null with a non-empty
            // CptCodes list.
            var travelFeewithPrices = priceTravelFees.Where(t => t.Price.Any(p => p != null && p.CptCodes != null && p.CptCodes.Any()));

            foreach (var priceTravelFee in travelFeewithPrices)
            { 
                // Adds one row per CPT code across all of the fee's rules; for example, fee 7 with
                // one rule holding codes A and B yields two rows with id 7, each with that code's
                // price and units.
                retVal.AddRange(priceTravelFee.Price.SelectMany(p => p.CptCodes, (p, c) => new PriceSearchDTO
                {
                    Id = priceTravelFee.TravelFee.Id,
                    Type = BillingChargeType.TravelFees,
                    Description = priceTravelFee.TravelFee.Name,
                    CptCode = c.Code,
                    Price = c.Price,
                    Units = c.Units
               }));
            }

            // Anonymous items compare by their property values, which here are the same object
            // references, so Except leaves exactly the fees that were not priced.
            var orderTravelFeeWithOutPrice = priceTravelFees.Except(travelFeewithPrices).ToList();

            // Unpriced fees are appended after the priced ones. A fee without a CPT code gets an
            // empty code, zero price and 0 units; a fee with BillingCptCodeId set gets 1 unit.
            retVal.AddRange(orderTravelFeeWithOutPrice.Select(t => t.TravelFee).Select(x => new PriceSearchDTO
            {
                Id = x.Id,
                Type = BillingChargeType.TravelFees,
                Description = x.Name,
                CptCode = x.CptCode?.Code ?? string.Empty,
                Price = x.CptCode?.Price ?? decimal.Zero,
                Units = x.BillingCptCodeId.HasValue ? 1 : 0
            }));

            return retVal;
        }

        /// <summary>
        /// Obtains the list of Travel Fees of a Standing Order
        /// </summary>
        /// <param name="standingOrderId"></param>
        /// <returns></returns>
        public IEnumerable<M2MBillingTravelFeeStandingOrderDTO> GetByStandingOrder(int standingOrderId)
        {
            // Loads the standing order's link rows as a deferred query; ProjectionStandingOrder
            // reads the fee's fields through each link's TravelFee navigation.
            var items = _context.GetRepository<M2MBillingTravelFeeStandingOrder>().GetAll().Where(x => x.StandingOrderId == standingOrderId);

            return ProjectionStandingOrder().Invoke(items);
        }
        #endregion

        #region Projections


        /// <summary>
        /// Static expression-based mapping shared by the read methods. Because it maps IQueryable
        /// to IQueryable, filters added afterwards still run in the database.
        /// </summary>
        public static System.Func<System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees.BillingTravelFee>, System.Linq.IQueryable<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.TravelFeeDTO>> Projection()
        {
            return t => from l in t
                        select new TravelFeeDTO
                        {
                            Id = l.Id,
                            Code = l.Code,
                            Name = l.Name,
                            Type = l.Type,
                            CptCode = l.CptCode != null ? new MIVITIX.Core.DataTransferObjects.Billing.CptCodes.CptCodeDTO
                            {
                                Id = l.CptCode.Id,
                                Price = l.CptCode.Price
                            } :  null ,
                            Active = l.Active
                        };
        }

        private Func<IQueryable<M2MBillingTravelFeeStandingOrder>, IQueryable<M2MBillingTravelFeeStandingOrderDTO>> ProjectionStandingOrder()
        {
            // Flattens link data and fee data into one DTO, taking Active from the link row rather
            // than from the fee.
            return t => from x in t
                        select new M2MBillingTravelFeeStandingOrderDTO
                        {
                            Id = x.Id,
                            TravelFeeId = x.TravelFeeId,
                            StandingOrderId = x.StandingOrderId,
                            BillingUnits = x.BillingUnits,
                            Type = x.TravelFee.Type,
                            Name = x.TravelFee.Name,
                            Code = x.TravelFee.Code,
                            Active = x.Active
                        };
        }
        #endregion

        #region Insert

        /// <summary>
        /// Adds a new Travel Fee
        /// </summary>
        /// <param name="travelFeeProjection"></param>
        /// <returns></returns>
        public int InsertTravelFee(TravelFeeDTO travelFeeProjection)
        {
            // A null CptCode in the DTO stores the fee with no CPT code; the DTO's Id is ignored
            // because the entity is new.
            var travelFeeEntity = new BillingTravelFee
            {
                Code = travelFeeProjection.Code,
                Name = travelFeeProjection.Name,
                Description = travelFeeProjection.Description,
                Type = travelFeeProjection.Type,
                BillingCptCodeId = travelFeeProjection.CptCode?.Id,                    
                Active = travelFeeProjection.Active
            };

            // Returns the int produced by the base Insert.
            return Insert(travelFeeEntity);
        }
        #endregion

        #region Update

        /// <summary>
        /// Updates Travel Fee information
        /// </summary>
        /// <param name="travelFeeProjection"></param>
        /// <returns></returns>
        public TravelFeeDTO UpdateTravelFee(TravelFeeDTO travelFeeProjection)
        {
            // Loads the tracked entity so that every field below overwrites the stored values,
            // including a null CPT code when the DTO has none.
            var entity = GetById(travelFeeProjection.Id);
            if (entity == null)
            {
                // A missing id raises ArgumentNullException named after the entity, not
                // ArgumentException.
                throw new ArgumentNullException(nameof(entity));
            }

            entity.Code = travelFeeProjection.Code;
            entity.Name = travelFeeProjection.Name;
            entity.Description = travelFeeProjection.Description;
            entity.Type = travelFeeProjection.Type;
            entity.BillingCptCodeId = travelFeeProjection.CptCode?.Id;           
            entity.Active = travelFeeProjection.Active;
            Update(entity);

            // The returned DTO is built from the saved entity through TravelFeeDTO's own
            // constructor, not through Projection.
            return new TravelFeeDTO(entity);

        }

        /// <summary>
        /// Updates the information about travel fee comments
        /// </summary>
        /// <param name="dto"></param>
        public void UpdateComments(TravelFeeDTO dto)
        {
            // Changes only Description and leaves all other fields as stored.
            var tareWeight = GetById(dto.Id);
            tareWeight.Description = dto.Description;
            Update(tareWeight);
        }

        /// <summary>
        /// Updates the Travel Fee list to a specific order
        /// </summary>
        /// <param name="orderId"></param>
        /// <param name="travelFees"></param>
        public void UpdateOrder(int orderId, List<M2MBillingTravelFeeOrderDTO> travelFees)
        {
            // Makes the order's fee links match the given list: stored links absent from the list
            // are deleted, new ones are inserted, and links in both get the list's BillingUnits.
            var t2m = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(false)
                .Where(x => x.OrderId == orderId);

            var entities = t2m.ToList();

            var entityIds = entities.Select(x => x.TravelFeeId
            ).ToList();

            // Except and Intersect return distinct ids; for example, stored {1,2} and requested
            // {2,3} give insert {3}, delete {1} and update {2}.
            var updateIds = travelFees.Select(x => x.TravelFeeId).Except(entityIds).ToList();

            var deleteIds = entityIds.Except(travelFees.Select(x => x.TravelFeeId)).ToList();

            var commonIds = entityIds.Intersect(travelFees.Select(x => x.TravelFeeId)).ToList();

            foreach (var id in deleteIds)
            {
                // Single throws when the order holds more than one link for the same fee; the
                // loops below use Single the same way on the request list.
                var m2m = entities.Single(x => x.TravelFeeId == id);
                _context.Delete(m2m);
            }
            foreach (var id in updateIds)
            {
                var fee = travelFees.Single(x => x.TravelFeeId == id);
                // Active is not set on the new link, so it keeps the entity's default value.
                var tf = new M2MBillingTravelFeeOrder
                {
                    TravelFeeId = id,
                    OrderId = orderId,
                    BillingUnits = fee.BillingUnits
                };
                _context.Insert(tf);
            }

            foreach (var id in commonIds)
            {
                var updatedFeeData = travelFees.Single(x => x.TravelFeeId == id);
                var toUpdate = entities.Single(x => x.TravelFeeId == id);
                toUpdate.BillingUnits = updatedFeeData.BillingUnits;
                _context.Update(toUpdate);
            }

            // Every staged delete, insert and update is saved by this one Commit.
            _context.Commit();
        }

        /// <summary>
        /// Updates the Travel Fee list to a specific requisition
        /// </summary>
        /// <param name="requisitionId"></param>
        /// <param name="travelFees"></param>
        public void UpdateRequisition(int requisitionId, List<M2MBillingTravelFeeRequisitionDTO> travelFees)
        {
            // Requisition counterpart of UpdateOrder, with the same insert, delete and update
            // sets.
            var t2m = _context.GetRepository<M2MBillingTravelFeeRequisition>().GetAll(false)
                .Where(x => x.RequisitionId == requisitionId);

            var entities = t2m.ToList();

            var entityIds = entities.Select(x => x.TravelFeeId
            ).ToList();

            var updateIds = travelFees.Select(x => x.TravelFeeId).Except(entityIds).ToList();

            var deleteIds = entityIds.Except(travelFees.Select(x => x.TravelFeeId)).ToList();

            var commonIds = entityIds.Intersect(travelFees.Select(x => x.TravelFeeId)).ToList();

            foreach (var id in deleteIds)
            {
                var m2m = entities.Single(x => x.TravelFeeId == id);
                _context.Delete(m2m);
            }
            foreach (var id in updateIds)
            {
                var fee = travelFees.Single(x => x.TravelFeeId == id);
                var tf = new M2MBillingTravelFeeRequisition
                {
                    TravelFeeId = id,
                    RequisitionId = requisitionId,
                    BillingUnits = fee.BillingUnits
                };
                _context.Insert(tf);
            }

            foreach (var id in commonIds)
            {
                var updatedFeeData = travelFees.Single(x => x.TravelFeeId == id);
                var toUpdate = entities.Single(x => x.TravelFeeId == id);
                toUpdate.BillingUnits = updatedFeeData.BillingUnits;
                _context.Update(toUpdate);
            }

            // Saves all of the requisition's link changes together.
            _context.Commit();
        }

        /// <summary>
        /// Add travel fees to multiple orders
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="travelFees"></param>
        public void AddTravelFeeMultipleOrders(IEnumerable<int> orderIds, List<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO> travelFees)
        {
            // Works like UpdateOrder for each order but never deletes, so links not named in the
            // list stay attached; it runs one query per order.
            foreach (var orderId in orderIds)
            {
                var t2m = _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll(false)
                    .Where(x => x.OrderId == orderId);

                var entities = t2m.ToList();

                var entityIds = entities.Select(x => x.TravelFeeId
                ).ToList();

                var updateIds = travelFees.Select(x => x.TravelFeeId).Except(entityIds).ToList();

                var commonIds = entityIds.Intersect(travelFees.Select(x => x.TravelFeeId)).ToList();

                foreach (var id in updateIds)
                {
                    var fee = travelFees.Single(x => x.TravelFeeId == id);
                    var tf = new M2MBillingTravelFeeOrder
                    {
                        TravelFeeId = id,
                        OrderId = orderId,
                        BillingUnits = fee.BillingUnits
                    };
                    _context.Insert(tf);
                }

                foreach (var id in commonIds)
                {
                    var updatedFeeData = travelFees.Single(x => x.TravelFeeId == id);
                    var toUpdate = entities.Single(x => x.TravelFeeId == id);
                    toUpdate.BillingUnits = updatedFeeData.BillingUnits;
                    _context.Update(toUpdate);
                }
            }
            // One BulkCommit saves the staged changes for all orders.
            _context.BulkCommit();
        }

        /// <summary>
        /// Removes the travel fees of multiple orders
        /// </summary>
        /// <param name="orderIds"></param>
        public void RemoveTravelFeeMultipleOrders(IEnumerable<int> orderIds)
        {
            // Order ids are queried in chunks of 1000, as in AddTravelFeeFastToOrder; every link of
            // those orders is deleted and the deletes are saved in one commit.
            var links = orderIds.Distinct().ToArray().Split(1000)
                .SelectMany(chunk => GetTravelFeeEntitiesByOrderIds(chunk).ToList())
                .ToList();

            // Each loaded link is marked for deletion on the context; nothing is removed until the
            // commit.
            foreach (var m2m in links)
            {
                _context.Delete(m2m);
            }

            // An empty orderIds list loads no links and commits nothing.
            _context.Commit();
        }

        /// <summary>
        /// Add travel fees to multiple orders fast way
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="travelFeeDto"></param>
        public void AddTravelFeeFastToOrder(IEnumerable<int> orderIds, IList<M2MBillingTravelFeeOrderDTO> travelFeeDto)
        {
            // Adds links only for fees an order does not already have; existing links keep their
            // BillingUnits, and no link is removed.
            var ordersIdsList = orderIds.ToArray();
            // Existing order and fee pairs are loaded in chunks of 1000 order ids and grouped by
            // order, so each order has at most one group.
            var existingOrders = ordersIdsList.Split(1000)
                .SelectMany(GetOrderTravelFeePairs)
                .GroupBy(x => x.OrderId).ToList();

            var travelFeesToPersist = new List<M2MBillingTravelFeeOrder>();
            foreach (var orderId in ordersIdsList)
            {
                // Orders with no stored links have no group and get an empty list. For example, if
                // order 5 already has fee 2 and the request holds fees 2 and 3, only the link from
                // order 5 to fee 3 is added.
                var orderTravelFees = existingOrders.SingleOrDefault(x => x.Key == orderId)?.Select(x => x.TravelFeeId).ToList() ?? new List<int>();
                foreach (var travelFee in travelFeeDto.Where(t => !orderTravelFees.Contains(t.TravelFeeId)))
                {
                    travelFeesToPersist.Add(new M2MBillingTravelFeeOrder
                    {
                        TravelFeeId = travelFee.TravelFeeId,
                        OrderId = orderId,
                        BillingUnits = travelFee.BillingUnits,
                        Active = true
                    });
                }
            }

            // The bulk insert writes the new rows directly and runs only when there is something
            // to add; this method calls neither Commit nor BulkCommit.
            if (travelFeesToPersist.Any())
                _context.BulkInsertMultiple(travelFeesToPersist);
        }

        private IEnumerable<(int OrderId, int TravelFeeId)> GetOrderTravelFeePairs(IEnumerable<int> ids)
        {
            // The anonymous projection reads only the two id columns; the rows are turned into
            // value tuples after ToList, because an expression tree may not contain a tuple
            // literal.
            return _context.GetRepository<M2MBillingTravelFeeOrder>().GetAll().Where(x => ids.Contains(x.OrderId)).Select(x => new { x.OrderId, x.TravelFeeId }).ToList()
                .Select(x => (x.OrderId, x.TravelFeeId));
        }
        
        /// <summary>
        /// Add the travelFees to multiple orders
        /// </summary>
        /// <param name="orderIds"></param>
        /// <param name="m2mDto"></param>
        public void AddTravelFeeToOrder(IList<int> orderIds, IList<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO> m2mDto)
        {
            // ordersRepository is not used again in this method.
            var ordersRepository = _context.GetRepository<Order>();

            // Loads the requested fees as tracked entities and adds links through each fee's
            // Orders collection instead of the link repository.
            var travelFees = GetById(m2mDto.Select(x => x.TravelFeeId)).ToList();

            foreach (var m2m in m2mDto)
            {
                // First throws when a requested fee id was not found.
                var travelFee = travelFees.Where(x => x.Id == m2m.TravelFeeId).First();
                // Read from the collection at this point, so if one fee id appears twice in
                // m2mDto, the second pass sees links added by the first and adds none again.
                var existOrders = travelFee.Orders.Select(x => x.OrderId).ToList();
                foreach (var orderId in orderIds.Where(x => !existOrders.Contains(x)).ToList())
                {
                    travelFee.Orders.Add(new M2MBillingTravelFeeOrder
                    {
                        OrderId = orderId,
                        TravelFeeId = travelFee.Id,
                        BillingUnits = m2m.BillingUnits,
                        Active = true
                    });
                }
                // Marks each fee updated so that the links added to its collection are saved with
                // it.
                _context.Update(travelFee);
            }
            // All fees and new links are saved by one BulkCommit after the loop.
            _context.BulkCommit();
        }

        /// <summary>
        /// Add travel fees to multiple requisitions
        /// </summary>
        /// <param name="requisitionIds"></param>
        /// <param name="travelFees"></param>
        public void AddTravelFeeMultipleRequisitions(IEnumerable<int> requisitionIds, List<MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeRequisitionDTO> travelFees)
        {
            // Requisition counterpart of AddTravelFeeMultipleOrders: it inserts missing links and
            // updates units on existing ones, never deletes, and queries once per requisition.
            foreach (var requisitionId in requisitionIds)
            {
                var t2m = _context.GetRepository<M2MBillingTravelFeeRequisition>().GetAll(false)
                    .Where(x => x.RequisitionId == requisitionId);

                var entities = t2m.ToList();

                var entityIds = entities.Select(x => x.TravelFeeId
                ).ToList();

                var updateIds = travelFees.Select(x => x.TravelFeeId).Except(entityIds).ToList();

                var commonIds = entityIds.Intersect(travelFees.Select(x => x.TravelFeeId)).ToList();

                foreach (var id in updateIds)
                {
                    var fee = travelFees.Single(x => x.TravelFeeId == id);
                    var tf = new M2MBillingTravelFeeRequisition
                    {
                        TravelFeeId = id,
                        RequisitionId = requisitionId,
                        BillingUnits = fee.BillingUnits
                    };
                    _context.Insert(tf);
                }
                foreach (var id in commonIds)
                {
                    var updatedFeeData = travelFees.Single(x => x.TravelFeeId == id);
                    var toUpdate = entities.Single(x => x.TravelFeeId == id);
                    toUpdate.BillingUnits = updatedFeeData.BillingUnits;
                    _context.Update(toUpdate);
                }
            }
            // Saves the staged changes for every requisition in one BulkCommit.
            _context.BulkCommit();
        }

        #endregion
        #endregion
    }
}
