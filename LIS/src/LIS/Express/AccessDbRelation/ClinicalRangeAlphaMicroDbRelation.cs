/*
 * Provides the active microbiology alpha clinical ranges together with ids the caller assigns.
 * GetPrimaryAllElements creates a ClinicalRangeAlphaMicroService per call and copies its active
 * entries into a list before the service is disposed. GetForeignIds returns the ListIds reference
 * as set, or null.
 */
namespace LIS.Express.AccessDbRelation
{
    #region using statement

    using App.Billing;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
    using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
    using MIVITIX.Core.Shared;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.Linq;

    #endregion

    public class ClinicalRangeAlphaMicroDbRelation : IDtoRepository<ClinicalRangeAlphaMicroDTO>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<ClinicalRangeAlphaMicroDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClinicalRangeAlphaMicroService>())
            {
                return service.GetActives().ToList();
            }
        }
    }
}
