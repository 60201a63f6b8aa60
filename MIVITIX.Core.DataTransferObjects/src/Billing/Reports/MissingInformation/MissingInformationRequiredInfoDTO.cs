/*
 * Groups one client, order and patient with a list of RequiredInfo entries, each naming one
 * required field.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation
{
    public class MissingInformationRequiredInfoDTO : LISDTO
    {
        #region client

        public ClientDTO Client { get; set; }

        #endregion

        #region order

        public OrderDTO Order { get; set; }

        #endregion

        #region patient

        public PatientDTO Patient { get; set; }

        #endregion

        #region requiredinfo

        /// <summary>
        /// Each entry carries its own OrderId, so it can be matched back to an order.
        /// </summary>
        public IEnumerable<RequiredInfo> RequiredInfo { get; set; }

        #endregion
    }
}
