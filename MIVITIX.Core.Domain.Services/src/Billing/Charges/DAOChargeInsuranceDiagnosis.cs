/*
 * Looks up the permitted diagnosis ids recorded per charge and returns them as flat DTOs, one per
 * matching row. The requested charge ids are passed to EnumerableHelper.Split with a size of 1000,
 * and one query is run per returned chunk. The per-chunk results are concatenated into a single
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Charges
{
    /// <summary>
    /// Data access for ChargeInsuranceDiagnosis rows, built on DAO; it is constructed either from a
    /// connection string and SqlConfiguration or from an existing EfUnitOfWork.
    /// </summary>
    public class DAOChargeInsuranceDiagnosis : DAO<ChargeInsuranceDiagnosis>,
                                               IDAOChargeInsuranceDiagnosis
    {
        public DAOChargeInsuranceDiagnosis(string connectionString, SqlConfiguration configuration)
            : base(connectionString, configuration)
        {
        }

        public DAOChargeInsuranceDiagnosis(EfUnitOfWork context)
            : base(context)
        {
        }

        /// <summary>
        /// Charges with no matching row add nothing, and a charge with several rows yields several
        /// DTOs; with chunks of 1000, 2500 ids mean three separate queries.
        /// </summary>
        public List<ChargeInsuranceDxEdiDTO> GetChargeInsuranceDxEdiDtoByChargeIds(IEnumerable<int> chargeIds)
        {
            return EnumerableHelper.Split(chargeIds, 1000)
                                   .SelectMany(chunk =>
                                   {
                                       // Chunking keeps each query's Contains id list bounded, and
                                       // ToList runs each query before the next chunk; the
                                       // projection copies only the charge id and the four
                                       // permitted diagnosis ids.
                                       var chargeInsuranceDxEdiList = this.GetAll(true)
                                                                          .Where(x => chunk.Contains(x.Charge.Id))
                                                                          .Select(x => new ChargeInsuranceDxEdiDTO
                                                                                       {
                                                                                           ChargeId = x.Charge.Id,
                                                                                           Dx1Id    = x.PermittedDiagnosis1Id,
                                                                                           Dx2Id    = x.PermittedDiagnosis2Id,
                                                                                           Dx3Id    = x.PermittedDiagnosis3Id,
                                                                                           Dx4Id    = x.PermittedDiagnosis4Id
                                                                                       })
                                                                          .ToList();

                                       return chargeInsuranceDxEdiList;
                                   })
                                   .ToList();
        }
    }
}
