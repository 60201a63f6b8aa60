/*
 * Declares a disposable service for missing-information reports, working on sets of order ids:
 * basic required info, the order ids that have missing information, and extra required results.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports.MissingInformation;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IMissingInformationServices : IDisposable
    {
        /// <summary>
        /// The list is passed by ref, so an implementation can replace the caller's list object as
        /// well as add to it; callers must pass an assignable variable.
        /// </summary>
        void SetExtraInfoRequiredResult(
            ref IList<RequiredResultDTO> rejectionList, 
            IEnumerable<int> orderIds
        );

        IEnumerable<MissingInformationRequiredInfoDTO> GetBasicMissingInformation(IEnumerable<int> orderIds);

        IEnumerable<int> GetOrderMissingInformation(IEnumerable<int> orderIds);
    }
}
