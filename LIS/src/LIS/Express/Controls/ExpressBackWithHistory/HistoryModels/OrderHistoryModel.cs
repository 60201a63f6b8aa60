/*
 * Collects the orders that the signed-in employee acted on in the last 12 hours, for a history
 * list. The order action log is queried on a background task, newest actions first, limited to 100
 * actions. Each action is projected to an order summary, and repeated orders collapse to one entry
 * holding the latest action time. The result is sorted by that time, newest first.
 */
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.LIS.Environment;

namespace LIS.Express.Controls.ExpressBackWithHistory.HistoryModels
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;

    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Audit;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.Audit;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.LIS.Environment;

    /// <summary>
    /// One order row in the history list; Id and DateTime are set through the inherited members.
    /// </summary>
    public class OrderHistoryModel : BaseHistory
    {

        public OrderHistoryModel()
        {

        }

        public string Code { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Client { get; set; }

        public string Tests { get; set; }

        /// <summary>
        /// Because the 100-action limit counts actions, not orders, several actions on one order
        /// can leave fewer than 100 entries.
        /// </summary>
        public static async Task<List<OrderHistoryModel>> MyLastOrders()
        {
            var result = await Task.Run(() =>
            {
                // Uses local time, so the cutoff is 12 hours before now on this machine's clock.
                var from = DateTime.Now - TimeSpan.FromHours(12);
                var orderActionLogService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderActionLogService>();
                // Only actions logged by the current user count; the projection brings back just
                // the fields the row needs.
                var myActionsQuery = orderActionLogService.GetAll()
                    .Where(x =>
                        x.DateTime > from &&
                        x.EmployeeId == App.Billing.UserAuthenticator.CurrentUserId)
                    .Include(x => x.Order)
                    .Include(x => x.Order.Tests)
                    .Select(x =>
                                new
                                    {
                                        x.OrderId,
                                        x.DateTime,
                                        Code = x.Order.CodeValue,
                                        x.Order.PatientLastName,
                                        x.Order.PatientFirstName,
                                        Client = x.Order.PatientClient.Name,
                                        Tests =
                       x.Order.Tests.Select(e => new { e.Level, e.Test.Name })
                                    })
                    .OrderByDescending(x => x.DateTime)
                    .Take(100);
                var list = new List<OrderHistoryModel>();
                foreach (var order in myActionsQuery)
                {
                    // Tests lists only level-zero test names, joined by commas, for example "A,B".
                    var model = new OrderHistoryModel
                    {
                        Id = order.OrderId,
                        Code = order.Code,
                        LastName = order.PatientLastName,
                        FirstName = order.PatientFirstName,
                        Client = order.Client,
                        DateTime = order.DateTime,
                        Tests = string.Join(",", order.Tests.Where(c => c.Level == 0).Select(c => c.Name).ToList())
                    };
                    


                    // Ids are kept unique: with actions at 10:00 and 09:00 on one order, the 10:00
                    // action arrives first and is added, and the 09:00 action is then skipped.
                    if (list.All(x => x.Id != model.Id))
                    {
                        list.Add(model);
                    }
                    else
                    {
                        var listModel = list.Find(x => x.Id == model.Id);
                        // A later action replaces the stored row, and the new row goes to the end
                        // of the list.
                        if (model.DateTime > listModel.DateTime)
                        {
                            var b = list.Remove(listModel);
                            list.Add(model);
                        }
                    }
            }

                return list;
});

            // Sorts again because replaced rows are appended out of order.
            return result.OrderByDescending(x => x.DateTime).ToList();
        }
    }
}
