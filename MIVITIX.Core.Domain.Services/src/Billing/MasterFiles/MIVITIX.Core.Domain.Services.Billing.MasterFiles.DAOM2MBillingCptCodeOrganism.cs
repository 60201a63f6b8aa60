/*
 * Reads and synchronizes the CPT code links of one organism. GetByOrganismId filters link rows by
 * organism and maps them through the public Projection, which pulls code, name and price from each
 * row's CptCode. UpdateM2MBillingCptCodeOrganism takes the full desired set of links, diffs it by
 * BillingCptCodeId against the stored rows, then deletes, inserts and updates on the shared
 * context before a single Commit, and reports whether anything differed.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MBillingCptCodeOrganism : DAO<M2MBillingCptCodeOrganism>, IDAOM2MBillingCptCodeOrganism
    {
        public DAOM2MBillingCptCodeOrganism(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOM2MBillingCptCodeOrganism(EfUnitOfWork context) : base(context)
        {
        }

        public static IQueryable<M2MBillingCptCodeOrganismDTO> Projection(IQueryable<M2MBillingCptCodeOrganism> query)
        {
            return query.Select(l => new M2MBillingCptCodeOrganismDTO()
            {
                Id = l.Id,
                Code = l.CptCode.Code,
                Name = l.CptCode.Name,
                Price = l.CptCode.Price,
                OrganismId = l.OrganismId,
                BillingCptCodeId = l.BillingCptCodeId,
                Quantity = l.Quantity,
                Active = l.Active
            });
        }

        public IEnumerable<M2MBillingCptCodeOrganismDTO> GetByOrganismId(int organismId)
        {
            return Projection(GetAll(true).Where(x => x.OrganismId == organismId));
        }

        /// <summary>
        /// cptCodes is the complete desired set: any stored link missing from it is deleted, so an
        /// empty list removes them all. Each BillingCptCodeId may appear only once, both in
        /// cptCodes and in the stored rows, or the Single calls below throw.
        /// </summary>
        public bool UpdateM2MBillingCptCodeOrganism(IEnumerable<M2MBillingCptCodeOrganismDTO> cptCodes, int organismId)
        {            
            bool changed = false;
            var existingM2M = _context.GetRepository<M2MBillingCptCodeOrganism>().GetAll(false).Where(x => x.OrganismId == organismId).ToList();
            var existingM2MIds = existingM2M.Select(x => x.BillingCptCodeId).ToList();
            var dtoIds = cptCodes.Select(x => x.BillingCptCodeId).ToList();

            // Example: stored ids {1,2,3} and incoming {2,3,4} give new {4}, deleted {1} and
            // updated {2,3}.
            var newM2M = dtoIds.Except(existingM2MIds).ToList();
            var deletedM2M = existingM2MIds.Except(dtoIds).ToList();
            var updatedM2M = existingM2MIds.Intersect(dtoIds).ToList();

            foreach(var id in deletedM2M)
            {
                var deleted = existingM2M.Single(x => x.BillingCptCodeId == id);
                _context.Delete(deleted);
            }

            foreach (var id in newM2M)
            {
                // Only the id, the organism and the quantity come from the DTO; its Id and Active
                // are not copied.
                var created = cptCodes.Single(x => x.BillingCptCodeId == id);
                var entity = new M2MBillingCptCodeOrganism()
                {
                    BillingCptCodeId = id,
                    OrganismId = organismId,
                    Quantity = created.Quantity
                };
                _context.Insert(entity);
            }

            foreach (var id in updatedM2M)
            {
                var updated = cptCodes.Single(x => x.BillingCptCodeId == id);
                var entity = existingM2M.Single(x => x.BillingCptCodeId == id);
                // Only a quantity difference marks the set as changed, yet Update is still called
                // for every shared id.
                changed = changed || entity.Quantity != updated.Quantity; // check if not changed value
                entity.Quantity = updated.Quantity;
                _context.Update(entity);
            }
            // All deletes, inserts and updates go out in this one commit. Any insert or delete
            // returns true, while a pure update returns true only if some quantity differed.
            _context.Commit(true);

            // jeili ar buvo panaikinimas arba naujas irasas
            return newM2M.Any() || deletedM2M.Any() ||
                // jeigu buvo tik update, issaugok, jeigu nepasikeite values nieko nedaryk
                changed;
        }
    }
}
