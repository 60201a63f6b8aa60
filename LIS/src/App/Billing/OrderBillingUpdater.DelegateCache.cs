using System;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderBillingUpdater : IDisposable
    {
        /// <summary>
        /// Cached delegates of OrderBillingUpdater's queries: the row mapping of the billing order
        /// view and the test names joined into an update row.
        /// </summary>
        private sealed partial class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();
            public static Func<vwBillingOrders, OrderBillingUpdateDTO> OrderBillingUpdateSelector;
            public static Func<M2MOrderTest, string> OrderTestName;

            /// <summary>
            /// One update row per billing order view row, with the same text forms as MapOrder:
            /// enum names upper-cased, dates as short date or in the order date format, and the
            /// three payers with their insurance ids in the primary, secondary and tertiary slots.
            /// </summary>
            internal OrderBillingUpdateDTO MapToOrderBillingUpdate(vwBillingOrders order)
            {
                return new OrderBillingUpdateDTO
                {
                    Id = order.Id,
                    Code = order.OrderCode,
                    BillTo = Enum.GetName(typeof(BillingType), order.OrderBillTo)?.ToUpperInvariant(),
                    Insurance = order.BillType,
                    Payer = order.Payer,
                    InsuranceId = order.InsuranceId,
                    PatientLastName = order.PatientLastName,
                    PatientFirstName = order.PatientFirstName,
                    BirthDate = order.PatientDoB.HasValue ? order.PatientDoB.Value.ToShortDateString() : string.Empty,
                    PatientClient = order.Client ?? "",
                    PatientRoom = order.Unit ?? "",
                    Tests = order.TestNames,
                    Physicians = order.OrderingPhysicians,
                    OrderDate = order.OrderDate.ToString(ResourceStrings.GetString2(13975)),
                    CollectionDate = order.OrderCollectionDate.HasValue ? order.OrderCollectionDate.Value.ToString(ResourceStrings.GetString2(13975)) : string.Empty,
                    Active = order.Active,
                    isRequisition = false,
                    Status = Enum.GetName(typeof(OrderStatus), order.OrderStatus)?.ToUpperInvariant(),
                    BillingStatus = Enum.GetName(typeof(BillingStatus), order.OrderBillingStatus)?.ToUpperInvariant(),
                    PatientID = order.PatientId,
                    PrimaryIns = order.Payer,
                    SecundaryIns = order.Payer2,
                    tertiaryIns = order.Payer3,
                    PrimaryInsId = order.InsuranceId,
                    SecondaryInsId = order.InsuranceId2,
                    TertiaryInsId = order.InsuranceId3
                };
            }

            internal string GetOrderTestDisplayName(M2MOrderTest test) => test.Test.ShortName;

            internal string GetRequisitionTestDisplayName(RequisitionTest test) => test.Test.ShortName;
        }
    }
}
