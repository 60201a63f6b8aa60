/*
 * Lists all active medications, opening a MedicationService from the shared Common services
 * namespace through the global provider on each call. ListIds is returned unchanged as the foreign
 * IDs.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing;

namespace App.Billing
{
    internal class MedicationRelation : IDtoRepository<MedicationDTO>
    {
        public MedicationRelation()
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

        /// <summary>
        /// Returns the assigned list itself, not a copy, so changes made through either reference
        /// show in both. It is null if never set.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
        
        public IList<MedicationDTO> GetPrimaryAllElements()
        {
            using (MIVITIX.Core.BusinessLogic.Services.Common.MedicationService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Common.MedicationService>())
            {
                // The list is built before the using block disposes the service.
                return service.GetActives().ToList();
            }
        }
    }
}
