/*
 * Reads antibiotics straight from an Entity Framework unit of work. It looks them up by code with
 * AutoMapper projection, or reads one antibiotic's comment by id.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics
{
    public class AntibioticServices : IAntibioticServices
    {
        private readonly EfUnitOfWork _context;

        public AntibioticServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IEnumerable<AntibioticDTO> GetByCode(IEnumerable<string> codes)
        {
            // Runs one query per batch from Split(1000) against active antibiotics. Each query
            // matches the batch's codes, so at most 1000 values go into one IN list. The batches
            // are joined in order. ToList runs every query before returning, while the context is
            // still open.
            return codes.Split(1000).SelectMany(c => _context.GetRepository<Antibiotic>().GetActives().Where(x => c.Contains(x.Code)).ProjectTo<AntibioticDTO>(DataAccessMapper.Instance.ConfigurationProvider)).ToList();
        }

        public string GetComments(int antibioticId)
        {
            // GetById may yield null for an unknown id; the null-conditional then returns null
            // instead of throwing.
            return _context.GetRepository<Antibiotic>().GetById(antibioticId)?.Comments;
        }
    }
}
