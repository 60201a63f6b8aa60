/*
 * Reads microbiology organisms through a unit of work that each instance creates when constructed
 * and releases in Dispose, mapping them to Organism2 records with Id, Active, Code and Name. The
 * active and full lists return composed queries, while the by-id method builds one record in
 * memory.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;

namespace App.Billing
{
    [Obsolete("This wont be used anymore.")]
    internal class OrganismLookup : IDisposable
    {
        private IUnitOfWork uow = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService>().Create();

        public IQueryable<Organism2> GetActiveOrganisms()
        {
            // Select only composes the query, so rows are read when the caller enumerates the
            // result, using this instance's unit of work.
            return uow
                .GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms.Organism>()
                .GetActives()
                .Select(m => new Organism2
                {
                    Id = m.Id,
                    Active = m.Active,
                    Code = m.Code,
                    Name = m.Name
                });
        }

        public Organism2 GetOrganismById(int id)
        {
            var organism = uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms.Organism>().GetById(id);

            // Throws NullReferenceException if GetById returns null; the fields copied here must
            // match the two list projections.
            return new Organism2
            {
                Id = organism.Id,
                Active = organism.Active,
                Code = organism.Code,
                Name = organism.Name
            };
        }

        public IQueryable<Organism2> GetAllOrganisms()
        {
            return uow.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms.Organism>().GetAll(false)
                .Select(m => new Organism2 { Id = m.Id, Active = m.Active, Code = m.Code, Name = m.Name });
        }

        public void Dispose()
        {
            uow?.Dispose();
        }
    }
}
