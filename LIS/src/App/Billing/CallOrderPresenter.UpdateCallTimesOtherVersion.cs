/*
 * Stamps every call under every result of the presenter's call order rows with one current time,
 * both on the loaded objects and in storage, and reports success as a boolean.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data;
using DTO = MIVITIX.Core.DataTransferObjects;
using DAT = MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.Core.BusinessLogic;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class CallOrderPresenter
    {
        private bool UpdateCallTimes()
        {
            var callOrderResults = CallOrders.GetRows().SelectMany(o => o.Results).SelectMany(r => r.Calls).ToList();
            var criteriaIds = callOrderResults.Select(c => c.Id);
            // One timestamp is shared so the in-memory CallTime matches the stored CallTime and
            // LastModifiedDate.
            var updateCallTime = DateTime.Now;

            try
            {
                
                callOrderResults.ForEach(c => c.CallTime = updateCallTime);

                // Bulk update keyed by the collected call ids, setting only these two columns.
                unitOfWork.Update<DAT.Rules.Calls.Call>(
                o => criteriaIds.Contains(o.Id),
                o => new DAT.Rules.Calls.Call()
                {
                    CallTime = updateCallTime,
                    LastModifiedDate = updateCallTime,
                });
                unitOfWork.Commit(autoSendToServer: true);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false rather than rethrown.
                LISLogger.WriteErrorLog(ex, null);
                return false;
            }
            
        }
    }
}
