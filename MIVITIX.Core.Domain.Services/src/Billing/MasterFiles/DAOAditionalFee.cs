/*
 * Reads and writes billing additional fees, their CPT code assignments, and the links that attach
 * fees to orders, requisitions and standing orders. Read methods return queries shaped by the
 * static Projection helpers at the end, so further filtering by callers composes into the same
 * database query. Write methods load the stored link rows for a target, compare their fee ids with
 * the incoming ones, and queue deletes and inserts on repositories taken from the inherited
 * _context. Nothing queued is persisted until the single Commit, BulkCommit or BulkInsertMultiple
 * call at the end of each write method. Large id lists are passed through Split(1000), and each
 * resulting chunk is queried separately.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

using System.Data.Entity;

using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    /// <summary>
    /// Data access for BillingAditionalFee built on the generic DAO base, which supplies the
    /// _context unit of work and the GetAll, GetActives, GetById, Insert and Update calls used
    /// unqualified below.
    /// </summary>
    public class DAOAditionalFee : DAO<BillingAditionalFee>, IDAOAditionalFee
    {
        /// <summary>
        /// Uses the given unit of work as _context; UpdateAdditionalFeesMultipleOrders later hands
        /// this same context to DAOOrder.
        /// </summary>
        public DAOAditionalFee(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Lets the base class build its context from a connection string and SQL configuration
        /// instead of receiving one.
        /// </summary>
        public DAOAditionalFee(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// Returns the unprojected entity query, for callers that need to keep composing on
        /// BillingAditionalFee itself.
        /// </summary>
        public IQueryable<BillingAditionalFee> GetAllAditionalFeesEntities()
        {
            return GetAll(false);
        }

        public IQueryable<AditionalFeeDTO> GetActivesAditionalFees()
        {
            // The projection is applied to the query, not to loaded objects, so the DTO mapping
            // becomes part of the SQL.
            return Projection()(GetActives());
        }

        public IQueryable<AditionalFeeDTO> GetAllAditionalFees()
        {
            return Projection()(GetAll(false));
        }

        public AditionalFeeDTO GetByIdAdditionalFee(int id)
        {
            // Filters by id before projecting and takes the first match; when no fee has that id,
            // the result is the type's default value.
            return Projection()(GetAll(true).Where(x => x.Id == id)).FirstOrDefault();
        }

        public IQueryable<M2MBillingAdditionalFeeOrderDTO> GetAdditionalFeeByOrder(int orderId)
        {
            IRepository<M2MBillingAditionalFeeOrder> m2mFeeRepo = _context.GetRepository<M2MBillingAditionalFeeOrder>();

            // Projects the active links of one order; each DTO reads the fee's Code and Name
            // through the AditionalFee navigation.
            return ProjectionOrder()(m2mFeeRepo.GetActives().Where(x => x.OrderId == orderId));
        }

        public IQueryable<M2MBillingAditionalFeeOrder> GetAdditionalFeeEntitiesByOrderIds(IEnumerable<int> orderIds)
        {
            // Include eager-loads each link's fee so callers can read it without a query per row;
            // orderIds becomes a Contains filter inside the query.
            return _context
                .GetRepository<M2MBillingAditionalFeeOrder>()
                .GetAll(false)
                .Include(m2m => m2m.AditionalFee)
                .Where( m2m => orderIds.Contains( m2m.OrderId ) );
        }

        public IQueryable<M2MBillingAditionalFeeRequisition> GetAdditionalFeeEntitiesByRequisitionIds(IEnumerable<int> requisitionIds)
        {
            // Same shape as the order variant, eager-loading the fee for each requisition link
            // matching requisitionIds.
            return _context
                .GetRepository<M2MBillingAditionalFeeRequisition>()
                .GetAll(false)
                .Include( m2m => m2m.AditionalFee )
                .Where( m2m => requisitionIds.Contains( m2m.RequisitionId ) );
        }

        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int orderId)
        {
            // Navigates from each active link to its fee, so a fee linked twice to the same order
            // appears twice in the result.
            return _context.GetRepository<M2MBillingAditionalFeeOrder>().GetActives()
                .Where(x => x.OrderId == orderId)
                .Select(x => x.AditionalFee);
        }

        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByOrder(int[] orderIds)
        {
            // Array overload of the single-order lookup; the array is translated into a Contains
            // filter.
            return _context.GetRepository<M2MBillingAditionalFeeOrder>().GetActives()
               .Where(x => orderIds.Contains(x.OrderId))
               .Select(x => x.AditionalFee);
        }

        public IEnumerable<int> GetAdditionalFeeIdsByOrderIds(IEnumerable<int> orderIds)
        {
            var m2mRepository = _context.GetRepository<M2MBillingAditionalFeeOrder>();

            // SelectMany makes the result deferred: the queries run only when it is enumerated,
            // one per chunk from Split(1000). Fee ids are not de-duplicated, so a fee shared by
            // orders 1 and 2 appears twice.
            return orderIds.Split(1000).SelectMany(chunkIds => m2mRepository
                .GetActives()
                .Where(x => chunkIds.Contains(x.OrderId))
                .Select(t => t.AditionalFeeId));
        }

        public IQueryable<M2MBillingAdditionalFeeRequisitionDTO> GetAdditionalFeeByRequisition(int requisitionId)
        {
            IRepository<M2MBillingAditionalFeeRequisition> m2mfr = _context.GetRepository<M2MBillingAditionalFeeRequisition>();

            // Projects the active links of one requisition, with Code and Name taken from the
            // linked fee.
            return ProjectionRequisition()(m2mfr.GetActives().Where(x => x.RequisitionId == requisitionId));
        }

        public IQueryable<BillingAditionalFee> GetAdditionalFeeEntityByRequisition(int requisitionId)
        {
            // Maps each active requisition link to its fee entity; duplicates follow the link
            // rows.
            return _context.GetRepository<M2MBillingAditionalFeeRequisition>().GetActives()
                .Where(x => x.RequisitionId == requisitionId).Select(x => x.AditionalFee);
        }

        public IEnumerable<M2MBillingAdditionalFeeStandingOrderDTO> GetAdditionalFeeByStandingOrder(int standingOrderId)
        {
            // Declared as IEnumerable but returns the projected query, so it still executes
            // against the database when enumerated.
            return ProjectionStandingOrder()(_context.GetRepository<M2MBillingAdditionalFeeStandingOrder>().GetAll(true).Where(x => x.StandingOrderId == standingOrderId));
        }

        /// <summary>
        ///  Insert additional fee and there cptCode relations.
        /// </summary>
        /// <param name="aditionalFeeProjection"></param>
        /// <returns>Id of the entity</returns>
        public int InsertAditionalFee(AditionalFeeDTO aditionalFeeProjection)
        {
            // Each CPT code DTO is copied into a new link entity with its own Id,
            // BillingAditionalFeeId, Quantity and Active; the links are attached through CptCodes
            // so they go to Insert as part of the fee graph.
            ICollection<M2MBillingAditionalFeeCptCode> cptCodes = new Collection<M2MBillingAditionalFeeCptCode>();

            foreach (M2MAditionalFeeCptCodeDTO m2mAditionalFeeAsignment in aditionalFeeProjection.CptCodes)
            {
                M2MBillingAditionalFeeCptCode asignment = new M2MBillingAditionalFeeCptCode
                {
                    Id = m2mAditionalFeeAsignment.Id,
                    BillingAditionalFeeId = m2mAditionalFeeAsignment.BillingAditionalFeeId,
                    BillingCptCodeId = m2mAditionalFeeAsignment.BillingCptCodeId,
                    Quantity = m2mAditionalFeeAsignment.Quantity,
                    Active = m2mAditionalFeeAsignment.Active
                };

                cptCodes.Add(asignment);
            }

            // Id is left unset on the new fee, and whatever Insert returns is passed straight back
            // to the caller.
            BillingAditionalFee aditionalFee = new BillingAditionalFee
            {
                Code = aditionalFeeProjection.Code,
                Name = aditionalFeeProjection.Name,
                Description = aditionalFeeProjection.Description,
                Active = aditionalFeeProjection.Active,
                CptCodes = cptCodes,
            };

            return Insert(aditionalFee);
        }

        /// <summary>
        /// Update an already entity with specified projection.
        /// </summary>
        /// <param name="additionalFeeDto"></param>
        public AditionalFeeDTO UpdateAdditionalFee(AditionalFeeDTO additionalFeeDto)
        {
            // Loads the entity by the DTO's Id; the scalar fields below are overwritten on that
            // instance in place.
            BillingAditionalFee aditionalFee = GetById(additionalFeeDto.Id);

            // A fee that cannot be found is reported as ArgumentNullException with parameter name
            // entity, not as a not-found result.
            if (aditionalFee == null)
            {
                throw new ArgumentNullException("entity");
            }

            aditionalFee.Code = additionalFeeDto.Code;
            aditionalFee.Name = additionalFeeDto.Name;
            aditionalFee.Description = additionalFeeDto.Description;
            aditionalFee.Active = additionalFeeDto.Active;

            // The stored CptCodes collection is dropped and replaced by one built from the DTO, so
            // the DTO's list is taken as the complete new set of assignments.
            aditionalFee.CptCodes = null;
            ICollection<M2MBillingAditionalFeeCptCode> cptCodes = new Collection<M2MBillingAditionalFeeCptCode>();

            foreach (M2MAditionalFeeCptCodeDTO m2mAditionalFeeAsignment in additionalFeeDto.CptCodes)
            {
                M2MBillingAditionalFeeCptCode asignment = new M2MBillingAditionalFeeCptCode
                {
                    Id = m2mAditionalFeeAsignment.Id,
                    BillingAditionalFeeId = m2mAditionalFeeAsignment.BillingAditionalFeeId,
                    BillingCptCodeId = m2mAditionalFeeAsignment.BillingCptCodeId,
                    Quantity = m2mAditionalFeeAsignment.Quantity,
                    Active = m2mAditionalFeeAsignment.Active
                };

                cptCodes.Add(asignment);
            }

            aditionalFee.CptCodes = cptCodes;

            // Persists through the base Update; the DTO returned is built from the entity just
            // updated, without reading it back.
            this.Update(aditionalFee);

            return new AditionalFeeDTO(aditionalFee);
        }

        /// <summary>
        /// Insert only relations of m2m additional fee with cptCode.
        /// </summary>
        /// <param name="relations"></param>
        public void InsertM2MAditionalFeeCptCode(List<M2MAditionalFeeCptCodeDTO> relations)
        {
            // The fee id is taken from the first relation only, and every relation in the list is
            // attached to that fee whatever its own BillingAditionalFeeId says; an id of 0 is
            // rejected before any lookup.
            int additionalFeeId = relations.FirstOrDefault().BillingAditionalFeeId;
            if (additionalFeeId == 0)
            {
                throw new Exception("Invalid Id value");
            }

            BillingAditionalFee additionalFee = this._context.GetRepository<BillingAditionalFee>().GetById(additionalFeeId);
            // The collection is replaced by a new list, and each link is both inserted through
            // _context and added to it. Only the CPT code id and Quantity are copied from each
            // DTO; Id and Active keep their defaults.
            additionalFee.CptCodes = new List<M2MBillingAditionalFeeCptCode>();

            foreach (M2MAditionalFeeCptCodeDTO relation in relations)
            {
                var m2mCptCode = new M2MBillingAditionalFeeCptCode()
                {
                    BillingAditionalFeeId = additionalFee.Id,
                    BillingCptCodeId = relation.BillingCptCodeId,
                    Quantity = relation.Quantity
                };
                this._context.Insert(m2mCptCode);
                additionalFee.CptCodes.Add(m2mCptCode);
            }

            // A single Commit writes all inserted links at the end.
            this._context.Commit(true);
        }

        /// <summary>
        /// Updates cpt codes relations
        /// <param name="cptCodes">CptCode info</param>
        /// <param name="additionalFeeId">additionalFee Idd</param> 
        /// </summary>
        public bool UpdateCptCodes(List<M2MAditionalFeeCptCodeDTO> cptCodes, int additionalFeeId)
        {
            // An id of 0 is rejected before the fee is loaded.
            if (additionalFeeId == 0)
            {
                throw new ArgumentException("Invalid Id", "additionalFeeId");
            }

            // The loaded fee's CptCodes collection is treated as the current stored state for the
            // diff below.
            var additionalFee = this._context.GetRepository<BillingAditionalFee>().GetById(additionalFeeId);

            // Diffs by BillingCptCodeId. For incoming {1,2,3} against stored {2,3,4}, toInsert is
            // {1}, toDelete is {4} and toUpdate is {2,3}; Except and Intersect return distinct
            // ids.
            List<int> toInsert = cptCodes.Select(x => x.BillingCptCodeId).Except(additionalFee.CptCodes.Select(x => x.BillingCptCodeId)).ToList();
            List<int> toDeleteCptChargeIds = additionalFee.CptCodes.Select(x => x.BillingCptCodeId).Except(cptCodes.Select(x => x.BillingCptCodeId)).ToList();
            List<int> toUpdate = cptCodes.Select(x => x.BillingCptCodeId).Intersect(additionalFee.CptCodes.Select(x => x.BillingCptCodeId)).ToList();

            // Create new Asign from M2MAditionalFeeCptCodeDTO
            List<M2MAditionalFeeCptCodeDTO> newList = cptCodes.Where(x => toInsert.Contains(x.BillingCptCodeId)).ToList();

            // New links take the fee id from the parameter and the Quantity from the DTO; newList
            // keeps every DTO whose id is new, so two DTOs with the same new id both produce an
            // insert.
            foreach (M2MAditionalFeeCptCodeDTO m2mAditionalFeeAsignment in newList)
            {
                M2MBillingAditionalFeeCptCode asignment = new M2MBillingAditionalFeeCptCode
                {
                    BillingAditionalFeeId = additionalFeeId,
                    BillingCptCodeId = m2mAditionalFeeAsignment.BillingCptCodeId,
                    Quantity = m2mAditionalFeeAsignment.Quantity
                };

                this._context.Insert(asignment);
            }

            foreach (int cptCodeId in toDeleteCptChargeIds)
            {
                // Deletes the stored link for a CPT code that is no longer sent; if several links
                // share the id, FirstOrDefault picks one.
                M2MBillingAditionalFeeCptCode cptCode = additionalFee.CptCodes.FirstOrDefault(x => x.BillingCptCodeId == cptCodeId);

                if (cptCode != null)
                {
                    this._context.Delete(cptCode);
                }
            }

            // updated becomes true only when a kept link's Quantity really differs: stored 2
            // against incoming 2 leaves it false even though Update is still called for that link.
            Boolean updated = false;
            foreach (int id in toUpdate)
            {
                M2MAditionalFeeCptCodeDTO cptCodeDto = cptCodes.FirstOrDefault(x => x.BillingCptCodeId == id);
                M2MBillingAditionalFeeCptCode cptCode = additionalFee.CptCodes.FirstOrDefault(a => a.BillingCptCodeId == id);

                if (cptCodeDto != null && cptCode != null)
                {
                    updated = updated || cptCode.Quantity != cptCodeDto.Quantity;
                    cptCode.Quantity = cptCodeDto.Quantity;
                }

                this._context.Update(cptCode);
            }

            // All inserts, deletes and quantity changes are written in one Commit.
            this._context.Commit(true);

            // The result is true when any link was inserted, any was deleted, or any quantity
            // changed.
            return (toInsert.Any() || toDeleteCptChargeIds.Any()) || updated;
        }

        public IEnumerable<AditionalFeeDTO> GetByOrderId(int orderId)
        {
            // Uses GetAll(true) on the link repository rather than GetActives, then projects each
            // linked fee.
            return Projection()(_context.GetRepository<M2MBillingAditionalFeeOrder>().GetAll(true)
                .Where(x => x.OrderId == orderId)
                .Select(x => x.AditionalFee));
        }

        public IQueryable<int> GetOrdersByAdditionalFee(int additionalFeeId)
        {
            // Reverse lookup giving the order id of each link row for the fee.
            return _context.GetRepository<M2MBillingAditionalFeeOrder>().GetAll(true).Where(x => x.AditionalFeeId == additionalFeeId).Select(x => x.OrderId);
        }

        /// <summary>
        /// Builds price-search rows for the given fees. A fee with at least one matching price rule
        /// gets one row per CPT code of each rule, priced from the rule. A fee without a rule gets
        /// one row per assigned CPT code with Price 0, or a single row with an empty code if it has
        /// none.
        /// </summary>
        public IEnumerable<PriceSearchDTO> GetByIds(IEnumerable<int> additionalFeeIds,IList<PriceRuleDTO>  priceRules)
        {
            var result = new List<PriceSearchDTO>();
            // Materializes the fees so that the joins below run in memory against the priceRules
            // list.
            var additionalFeeEntities = GetById(additionalFeeIds).ToList().ToList();

            // GroupJoin on fee Id against rule AdditionalFeeId; DefaultIfEmpty gives a fee without
            // rules a single null entry. For example, fee 7 with rules A and B gets Price {A,B},
            // while fee 8 with no rule gets Price {null}.
            var grouped = additionalFeeEntities.GroupJoin(priceRules, t => t.Id, p => p.AdditionalFeeId,
                (t, p) => new { AdditionalFee = t, Price = p.DefaultIfEmpty() }).ToList();

            //Any prices loaded
            foreach (var priceAdditionalFee in grouped.Where(t => t.Price.Any(p => p != null)))
            {
                // Each rule adds one row per CPT code it lists: fee 7 whose rule A holds codes X
                // and Y yields two rows, each using that code's Price and Units from the rule.
                result.AddRange(priceAdditionalFee.Price.SelectMany(p => p.CptCodes, (p, c) => new PriceSearchDTO
                {
                    Id = priceAdditionalFee.AdditionalFee.Id,
                    Type = BillingChargeType.AdditionalFee,
                    Description = priceAdditionalFee.AdditionalFee.Name,
                    CptCode = c.Code,
                    Price = c.Price,
                    Units = c.Units
                }));
            }

            // Fees whose group holds only the null entry fall back to their own CPT assignments
            // for the rows below.
            var additionalIds = grouped.Where(t => t.Price.All(p => p == null)).Select(t => t.AdditionalFee.Id).ToList();

            //Any cptCode has loaded
            List<M2MBillingAditionalFeeCptCode> cptCodes = _context.GetRepository<M2MBillingAditionalFeeCptCode>().GetAll(false)
                .Where(t => additionalIds.Contains(t.BillingAditionalFeeId)).ToList();


            // Joins those fees to their CPT links in memory. DefaultIfEmpty keeps a fee with no
            // links as one row whose CptCode is an empty string and whose Units are 0; otherwise
            // Units is the link's Quantity and the code is read through the link's CptCode
            // navigation.
            result.AddRange(additionalFeeEntities.Where(t => additionalIds.Contains(t.Id)).GroupJoin(cptCodes, t => t.Id, c => c.BillingAditionalFeeId, (t, c) => new
            {
                AdditionalFee = t,
                CptCode = c.DefaultIfEmpty()
            }).SelectMany(t => t.CptCode, (t, x) => {
                return new { t.AdditionalFee, CptCode= x };
            }).Select(x => new PriceSearchDTO
            {
                Id = x.AdditionalFee.Id,
                Type = BillingChargeType.AdditionalFee,
                Description = x.AdditionalFee.Name,
                CptCode = x.CptCode != null ? x.CptCode.CptCode.Code : string.Empty,
                Price = 0,
                Units = x.CptCode?.Quantity ?? 0
            }));

            return result;


        }

        /// <summary>
        /// Update a order additional fees
        /// </summary>
        /// <param name="orderId">Order Id</param>
        /// <param name="additionalFees">Additional fees</param>
        public void UpdateOrder(int orderId, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees)
        {
            IRepository<M2MBillingAditionalFeeOrder> m2mFeeRepo = _context.GetRepository<M2MBillingAditionalFeeOrder>();
            // Loads every stored link for the order so that the incoming list can be compared
            // against all of them.
            var existFees = m2mFeeRepo.GetAll(false).Where(x => x.OrderId == orderId).ToList();

            // Deletes stored links whose fee id is not in the incoming list. A fee present on both
            // sides is left untouched, so its IncludedInInvoice and BillingLevel are not refreshed
            // from the DTO.
            foreach (M2MBillingAditionalFeeOrder m2MBillingAditionalFeeOrderDto in existFees.Where(x => !additionalFees.Select(c => c.AdditionalFeeId).Contains(x.AditionalFeeId)).ToList())
            {
                m2mFeeRepo.Delete(m2MBillingAditionalFeeOrderDto);
            }

            if (additionalFees == null) return;

            foreach (M2MBillingAdditionalFeeOrderDTO m2M in additionalFees)
            {
                // Inserts only fees the order has no link for. SingleOrDefault throws
                // InvalidOperationException if the order already holds two links to the same fee.
                if (existFees.SingleOrDefault(x=> x.AditionalFeeId == m2M.AdditionalFeeId )  == null)
                {
                    // New order links copy IncludedInInvoice and BillingLevel from the DTO and are
                    // always created active.
                    var m2mOrderAdditionalFee = new M2MBillingAditionalFeeOrder() { OrderId = orderId, AditionalFeeId = m2M.AdditionalFeeId, IncludedInInvoice = m2M.IncludedInInvoice, BillingLevel = m2M.BillingLevel, Active = true};
                    m2mFeeRepo.Insert(m2mOrderAdditionalFee);
                }              
            }

            //Commit changes
            _context.BulkCommit(true);

        }

        /// <summary>
        /// Adds fee links to many orders without deleting any, writing the new rows with one
        /// BulkInsertMultiple call instead of tracked inserts and a commit.
        /// </summary>
        public void AddAdditionalFeeFastToOrder(IEnumerable<int> orderIds, IEnumerable<int> additionalFeeIds)
        {
            // Materializes orderIds once, because it is used both for the chunked query and for
            // the loop below.
            var ordersIds = orderIds.ToArray();

            // Reads the existing (OrderId, AditionalFeeId) pairs one chunk of orders at a time,
            // then groups them by order in memory; an order without links gets no group.
            var existFees = ordersIds
                .Split(1000)
                .SelectMany(ids => _context.GetRepository<M2MBillingAditionalFeeOrder>()
                    .GetAll(true).Where(x => ids.Contains(x.OrderId))
                    .Select(x => new { x.OrderId, x.AditionalFeeId }))
                .GroupBy(x => x.OrderId)
                .ToList();


            var m2SToInsert = new List<M2MBillingAditionalFeeOrder>();
            // Reuses the array when additionalFeeIds already is one, and otherwise copies it, so
            // that Except can enumerate it once per order.
            var additionalFeeIdsIEnumerable = additionalFeeIds as int[] ?? additionalFeeIds.ToArray();
            foreach (var orderId in ordersIds)
            {
                // An order with no group falls back to an empty list, so all incoming fees are new
                // for it.
                var additionalFeesFromDb = existFees.SingleOrDefault(x => x.Key == orderId)?.Select(x => x.AditionalFeeId).ToList() ?? new List<int>();

                // Except also removes duplicate incoming ids: incoming {5,5,6} against stored {6}
                // inserts fee 5 once.
                foreach (var additionalFeeId in additionalFeeIdsIEnumerable.Except(additionalFeesFromDb))
                {
                    // These links set only ids and Active; BillingLevel and IncludedInInvoice keep
                    // their defaults.
                    m2SToInsert.Add(new M2MBillingAditionalFeeOrder()
                    {
                        AditionalFeeId = additionalFeeId,
                        OrderId = orderId,
                        Active = true,
                    });
                }
            }

            // The bulk call is skipped when no order lacks any of the fees.
            if (m2SToInsert.Any())
            {
                _context.BulkInsertMultiple<M2MBillingAditionalFeeOrder>(m2SToInsert);
            }
        }

        /// <summary>
        /// Works from the fee side: for each loaded fee, adds links through its Orders collection
        /// to the orders it is not yet linked to, fixed at BillingLevel ByTest, and saves them with
        /// BulkCommit.
        /// </summary>
        public void AddAdditionalFeeToOrder(IList<int> orderIds, IList<int> additionalFeeIds)
        {
            var orderRepository = _context.GetRepository<Order>();
            //Retrieves required enitities
            var additionalFees = GetById(additionalFeeIds).ToList();

            foreach (var additionalFee in additionalFees.ToList())
            {
                var existOrders = additionalFee.Orders.Select(t => t.OrderId).ToList();

                // Orders already linked to the fee are skipped, but duplicate ids in orderIds are
                // not removed, so each copy adds its own link.
                foreach (var orderId in orderIds.Where(x => !existOrders.Contains(x)).ToList())
                {
                    additionalFee.Orders.Add(new M2MBillingAditionalFeeOrder()
                    {
                        OrderId = orderId,
                        AditionalFeeId = additionalFee.Id,
                        BillingLevel = BillChargeStatus.ByTest,
                        Active = true
                    });
                }
            }

            //Commit changes
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Replaces each order's fee set with additionalFees. It then marks every order that lost
        /// or gained a fee as Pending through DAOOrder, and finally commits everything in one
        /// BulkCommit.
        /// </summary>
        public void UpdateAdditionalFeesMultipleOrders(IEnumerable<int> orderIds, IList<M2MBillingAdditionalFeeOrderDTO> additionalFees)
        {
            // DAOOrder is built on the same _context and is disposed when the block ends.
            using (DAOOrder daoOrder = new DAOOrder(_context))
            {
                IRepository<M2MBillingAditionalFeeOrder> m2mFeeRepo = _context.GetRepository<M2MBillingAditionalFeeOrder>();

                var fullExistFees = new List<int>();
                var orderIdsWithDeletedAdditionalFees = new List<int>();

                var _order = orderIds.ToList();

                foreach (var chunk in _order.Split(1000))
                {
                    // Gathers every fee id linked to any order in the batch.
                    fullExistFees.AddRange(m2mFeeRepo.GetAll(false).Where(m => chunk.Contains(m.OrderId)).Select(t => t.AditionalFeeId));
                }

                var _additionalFeesIds = additionalFees.Select(x => x.AdditionalFeeId).ToList();

                // Each order runs its own queries for its links and for the incoming fees' links,
                // so the number of round trips grows with the number of orders.
                foreach (int orderId in _order)
                {
                    // obtain fees already existing in the order
                    List<M2MBillingAditionalFeeOrder> existFees
                        = m2mFeeRepo.GetAll(false).Where(x => x.OrderId == orderId).ToList();

                    // obtain incoming fees that already exist in the system
                    var existIncomingFees = new List<M2MBillingAditionalFeeOrder>();
                    // Loads links from any order whose fee id is among the incoming ids, one
                    // Split(1000) chunk at a time.
                    foreach (var chunk in _additionalFeesIds.Split(1000))
                    {
                        existIncomingFees.AddRange(m2mFeeRepo.GetAll(false).Where(x => chunk.Contains(x.AditionalFeeId)));
                    }

                    // obtain existing fees of the order that are not among the incoming fees
                    List<M2MBillingAditionalFeeOrder> feesToDelete = existFees.Except(existIncomingFees).ToList();

                    // Every link in feesToDelete is queued for deletion on the shared repository.
                    foreach (M2MBillingAditionalFeeOrder feeOrder in feesToDelete)
                    {
                        m2mFeeRepo.Delete(feeOrder);
                    }

                    // An order is recorded here when it lost a fee; the Contains check further
                    // down keeps it from being added twice when it also gains one.
                    if (feesToDelete.Count > 0)
                    {
                        orderIdsWithDeletedAdditionalFees
                            .Add(orderId); // needs to change status of orders to pending and create new workload
                    }

                    // Every incoming fee the order lacks gets a link carrying the DTO's
                    // IncludedInInvoice and BillingLevel.
                    foreach (M2MBillingAdditionalFeeOrderDTO m2M in additionalFees)
                    {
                        // A fee is added only when this order lacks it.
                        if (existFees.SingleOrDefault(x => x.AditionalFeeId == m2M.AdditionalFeeId) == null)
                        {
                            if (!orderIdsWithDeletedAdditionalFees.Contains(orderId))
                            {
                                orderIdsWithDeletedAdditionalFees
                                    .Add(orderId); // needs to change status of orders to pending and create new workload
                            }

                            var m2mOrderAdditionalFee = new M2MBillingAditionalFeeOrder()
                            {
                                OrderId = orderId,
                                AditionalFeeId = m2M.AdditionalFeeId,
                                IncludedInInvoice = m2M.IncludedInInvoice,
                                BillingLevel = m2M.BillingLevel,
                                Active = true
                            };
                            m2mFeeRepo.Insert(m2mOrderAdditionalFee);
                        }
                    }
                }

                // Only orders recorded in the list above get their status changed, so orders whose
                // fee set is unchanged are left alone.
                daoOrder.UpdateOrderJobStatus(orderIdsWithDeletedAdditionalFees, OrderRequisitionStatus.Pending);
                _context.BulkCommit(true);
            }
        }

        /// <summary>
        /// Update a requisition additional fees
        /// </summary>
        /// <param name="requisitionId">Requisition Id</param>
        /// <param name="additionalFees">Additional Fees</param>
        public void UpdateRequisitions(int requisitionId, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees)
        {
            // Uses the same replace-the-set steps as UpdateOrder, but applied to a requisition.
            IRepository<M2MBillingAditionalFeeRequisition> m2mfrRepo =
                _context.GetRepository<M2MBillingAditionalFeeRequisition>();
            List<M2MBillingAditionalFeeRequisition> existFees =
                m2mfrRepo.GetAll(false).Where(x => x.RequisitionId == requisitionId).ToList();

            foreach (M2MBillingAditionalFeeRequisition m2MBillingAditionalFeeRequisitionDto in
                existFees.Where(
                    x => !additionalFees.Select(c => c.AdditionalFeeId).Contains(x.AditionalFeeId)).ToList())
            {
                m2mfrRepo.Delete(m2MBillingAditionalFeeRequisitionDto);
            }

            if (additionalFees == null)
            {
                return;
            }

            foreach (M2MBillingAdditionalFeeRequisitionDTO m2M in additionalFees)
            {
                // Only fees the requisition does not already have are inserted; a duplicated
                // stored link makes SingleOrDefault throw.
                if (existFees.SingleOrDefault(x => x.AditionalFeeId == m2M.AdditionalFeeId) == null)
                {
                    // Unlike the order variant, the new requisition link takes Active from the DTO
                    // instead of forcing true.
                    var m2mOrderAdditionalFee = new M2MBillingAditionalFeeRequisition()
                    {
                        RequisitionId = requisitionId,
                        AditionalFeeId = m2M.AdditionalFeeId,
                        IncludedInInvoice = m2M.IncludedInInvoice,
                        BillingLevel = m2M.BillingLevel,
                        Active = m2M.Active
                    };
                    m2mfrRepo.Insert(m2mOrderAdditionalFee);
                }
            }

            //Commit changes
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Add additional fees to several requisitions
        /// </summary>
        /// <param name="requisitionIds">Requisition Ids</param>
        /// <param name="additionalFees">Additional Fees</param>
        public void AddAdditionalFeesMultipleRequisitions(IEnumerable<int> requisitionIds, IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees)
        {
            // Adds fees to several requisitions without deleting any; links that already exist
            // stay as they are.
            IRepository<M2MBillingAditionalFeeRequisition> m2mfrRepo = _context.GetRepository<M2MBillingAditionalFeeRequisition>();

            foreach (var requisitionId in requisitionIds)
            {
                // Runs one query per requisition to get its current links.
                var existFees = m2mfrRepo.GetAll(false).Where(x => x.RequisitionId == requisitionId).ToList();

                // A null fee list ends the method at the first requisition without reaching
                // BulkCommit; an empty requisition list skips the loop, and the commit still runs.
                if (additionalFees == null) return;

                foreach (M2MBillingAdditionalFeeRequisitionDTO m2M in additionalFees)
                {
                    if (existFees.SingleOrDefault(x => x.AditionalFeeId == m2M.AdditionalFeeId) == null)
                    {
                        M2MBillingAditionalFeeRequisition m2mOrderAdditionalFee = new M2MBillingAditionalFeeRequisition()
                        {
                            RequisitionId = requisitionId,
                            AditionalFeeId = m2M.AdditionalFeeId,
                            IncludedInInvoice = m2M.IncludedInInvoice,
                            BillingLevel = m2M.BillingLevel,
                            Active = true
                        };
                        // Each link the requisition lacks is queued as active, with
                        // IncludedInInvoice and BillingLevel from the DTO.
                        m2mfrRepo.Insert(m2mOrderAdditionalFee);
                    }
                }
            }

            // Commit changes
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Replaces a standing order's fee set with additionalFeeIds and commits once. For stored
        /// {1,2} and incoming {2,3}, link 1 is deleted and link 3 is inserted as active.
        /// </summary>
        public void UpdateStandingOrder(int standingOrderId, List<int> additionalFeeIds)
        {
            IRepository<M2MBillingAdditionalFeeStandingOrder> m2mFeeSoRepo = _context.GetRepository<M2MBillingAdditionalFeeStandingOrder>();
            List<M2MBillingAdditionalFeeStandingOrder> existFees = m2mFeeSoRepo.GetAll(false).Where(x => x.StandingOrderId == standingOrderId).ToList();
            // Except gives distinct ids, so duplicated incoming ids insert a single link.
            var addedIds = additionalFeeIds.Except(existFees.Select(x => x.AdditionalFeeId)).ToList();

            foreach (M2MBillingAdditionalFeeStandingOrder m2MBillingAditionalFeeStandingOrder in existFees.Where(x => !additionalFeeIds.Contains(x.AdditionalFeeId)).ToList()) m2mFeeSoRepo.Delete(m2MBillingAditionalFeeStandingOrder);

            foreach (int additionalFeeId in addedIds)
            {
                M2MBillingAdditionalFeeStandingOrder m2mOrderAdditionalFee = new M2MBillingAdditionalFeeStandingOrder() { AdditionalFeeId = additionalFeeId, StandingOrderId = standingOrderId, Active = true };
                m2mFeeSoRepo.Insert(m2mOrderAdditionalFee);
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Adds fees to several standing orders without deleting any. existFees is not refreshed
        /// inside the inner loop, so an id repeated in additionalFeeIds is inserted twice.
        /// </summary>
        public void AddAdditionalFeeToStandingOrder(IEnumerable<int> standingOrderIds, IEnumerable<int> additionalFeeIds)
        {
            IRepository<M2MBillingAdditionalFeeStandingOrder> m2mFeeSoRepo = _context.GetRepository<M2MBillingAdditionalFeeStandingOrder>();
            foreach (int standingOrderId in standingOrderIds)
            {
                List<M2MBillingAdditionalFeeStandingOrder> existFees =
                    m2mFeeSoRepo.GetAll(false).Where(x => x.StandingOrderId == standingOrderId).ToList();

                foreach (int additionalFeeId in additionalFeeIds)
                {
                    if (!existFees.Any(x => x.AdditionalFeeId == additionalFeeId))
                    {
                        M2MBillingAdditionalFeeStandingOrder m2mOrderAdditionalFee = new M2MBillingAdditionalFeeStandingOrder()
                        {
                            StandingOrderId = standingOrderId,
                            AdditionalFeeId = additionalFeeId,
                            Active = true
                        };
                        m2mFeeSoRepo.Insert(m2mOrderAdditionalFee);
                    }
                }
            }
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Projection
        /// </summary>
        public static Func<IQueryable<BillingAditionalFee>, IQueryable<AditionalFeeDTO>> Projection()
        {
            // Returns a function so that any fee query can be projected. The nested CptCodes
            // mapping and the StatusFormatted ternary sit inside Select, so LINQ to Entities
            // builds them into the same SQL query.
            return t => t.Select(l => new AditionalFeeDTO
            {
                Id = l.Id,
                Code = l.Code,
                Name = l.Name,
                Description = l.Description,
                CptCodes = l.CptCodes.Select(x => new M2MAditionalFeeCptCodeDTO
                {
                    Id = x.Id,
                    Code = x.CptCode.Code,
                    Name = x.CptCode.Name,
                    BillingAditionalFeeId = x.BillingAditionalFeeId,
                    BillingCptCodeId = x.BillingCptCodeId,
                    Price = x.CptCode.Price,
                    Quantity = x.Quantity,
                    Active = x.Active
                }).ToList(),
                Active = l.Active,
                StatusFormatted = l.Active ? "ACTIVE" : "INACTIVE"
            });
        }

        public static Func<IQueryable<M2MBillingAditionalFeeOrder>, IQueryable<M2MBillingAdditionalFeeOrderDTO>>
            ProjectionOrder()
        {
            // Code and Name are read through the AditionalFee navigation, so projecting an order
            // link brings the fee data into the same query.
            return t => t.Select(l => new M2MBillingAdditionalFeeOrderDTO()
            {
                Id = l.Id,
                Code = l.AditionalFee.Code,
                Name = l.AditionalFee.Name,
                OrderId = l.OrderId,
                AdditionalFeeId = l.AditionalFeeId,
                IncludedInInvoice = l.IncludedInInvoice,
                BillingLevel = l.BillingLevel,
                Active = l.Active
            });
        }

        public static Func<IQueryable<M2MBillingAditionalFeeRequisition>, IQueryable<M2MBillingAdditionalFeeRequisitionDTO>> ProjectionRequisition()
        {
            // Mirrors ProjectionOrder for requisition links, taking the fee Code and Name through
            // the navigation.
            return t => t.Select(l => new M2MBillingAdditionalFeeRequisitionDTO()
            {
                Id = l.Id,
                Code = l.AditionalFee.Code,
                Name = l.AditionalFee.Name,
                RequisitionId = l.RequisitionId,
                AdditionalFeeId = l.AditionalFeeId,
                IncludedInInvoice = l.IncludedInInvoice,
                BillingLevel = l.BillingLevel,
                Active = l.Active
            });
        }

        public static Func<IQueryable<M2MBillingAdditionalFeeStandingOrder>, IQueryable<M2MBillingAdditionalFeeStandingOrderDTO>> ProjectionStandingOrder()
        {
            // Standing-order links map Code and Name through their AdditionalFee navigation and
            // carry no invoice or billing-level fields.
            return t => t.Select(l => new M2MBillingAdditionalFeeStandingOrderDTO
            {
                Id = l.Id,
                Code = l.AdditionalFee.Code,
                Name = l.AdditionalFee.Name,
                StandingOrderId = l.StandingOrderId,
                AdditionalFeeId = l.AdditionalFeeId,
                Active = l.Active,
            });
        }
    }
}
