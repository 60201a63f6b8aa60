/*
 * Supplies the active life stages as a full list, creating a LifeStageService from the global
 * provider on each call and disposing it once the list is built. ListIds is handed back as the
 * foreign IDs. Id is only stored and read back; nothing in this class uses it.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;
using System.Data.SqlClient;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;

namespace App.Billing
{
    internal class LifeStageRelation : IDtoRepository<LifeStageDTO>
    {
        public LifeStageRelation()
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
        
        public IList<LifeStageDTO> GetPrimaryAllElements()
        {
            // Each call opens and disposes a new service, so repeated calls query again rather
            // than reusing an earlier list.
            using (MIVITIX.Core.BusinessLogic.Services.Billing.LifeStageService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.LifeStageService>())
            {
                // ToList builds the list before the service is disposed at the end of the using
                // block. Every active item is returned, since no filter exists here.
                return service.GetActives().ToList();
            }
        }

        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
    }
}
