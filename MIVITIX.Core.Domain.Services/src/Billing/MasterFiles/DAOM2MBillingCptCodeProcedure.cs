/*
 * Reads and writes the rows that link billing CPT codes to procedures, on top of the generic DAO
 * base. Read methods pass entity queries through the shared Projection, so filters and DTO mapping
 * stay deferred until the caller enumerates. Inserts add each DTO as a new link through the base
 * Insert. Updates replace a procedure's whole link set on the shared context in two commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;

namespace MIVITIX.Core.Domain.Services.Billing.MasterFiles
{
    public class DAOM2MBillingCptCodeProcedure : DAO<M2MBillingCptCodeProcedure>, IDAOM2MBillingCptCodeProcedure
    {
        public DAOM2MBillingCptCodeProcedure(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration) { }

        public IQueryable<M2MBillingCptCodeProcedure> GetAllM2MBillingCptCodeProcedureEntities()
        {
            return GetAll(false);
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetActivesM2MBillingCptCodeProcedure()
        {
            return Projection()(GetActives());
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetAllM2MBillingCptCodeProcedures()
        {
            return Projection()(GetAll(false));
        }

        public IQueryable<M2MBillingCptCodeProcedureDTO> GetAllM2MBillingCptCodeProceduresByProcedureId(int procedureId)
        {
            // The filter runs on the entity query before projection, so it compiles into the same
            // query rather than filtering DTOs in memory.
            return Projection()(GetAll(false).Where(x => x.ProcedureId == procedureId));
        }

        public M2MBillingCptCodeProcedureDTO GetByIdM2MBillingCptCodeProcedure(int id)
        {
            return new M2MBillingCptCodeProcedureDTO(GetById(id));
        }

        public void InsertM2MBillingCptCodeProcedure(List<M2MBillingCptCodeProcedureDTO> relations)
        {
            //Insert cptcodes
            foreach (M2MBillingCptCodeProcedureDTO item in relations)
            {
                // The procedure comes from each DTO here, unlike the update path, which forces the
                // given procedureId. Id is not copied, so every DTO yields a new row.
                M2MBillingCptCodeProcedure m2m = new M2MBillingCptCodeProcedure
                {
                    ProcedureId = item.ProcedureId,
                    BillingCptCodeId = item.BillingCptCodeId,
                    Quantity = item.Quantity,
                    Active = item.Active
                };

                Insert(m2m);
            }
        }

        public void UpdateM2MBillingCptCodeProcedure(List<M2MBillingCptCodeProcedureDTO> relations, int procedureId)
        {
            //Delete cptcodes
            var cptCodeToDelete = _context.GetRepository<M2MBillingCptCodeProcedure>().GetAll(false).Where(x => x.ProcedureId == procedureId);

            foreach (M2MBillingCptCodeProcedure item in cptCodeToDelete)
            {
                _context.Delete(item);
            }

            // Deletions are committed before inserts. An empty relations list leaves the procedure
            // with no links at all.
            _context.Commit(true);

            //Insert cptcodes
            foreach (M2MBillingCptCodeProcedureDTO item in relations)
            {
                M2MBillingCptCodeProcedure m2m = new M2MBillingCptCodeProcedure
                {
                    ProcedureId = procedureId,
                    BillingCptCodeId = item.BillingCptCodeId,
                    Quantity = item.Quantity,
                    Active = item.Active
                };

                _context.Insert(m2m);
            }
            // The inserts go out in one bulk commit. If it fails, the deletions above are already
            // committed.
            _context.BulkCommit(true);
        }

        public List<int> GetProcedureIdsByCptCodes(List<M2MBillingCptCodeProcedureDTO> m2m)
        {
            List<int> procedureIds = new List<int>();

            List<int> listCptCodes = m2m.Select(x => x.BillingCptCodeId).ToList();

            // Finds every link using any of the given CPT codes and keeps only their procedure
            // ids, fetched into memory.
            var m2mQuery = GetAll(false).Where(x => listCptCodes.Contains(x.BillingCptCodeId)).Select(x => x.ProcedureId).ToList();

            // procedures to include
            foreach (int item in m2mQuery)
            {
                // Drops repeats and keeps first-seen order, so ids 5, 3, 5 give 5, 3.
                if (!procedureIds.Contains(item))
                {
                    procedureIds.Add(item);
                }
            }

            return procedureIds;
        }

        /// <summary>
        /// Get CptCode's by procedure
        /// </summary>
        public IEnumerable<M2MBillingCptCodeProcedureDTO> GetCptCodesByProcedureId(int procedureId)
        {
            return Projection()(_context.GetRepository<M2MBillingCptCodeProcedure>().GetAll(false).Where(x => x.ProcedureId == procedureId));
        }

        public static Func<IQueryable<M2MBillingCptCodeProcedure>, IQueryable<M2MBillingCptCodeProcedureDTO>> Projection()
        {
            // Code, Name and Price come from the linked CptCode through navigation, inside the
            // same query, while the other fields map straight from the link row.
            return l => l.Select(x => new M2MBillingCptCodeProcedureDTO
            {
                Id = x.Id,
                Code = x.CptCode.Code,
                Name = x.CptCode.Name,
                Price = x.CptCode.Price,
                ProcedureId = x.ProcedureId,
                BillingCptCodeId = x.BillingCptCodeId,
                Quantity = x.Quantity,
                Active = x.Active
            });
        }
    }
}
