/*
 * Offers CPT codes as billing procedure rows. It does not create its own service: the caller must
 * assign _cptCodeService before calling GetPrimaryAllElements, and this class does not dispose
 * that service.
 */
namespace App.Billing
{
    #region using statement

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
    using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Linq;

    #endregion

    internal class M2MBillingCptCodeDbRelation : IDtoRepository<M2MBillingCptCodeProcedureDTO>
    {

        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }
        public CptCodeService _cptCodeService { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<M2MBillingCptCodeProcedureDTO> GetPrimaryAllElements()
        {
            var cptCodes = _cptCodeService.GetActives();

            // Each active code becomes one row with Quantity fixed at 1 and with both Id and
            // BillingCptCodeId taken from the code's Id. For example, code Id 7 yields Id 7 and
            // BillingCptCodeId 7.
            return cptCodes.Select(ccdto => new M2MBillingCptCodeProcedureDTO()
            {
                Id = ccdto.Id,
                Code = ccdto.Code,
                Name = ccdto.Name,
                Price = ccdto.Price,
                Quantity = 1,
                BillingCptCodeId = ccdto.Id,
                Active = ccdto.Active
            }).ToList();
        }
    }
}
