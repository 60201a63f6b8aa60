/*
 * Fetches the active diagnoses on demand, opening a fresh DiagnosisService from the globally
 * configured provider on every call and disposing it before returning. The public filter delegate
 * accepts every item by default and narrows the result. ListIds is handed back unchanged through
 * GetForeignIds.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Transmissions.Integrations;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;

namespace App.Billing
{
    internal class DiagnosisRelation : IDtoRepository<DiagnosisDTO>
    {
        public DiagnosisRelation()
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

        /// <summary>
        /// Returns the same list object assigned to ListIds, or null if none was set.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }

        /// <summary>
        /// The delegate held here when GetPrimaryAllElements runs is the one applied, so replace it
        /// before that call.
        /// </summary>
        public System.Func<DiagnosisDTO, bool> filter = (item)=>true;

        public IList<DiagnosisDTO> GetPrimaryAllElements()
        {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.DiagnosisService>())
            {
                // The whole active set is built into a list before filtering. The result is an
                // array, so adding to or removing from the returned IList throws
                // NotSupportedException.
                return service.GetActives().ToList().Where(this.filter).ToArray();
            }
        }
    }
}
