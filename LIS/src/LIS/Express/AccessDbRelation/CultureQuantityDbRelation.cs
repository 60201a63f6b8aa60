/*
 * Lists the active culture quantities and returns the ListIds the caller assigned; this type has
 * no Id property. GetPrimaryAllElements builds a CultureQuantityService on each call, copies its
 * active entries to a list, and disposes the service when the using block ends.
 */
namespace LIS.Express.AccessDbRelation
{
    #region using statement
    using System.Linq;
    using System.Collections.Generic;
    using App.Billing;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using MIVITIX.LIS.Environment;

    #endregion

    public class CultureQuantityDbRelation : IDtoRepository<CultureQuantityDTO>
    {
        public IList<int> ListIds { get; set; }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }

        public IList<CultureQuantityDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CultureQuantityService>())
            {
                return service.GetActives().ToList();
            }
        }
    }
}
