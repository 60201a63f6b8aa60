/*
 * Lists every active microbiology finding, with no filtering, through a FindingService created
 * from the global provider on each call. The caller-assigned ListIds is exposed as the foreign
 * IDs.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;
using MIVITIX.Core.BusinessLogic.Services.Billing;

namespace App.Billing
{
    internal class FindingRelation : IDtoRepository<FindingDTO>
    {
        public FindingRelation()
        {
            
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
        
        public IList<FindingDTO> GetPrimaryAllElements()
        {
            // The service is held through the IFindingService interface. ToList runs the query
            // while it is still open, before the using block disposes it.
            using (MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology.IFindingService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Results.Microbiology.FindingService>())
            {
                return service.GetActives().ToList();
            }
        }

        /// <summary>
        /// Null until ListIds is assigned.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
    }
}
