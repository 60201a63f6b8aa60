using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    partial class ColumnSortConfigurator
    {
        /// <summary>
        /// CPT codes linked to one charge (test, procedure, organism, additional fee: link tables;
        /// travel fee, sensitivity: 0 or 1 code). A new service per call; ToList runs the query
        /// before the service is disposed.
        /// </summary>
        private static List<CptCodeDTO> LoadCptCodesByCharge(BillingCharge charge, int chargeId)
        {
            using (var cptCodeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CptCodeService>())
            {
                return cptCodeService.GetCptCodeByChargeId(charge, chargeId).ToList();
            }
        }
    }
}
