/*
 * Reads clinical ranges for alpha results through a DAO that the constructor builds from the
 * connection string and SQL configuration, and picks the best range for a test result. The list
 * queries return the DAO's queryables unchanged. The best-range lookup filters those queryables
 * further. Dispose releases the DAO.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.ClinicalRanges;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ClinicalRanges;

namespace MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges
{
    [Obsolete("This wont be used anymore.")]
    public class ClinicalRangeAlphaMicroService : IClinicalRangeAlphaMicroService
    {
        private readonly IDAOClinicalRangeAlphaMicro _dao;

        public ClinicalRangeAlphaMicroService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOClinicalRangeAlphaMicro(connectionString, configuration);
        }

        /// <summary>
        /// Get all the ClinicalRangeAlphaMicros
        /// </summary>
        public IQueryable<ClinicalRangeAlphaMicroDTO> GetAll()
        {
            return _dao.GetAllClinicalRangeAlphaMicro();
        }

        /// <summary>
        /// Get all the ClinicalRangeAlphaMicros only active
        /// </summary>
        public IQueryable<ClinicalRangeAlphaMicroDTO> GetActives()
        {
            return _dao.GetActivesClinicalRangeAlphaMicro();
        }

        /// <summary>
        /// Takes the test's ranges that are active and already in effect, newest effective date
        /// first, and returns the first whose Result equals the given string exactly, or null. For
        /// example, matches dated last month and last year give last month's; a future-dated match
        /// is skipped.
        /// </summary>
        public ClinicalRangeAlphaMicroDTO GetBestAlphaClinicalRange(int testId, string result)
        {
            return _dao.GetByTest(testId)
                    .Where(c => ((c.EffectiveDate <= DateTime.Now) && c.Active))
                    .OrderByDescending(c => c.EffectiveDate)
                    .FirstOrDefault(c => c.Result == result);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }
    }
}
