/*
 * Returns the requisitions the signed-in employee acted on in the last 12 hours, built from the
 * requisition action log. The database query and the per-requisition merging run on a thread-pool
 * task, and the caller awaits the result. The query keeps the newest 100 log rows, projecting the
 * patient, client and test names of each linked requisition. These rows are reduced to one model
 * per requisition, carrying its latest action time, and returned newest first.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using App.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.ExpressBackWithHistory.HistoryModels
{
    public class RequisitionHistoryModel : BaseHistory
    {
        public string Code { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string Client { get; set; }
        public string Tests { get; set; }
        /// <summary>
        /// The 100-row cap counts log rows, not requisitions, so 100 actions on 40 requisitions
        /// yield 40 models.
        /// </summary>
        public static async Task<List<RequisitionHistoryModel>> MyLastRequisitions()
        {
            var task = Task.Run(() =>
            {
                // Uses local time, so a call at 20:00 covers actions after 08:00 that day.
                var time = DateTime.Now - TimeSpan.FromHours(12);
                var res = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Audit.RequisitionActionLogService>().
                    GetAll().Where(x => x.DateTime > time && x.EmployeeId == UserAuthenticator.CurrentUserId)
                    .Include(x => x.Requisition)
                    .Include(x => x.Requisition.Tests)
                    .Select(x => new
                    {
                        RequisitionId = x.RequisitionId,
                        Code = x.Requisition.CodeValue,
                        PatientLastName = x.Requisition.PatientLastName,
                        PatientFirstName = x.Requisition.PatientFirstName,
                        Client = x.Requisition.PatientClient.Name,
                        Tests = x.Requisition.Tests.Select(y => new { Level= y.Level, Name = y.Test.Name}),
                        DateTime = x.DateTime
                    }).OrderByDescending(x => x.DateTime).Take(100).ToList();

                var retVal = new List<RequisitionHistoryModel>();

                foreach (var row in res)
                {
                    var data = new RequisitionHistoryModel
                    {
                        Id = row.RequisitionId,
                        Code = row.Code,
                        LastName = row.PatientLastName,
                        FirstName = row.PatientFirstName,
                        Client = row.Client,
                        DateTime = row.DateTime
                    };
                    // Only level-0 tests are listed; levels 0, 0, 1 named A, B, C give "A; B", and
                    // no level-0 tests gives an empty string.
                    data.Tests = string.Join("; ", row.Tests.Where(x => x.Level == 0).Select(x => x.Name).ToList());
                    // One model per requisition: a later action for the same Id replaces the kept
                    // one.
                    if (!retVal.Any(x => x.Id == data.Id))
                    {
                        retVal.Add(data);
                    }
                    else
                    {
                        var it = retVal.Find(x => x.Id == data.Id);

                        if (data.DateTime > it.DateTime)
                        {
                            // Remove then Add moves the entry to the end, so list order no longer
                            // follows time.
                            retVal.Remove(it);
                            retVal.Add(data);
                        }
                    }

                }
                return retVal;
            });

            // Re-sorting restores newest-first order after replacements have moved entries.
            return (await task).OrderByDescending(x => x.DateTime).ToList();

        }

    }
}
