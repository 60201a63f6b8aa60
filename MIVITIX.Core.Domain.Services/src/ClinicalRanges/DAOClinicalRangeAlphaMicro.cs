using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.Domain.Services.ClinicalRanges
{
    public class DAOClinicalRangeAlphaMicro : DAO<ClinicalRangeAlphaMicro>, IDAOClinicalRangeAlphaMicro
    {
        public DAOClinicalRangeAlphaMicro(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<ClinicalRangeAlphaMicroDTO> GetAllClinicalRangeAlphaMicro()
        {
            return GetAll(true).ProjectTo<ClinicalRangeAlphaMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<ClinicalRangeAlphaMicroDTO> GetActivesClinicalRangeAlphaMicro()
        {
            return GetActives().ProjectTo<ClinicalRangeAlphaMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IEnumerable<ClinicalRangeAlphaMicroDTO> GetByTest(int testId)
        {
            return GetAll(true).Where(x => x.TestId == testId)
                .ProjectTo<ClinicalRangeAlphaMicroDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();
        }
    }
}
