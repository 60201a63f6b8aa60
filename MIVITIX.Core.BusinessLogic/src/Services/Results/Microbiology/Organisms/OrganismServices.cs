/*
 * Reads organisms and their antibiotics through an EfUnitOfWork repository. Entities are projected
 * to DTOs with AutoMapper's ProjectTo and the shared DataAccessMapper configuration, so the
 * mapping becomes part of the query. Methods returning IQueryable or IEnumerable hand back queries
 * that run only when enumerated, so the unit of work must not be disposed before then. GetByCode
 * and LoadByIds run at once.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Organisms
{
    public class OrganismServices : IOrganismServices
    {
        private readonly EfUnitOfWork _context;

        public OrganismServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public OrganismDTO GetByCode(string code)
        {
            // Filters active organisms by exact code and takes the first match, giving null when
            // no active organism has that code.
            return _context.GetRepository<Organism>().GetActives().Where(x => x.Code == code).ProjectTo<OrganismDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
        }

        public IQueryable<OrganismDTO> GetActives()
        {
            return _context.GetRepository<Organism>().GetActives().ProjectTo<OrganismDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public string GetComments(int organismId)
        {
            return _context.GetRepository<Organism>().GetById(organismId)?.Comments;
        }

        public IEnumerable<AntibioticDTO> GetAntibiotics(int organismId)
        {
            // Finds each antibiotic group linked to the organism, flattens the groups' antibiotics
            // and removes duplicates. An antibiotic that appears in two of those groups is
            // therefore returned once.
            return _context.GetRepository<AntibioticGroup>().GetAll(true).Where(x => x.Organisms.Any(o => o.Id == organismId)).SelectMany(x => x.Antibiotics).Distinct().ProjectTo<AntibioticDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<OrganismDTO> GetAll()
        {
            return _context.GetRepository<Organism>().GetAll(true).ProjectTo<OrganismDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public List<OrganismDTO> LoadByIds(IEnumerable<int> ids)
        {
            // The ids collection is captured by Contains and becomes part of the query; an empty
            // collection yields an empty list.
            return _context.GetRepository<Organism>().GetAll(true).Where(x => ids.Contains(x.Id)).ProjectTo<OrganismDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }
    }
}
