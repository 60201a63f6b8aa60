/*
 * Exposes active integration peers through the App.Billing repository contract. It creates an
 * IntegrationPeerService via the global provider on each call and disposes it after use.
 */
using System;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.AccessDbRelation
{
    public class IntegrationPeerAccessDbRelation : global::App.Billing.IDtoRepository<IntegrationPeerDTO>
    {
        public IntegrationPeerAccessDbRelation()
        {
            
        }
        
        private int? id;
        public int? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        
        private IList<int> listIds;
        public IList<int> ListIds
        {
            get
            {
                return this.listIds;
            }
            set
            {
                this.listIds = value;
            }
        }
        
        public IList<IntegrationPeerDTO> GetPrimaryAllElements()
        {
            using (IntegrationPeerService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<IntegrationPeerService>())
            {
                // This service is queried with GetActiveDto rather than GetActives. The results
                // are copied into a list before the service is disposed.
                return service.GetActiveDto().ToList();
            }
        }

        /// <summary>
        /// Returns the caller-assigned ListIds as is, or null if never set.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
    }
}
