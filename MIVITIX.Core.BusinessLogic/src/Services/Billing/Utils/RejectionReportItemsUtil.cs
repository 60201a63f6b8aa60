/*
 * Assigns rejection levels to required-result items by grouping them per order and cycling through
 * three levels within each group. Level is set on the objects passed in, and the returned list
 * holds those same objects, grouped by order.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Utils
{
    public static class RejectionReportItemsUtil
    {
        public static List<RequiredResultDTO> DistributeEvenly(List<RequiredResultDTO> list)
        {
            List<RequiredResultDTO> result = new List<RequiredResultDTO>();

            // Each group keeps the relative order its items had in the input list.
            var orderRequiredList = new Dictionary<int, List<RequiredResultDTO>>();
            list.ForEach(x =>
            {
                if (orderRequiredList.ContainsKey(x.OrderId))
                {
                    orderRequiredList[x.OrderId].Add(x);
                }
                else
                {
                    orderRequiredList.Add(x.OrderId, new List<RequiredResultDTO>() { x });
                }
            });

            foreach (KeyValuePair<int, List<RequiredResultDTO>> pair in orderRequiredList)
            {
                List<RequiredResultDTO> currentList = pair.Value;

                // Positions 0, 3, 6 get FacilityPatient, positions 1, 4 get InvoicePaymentPayer
                // and positions 2, 5 get PhysicianCredentials, so an order with five items ends as
                // F, I, P, F, I. The null checks skip positions past the end of a last, partial
                // triple.
                for (int i = 0; i < currentList.Count; i += 3)
                {
                    if (currentList.ElementAtOrDefault(i) != null)
                    {
                        currentList.ElementAt(i).Level = RejectionLevel.FacilityPatient;
                    }
                    if (currentList.ElementAtOrDefault(i + 1) != null)
                    {
                        currentList.ElementAt(i + 1).Level = RejectionLevel.InvoicePaymentPayer;
                    }
                    if (currentList.ElementAtOrDefault(i + 2) != null)
                    {
                        currentList.ElementAt(i + 2).Level = RejectionLevel.PhysicianCredentials;
                    }
                }
                result.AddRange(currentList);
            }

            return result;
        }
    }
}
