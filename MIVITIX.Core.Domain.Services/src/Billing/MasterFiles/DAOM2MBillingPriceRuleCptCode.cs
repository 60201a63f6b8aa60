/*
 * Reads and writes the rows that link a billing price rule to CPT codes, each with its own price,
 * quantity and active flag. Read methods start from the base GetAll or GetActives query and narrow
 * it by price rule id. They then pass it, still as an IQueryable, through one of two static
 * projections into DTOs. Writes build entities from DTOs and hand them to the base Insert. The
 * update path first deletes and commits a rule's existing links through _context, then inserts the
 * new set.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MBillingPriceRuleCptCode : DAO<M2MBillingPriceRuleCptCode>, IDAOM2MBillingPriceRuleCptCode
    {
        public DAOM2MBillingPriceRuleCptCode(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration) { }

        public IQueryable<M2MBillingPriceRuleCptCode> GetAllM2MBillingPriceRuleCptCodes()
        {
            var query = GetAll();

            return query;
        }

        /// <summary>
        /// Returns every row, with no price rule filter, projected with Code and Name read from the
        /// linked CptCode.
        /// </summary>
        public IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAllM2MBillingPriceRuleCptCodeEntities()
        {
            var query = GetAll();
            return Projection()(query);
        }

        public IQueryable<M2MBillingPriceRuleCptCodeDTO> GetAllM2MBillingPriceRuleCptCodesByPriceRuleId(int priceRuleId)
        {
            var query = GetAll();
            // The filter is applied to the entity query before projection, so the condition is on
            // the BillingPriceRuleId column rather than on the DTO.
            return Projection()(query.Where(x => x.BillingPriceRuleId == priceRuleId));
        }

        public M2MBillingPriceRuleCptCodeDTO GetByIdM2MBillingPriceRuleCptCode(int id)
        {
            var query = GetById(id);
            return new M2MBillingPriceRuleCptCodeDTO(query);
        }

        /// <summary>
        /// Inserts one row per DTO, taking the rule id from each DTO's own PriceRuleId; an empty
        /// list inserts nothing.
        /// </summary>
        public void InsertM2MBillingPriceRuleCptCode(List<M2MBillingPriceRuleCptCodeDTO> relations)
        {
            foreach (var rel in relations)
            {
                var entity = new M2MBillingPriceRuleCptCode()
                {
                    BillingPriceRuleId = rel.PriceRuleId,
                    CptCodeId = rel.CptCodeId,
                    Price = rel.Price,
                    Quantity = rel.Quantity,
                    Active = rel.Active
                };
                Insert(entity);
            }
        }

        /// <summary>
        /// Replaces a rule's links as a whole instead of matching them. Every stored row for
        /// priceRuleId is deleted and committed before any new row is inserted. Each new row takes
        /// priceRuleId from the argument, so the PriceRuleId values inside the DTOs are ignored
        /// here.
        /// </summary>
        public void UpdateM2MBillingPriceRuleCptCode(List<M2MBillingPriceRuleCptCodeDTO> relations, int priceRuleId)
        {
            var rels = _context.GetRepository<M2MBillingPriceRuleCptCode>().GetAll().Where(x => x.BillingPriceRuleId == priceRuleId);

            foreach (var rel in rels)
            {
                _context.Delete<M2MBillingPriceRuleCptCode>(rel);
            }

            _context.Commit(true);

            foreach (var rel in relations)
            {
                var entity = new M2MBillingPriceRuleCptCode()
                {
                    BillingPriceRuleId = priceRuleId,
                    CptCodeId = rel.CptCodeId,
                    Price = rel.Price,
                    Quantity = rel.Quantity,
                    Active = rel.Active
                };
                Insert(entity);
            }
        }

        /// <summary>
        /// Returns, in first-seen order and without repeats, the CptCodeIds that both appear in the
        /// given DTOs and have at least one stored link under any rule. Example: input codes 5, 7
        /// and 9 with stored rows for 5, 5 and 7 gives [5, 7].
        /// </summary>
        public List<int> GetTestIdsByCptCodes(List<M2MBillingPriceRuleCptCodeDTO> m2m)
        {
            List<int> ids = new List<int>();

            List<int> listCptCodes = m2m.Select(x => x.CptCodeId).ToList();

            var allTestsList = GetAll().Where(x => listCptCodes.Contains(x.CptCodeId)).Select(x => x.CptCodeId).ToList();

            foreach (var id in allTestsList)
            {
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }

            return ids;
        }

        public IEnumerable<M2MBillingPriceRuleCptCodeDTO> GetByPriceRuleIds(int priceRuleId)
        {
            // Unlike GetAllM2MBillingPriceRuleCptCodesByPriceRuleId, this starts from GetActives
            // instead of GetAll.
            var query = GetActives().Where(x => priceRuleId == x.BillingPriceRuleId);

            return Projection()(query);
        }

        public IEnumerable<M2MBillingPriceRuleCptCodeDTO> GetM2MByPriceRuleIds(IEnumerable<int> priceRuleIds)
        {
            var query = GetActives().Where(x => priceRuleIds.Contains(x.BillingPriceRuleId));

            return ProjectionM2M()(query);
        }

        public static System.Func<IQueryable<M2MBillingPriceRuleCptCode>, IQueryable<M2MBillingPriceRuleCptCodeDTO>> Projection()
        {
            return query => query.Select(x => new M2MBillingPriceRuleCptCodeDTO()
            {
                Id = x.Id,
                Code = x.CptCode.Code,
                Name = x.CptCode.Name,
                Price = x.Price,
                PriceRuleId = x.BillingPriceRuleId,
                CptCodeId = x.CptCodeId,
                Quantity = x.Quantity,
                Active = x.Active
            });
        }

        /// <summary>
        /// Lighter projection used for several rules at once: Code, Price and Active are never set,
        /// so they keep their default values in the resulting DTOs.
        /// </summary>
        public static System.Func<IQueryable<M2MBillingPriceRuleCptCode>, IQueryable<M2MBillingPriceRuleCptCodeDTO>> ProjectionM2M()
        {
            return query => query.Select(x => new M2MBillingPriceRuleCptCodeDTO()
            {
                Id = x.Id,
                Name = x.CptCode.Name,
                PriceRuleId = x.BillingPriceRuleId,
                Quantity = x.Quantity,
                CptCodeId = x.CptCodeId,
            });
        }


    }
}
