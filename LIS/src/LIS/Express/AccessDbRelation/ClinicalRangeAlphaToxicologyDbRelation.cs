/*
 * Supplies active specific cut-off clinical ranges, read through a
 * ClinicalRangeSpecificCutOffService, plus the ids the caller stored in ListIds. The service is
 * created for each GetPrimaryAllElements call and disposed once its active entries are copied into
 * a list. GetForeignIds returns ListIds unchanged.
 */
namespace LIS.Express.AccessDbRelation
{
    #region using statement

    using App.Billing;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Linq;

    #endregion
	
    public class ClinicalRangeAlphaToxicologyDbRelation : IDtoRepository<ClinicalRangeSpecificCutOffDTO>
    {

        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<ClinicalRangeSpecificCutOffDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeSpecificCutOffService>())
            {
                return service.GetActives().ToList();
            }
        }
    }
}
