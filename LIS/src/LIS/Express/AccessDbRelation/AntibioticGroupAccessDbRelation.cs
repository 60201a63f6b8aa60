/*
 * Exposes the active antibiotic groups and the ids the caller chose. Each GetPrimaryAllElements
 * call creates an AntibioticGroupService through the provider service, copies its active groups
 * into a list and disposes the service. GetForeignIds returns ListIds as assigned, possibly null.
 */
namespace LIS.Express.AccessDbRelation
{
    #region using statement

    using App.Billing;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.Antibiotics;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using System.Linq;

    #endregion
	
    public class AntibioticGroupAccessDbRelation : IDtoRepository<AntibioticGroupDTO>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }


        public IList<AntibioticGroupDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AntibioticGroupService>())
            {
                return service.GetActives().ToList();
            }
        }

        public IList<int> GetForeignIds()
        {
            return ListIds;
        }
    }
}
