/*
 * Builds one comment record per order, holding the report comment, a title chosen by cancelled
 * status, the order's additional-copy destinations and the names of its cancellation reasons, each
 * flattened to a single string. The records are built once in the constructor and looked up by
 * order Id through Get.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Base;

namespace MIVITIX.LIS.Reports.Express.DataExpress
{
    public class OrderInfoCommentManager
    {
        private IList<OrderInfoCommentViewModel> _orderInfoComments;

        public OrderInfoCommentManager(IEnumerable<Order> items)
        {
            _orderInfoComments = items.Select(i => new OrderInfoCommentViewModel
            {
                OrderId = i.Id,
                ReportComent = i.ReportComment,
                AdditionalCopies = GetEmails(i.AdditionalCopies.Select(a => a).ToList()),
                ReportCommentTitle = i.Status == OrderStatus.Cancelled ? "Cancelled Reason: " : "Results Results",
                CancellationReason = GetCancellationReason(i.CancellationReasons)
            }).ToList();
        }

        /// <summary>
        /// Lists each additional-copy destination as "name: value" followed by a separator; null or
        /// empty input gives an empty string.
        /// </summary>
        private string GetEmails(IReadOnlyCollection<AdditionalCopy> listAdditionalCopy)
        {
            if (listAdditionalCopy == null || !listAdditionalCopy.Any())
            {
                return string.Empty;
            }
            var strEmails = "";
            foreach (var aditionalEmail in listAdditionalCopy)
            {
                var emailValue = aditionalEmail.GetDestinationValue();
                strEmails = strEmails + aditionalEmail.GetDestinationName() + ": " + emailValue + " , ";
            }

            // Any non-empty list has already appended at least one separator, so this trims the
            // last two characters off the end.
            if (strEmails.Length > 1)
            {
                strEmails = strEmails.Substring(0, strEmails.Length - 2);
            }

            return strEmails;
        }

        /// <summary>
        /// Single throws when no record or more than one record has this Id, so each order looked
        /// up must appear exactly once.
        /// </summary>
        public OrderInfoCommentViewModel Get(int Id)
        {
            return _orderInfoComments.Single(c => c.OrderId == Id);
        }

        private string GetCancellationReason(IEnumerable<CancellationReason> cancellationReasons)
        {
            if (cancellationReasons != null && cancellationReasons.Any())
            {
                return string.Join(", ", cancellationReasons.Select(c => c.Name).ToArray());
            }

            return string.Empty;
        }
    }
}
