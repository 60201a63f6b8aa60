/*
 * Retrieves all active modifiers by creating a ModifierService from the global provider on every
 * call, disposing it after the results are copied into a new list. Id and ListIds are plain
 * storage; only ListIds feeds the repository contract, through GetForeignIds.
 */
using System;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using System.Collections.Generic;
using System.Data.SqlClient;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing;
using MIVITIX.Core.DataTransferObjects.Common.Medications;

namespace App.Billing
{
    internal class ModifierRelation : IDtoRepository<ModifierDTO>
    {
        public ModifierRelation()
        {
            
        }
        
        /// <summary>
        /// Kept for callers; no method in this class reads it.
        /// </summary>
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
        /// No filter or caching applies, so each call queries again and returns every active
        /// modifier.
        /// </summary>
        public IList<ModifierDTO> GetPrimaryAllElements()
        {
            using (MIVITIX.Core.BusinessLogic.Services.Billing.ModifierService service = global::MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.ModifierService>())
            {
                return service.GetActives().ToList();
            }
        }

        /// <summary>
        /// Null until a caller assigns ListIds.
        /// </summary>
        public IList<int> GetForeignIds()
        {
            return this.ListIds;
        }
    }
}
