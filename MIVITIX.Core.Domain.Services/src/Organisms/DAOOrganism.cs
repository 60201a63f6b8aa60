/*
 * Exposes organisms as deferred LINQ queries of DTOs and keeps an organism's antibiotic groups in
 * step with a requested set of ids. Every read goes through a repository of the shared unit of
 * work in _context. The list and lookup methods pass entities through Projection, so only Id,
 * Code, Name and ShortName are selected. The order-based lookups start from order-test rows and
 * walk from each final microbiology result to its organisms. UpdateAntibioticGroup is the only
 * writer, and it commits the unit of work itself.
 */
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Organisms
{
    public class DAOOrganism : DAO<Organism>, IDAOOrganism
    {
        public DAOOrganism(string connectionString, SqlConfiguration configuration)
           : base(connectionString, configuration) { }

        public DAOOrganism(EfUnitOfWork context) : base(context) { }

        public IQueryable<OrganismDTO> GetAllOrganism()
        {
            var q = _context.GetRepository<Organism>().GetAll(noTracking: false);
            return Projection(q);
        }

        public IQueryable<OrganismDTO> GetActivesOrganism()
        {
            // Only organisms flagged Active are kept, and the filter comes before Projection, so
            // it stays part of the same database query.
            var q = _context.GetRepository<Organism>()
                .GetAll(noTracking: false)
                .Where(x => x.Active);

            return Projection(q);
        }

        /// <summary>
        /// Returns one row per organism result under the order's tests that are in testIds and have
        /// a final microbiology result. The query is deferred and runs only when enumerated. An
        /// empty testIds matches no test and yields nothing.
        /// </summary>
        public IEnumerable<OrganismOrderTestDTO> GetOrganismTestByOrderId(int orderId, IEnumerable<int> testIds)
        {
            var query = _context.GetRepository<Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                .GetAll(noTracking: false)
                .Where(x => x.OrderId == orderId && testIds.Contains(x.TestId) && x.MicrobiologyFinalResult != null)
                .Select(x => x.MicrobiologyFinalResult)
                .SelectMany(x => x.Organisms)
                .Select(x => new OrganismOrderTestDTO()
                {
                    Id = x.Id,
                    OrderId = orderId,
                    TestId = x.MicrobiologyFinalResult.Parent.TestId, //tomar el testId del final result
                    OrganismId = x.OrganismId
                });

            return query;
        }

        /// <summary>
        /// Yields one DTO per organism result, holding only the organism id. No Distinct is
        /// applied, so an organism reported under two tests of the order appears twice.
        /// </summary>
        public IEnumerable<OrganismDTO> GetOrganismsByOrderId(int orderId)
        {
            var query = _context.GetRepository<Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                .GetAll(noTracking: false)
                .Where(x => x.OrderId == orderId && x.MicrobiologyFinalResult != null)
                .Select(x => x.MicrobiologyFinalResult)
                .SelectMany(x => x.Organisms)
                .Select(x => new OrganismDTO()
                {
                    Id = x.OrganismId
                });

            return query;
        }

        /// <summary>
        /// Shared by the list and lookup methods so that they all select the same columns.
        /// </summary>
        IQueryable<OrganismDTO> Projection(IQueryable<Organism> query)
        {
            return query.Select(x => new OrganismDTO
            {
                Id = x.Id,
                Code = x.Code,
                Name = x.Name,
                ShortName = x.ShortName
            });
        }

        public OrganismDTO GetOrganismById(int procedureId)
        {
            return Projection(GetAll(true).Where(x => x.Id == procedureId)).FirstOrDefault();
        }

        public bool UpdateAntibioticGroup(IEnumerable<int> antibioticGroupIds, int organismId)
        {
            var organism = _context.GetRepository<Organism>().GetById(organismId);
            // Both differences are materialized with ToList because toRemove is read from
            // AntibioticGroups, which the loops below modify, and enumerating it lazily while
            // removing would fail. Example: current groups {1, 2} and requested {2, 3} give toAdd
            // {3} and toRemove {1}.
            var toAdd = antibioticGroupIds.Except(organism.AntibioticGroups.Select(x => x.Id)).ToList();
            var toRemove = organism.AntibioticGroups.Select(x => x.Id).Except(antibioticGroupIds).ToList();

            foreach (var antibioticGroup in _context.GetRepository<Data.Entities.Results.Microbiology.Antibiotics.AntibioticGroup>().GetById(toAdd, false, 1000))
            {
                organism.AntibioticGroups.Add(antibioticGroup);
            }

            foreach (var antibioticGroupId in toRemove)
            {
                var antibiotic = organism.AntibioticGroups.SingleOrDefault(x => x.Id == antibioticGroupId);

                if (antibiotic != null)
                {
                    organism.AntibioticGroups.Remove(antibiotic);
                }
            }

            _context.Commit(true);

            // Commit runs even when nothing changed. The result is true only when a group was
            // added or removed, so the example above returns true and an unchanged set returns
            // false.
            return toAdd.Any() || toRemove.Any();
        }
    }
}
