/*
 * A base class that lets result builders fetch confidential-test settings for a set of client ids
 * through the globally configured provider service.
 */
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.DataExpress.LaboratoryResult
{
    public class ResultManagerBase
    {
        public ResultManagerBase()
        {
        }
        protected IEnumerable<ClientConfidentialTestDTO> GetTestConfidentialsByClient(IEnumerable<int> clientIds)
        {
            using (var clientSrv = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ClientServices>())
            {
                var clientsConfidential = clientSrv.GetConfidentialTest(clientIds);
                // ToList runs the query before the using block disposes the service, so callers
                // get a materialized result.
                return clientsConfidential.ToList(); 
            }
        }

    }

}
