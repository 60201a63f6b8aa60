/*
 * Supplies bill types for a relation. GetPrimaryAllElements loads the active bill types from a
 * BillTypeService created for each call. GetForeignIds returns whatever ListIds the caller
 * assigned, which is null until set.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class BillTypeDbRelation : IDtoRepository<BillTypeDTO>
    {
        public int? Id { get; set; }
        public IList<int> ListIds { get; set; }

        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }

        public IList<BillTypeDTO> GetPrimaryAllElements()
        {
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillTypeService>())
            {
                // ToList runs before the using block disposes the service, so the caller receives
                // finished data.
                return service.GetActives().ToList();
            }
        }
    }
}
