/*
 * Supplies the billing orders form with grid column setup and row accessors for order search
 * results, plus small holder objects for asynchronous loads and id filtering. Selectors pairs
 * static delegate fields with instance methods on a shared Instance whose signatures match them.
 * Its column methods set a localized caption, and some also hide the column, while its accessor
 * methods read ids, bill-to views and status tests from a BillingOrderSearchDTO. Three closure
 * classes capture a set of order ids, two of them together with the form, so that a later call can
 * fetch orders, process them, or test whether a result row is among the ids.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using System.Threading.Tasks;
using System.Data;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
namespace App.Billing
{
    partial class BillingOrdersForm : ScannerForm
    {
        /// <summary>
        /// Only instance fields are serialized and this class declares none, so a serialized
        /// Selectors carries no state; the static delegates below are not part of it.
        /// </summary>
        [Serializable]
        sealed class Selectors
        {
            /// <summary>
            /// Static delegate slots typed to match the Apply, Get, Is and Format methods below; as
            /// static fields they hold null until assigned, so invoking one earlier throws
            /// NullReferenceException.
            /// </summary>
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, int>> SetLimit;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetCustomerName;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, BillingType>> SetBillingType;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetOrderNumber;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetPayerName;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetInvoiceNumber;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetReferenceNumber;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetAccountNumber;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetDescription;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetPatientName;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetProviderName;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, DateTime?>> SetOrderDate;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, OrderStatus>> SetOrderStatus;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, BillingStatus>> SetBillingStatus;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetNote;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetCode;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetMrn;
            public static Action<GridColumnBuilder2<BillingOrderSearchDTO, string>> SetSearchText;
            public static Func<BillingOrderSearchDTO, int> SelectOrderId;
            public static Func<BillingOrderSearchDTO, int> SelectRowId;
            public static Func<BillingOrderSearchDTO, int> SelectSequence;
            public static Func<BillingOrderSearchDTO, BillToView<BillingType>> SelectBillTo;
            public static Func<BillingOrderSearchDTO, bool> HasUnbilledStatus;
            public static Func<BillingOrderSearchDTO, bool> HasVoidedStatus;
            public static Func<BillingOrderSearchDTO, bool> HasBillableStatus;
            public static Func<BillingOrderSearchDTO, int> SelectOrderKey;
            public static Func<BillingOrderSearchDTO, int> SelectAccountKey;
            public static Func<BillingOrderSearchDTO, int> SelectEncounterId;
            public static Func<BillingOrderSearchDTO, int> SelectLocationId;
            public static Func<BillingOrderSearchDTO, int> SelectDepartmentId;
            public static Func<BillingOrderSearchDTO, int> SelectProviderId;
            public static Func<BillTypePayerInfoDTO, int> SelectPayerId;
            public static Func<BillTypePayerInfoDTO, string> BillTypePayerFormatter;
            /// <summary>
            /// Turns one group of payer rows into a key plus display text, the same shape
            /// GroupPayersByOrder produces.
            /// </summary>
            public static Func<System.Linq.IGrouping<int, BillTypePayerInfoDTO>, PayerGroup2<int, string>> PayerGroupSelector;
            /// <summary>
            /// Shared instance whose methods fit the delegate types above; the class holds no
            /// instance state, so this one instance can serve every caller.
            /// </summary>
            public static readonly Selectors Instance = new Selectors();
            public Selectors() { }
            internal void ApplyLimit(GridColumnBuilder2<BillingOrderSearchDTO, int> column)
            {
                // Unlike the code, MRN, phone and search-text columns, which are only hidden, this
                // column is also hidden from customization.
                column.WithCaption(ResourceStrings.GetString2(390535)).WithVisible(false).HideFromCustomization();
            }
            internal void ApplyNote(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }
            internal void ApplyBillingType(GridColumnBuilder2<BillingOrderSearchDTO, BillingType> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(151131));
            }
            internal void ApplyOrderNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(151146));
            }
            internal void ApplyPayerName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(168884));
            }
            internal void ApplyInvoiceNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(151852));
            }
            internal void ApplyReferenceNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }
            internal void ApplyAccountNumber(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(147337));
            }
            internal void ApplyDescription(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(107156));
            }
            internal void ApplyPatientName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(18281));
            }
            internal void ApplyProviderName(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18080));
            }
            internal void ApplyOrderDate(GridColumnBuilder2<BillingOrderSearchDTO, DateTime?> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(109136));
            }
            internal void ApplyOrderStatus(GridColumnBuilder2<BillingOrderSearchDTO, OrderStatus> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(13842));
            }
            internal void ApplyBillingStatus(GridColumnBuilder2<BillingOrderSearchDTO, BillingStatus> column)
            {
                var @this = column.WithCaption(ResourceStrings.GetString2(171959));
            }
            internal void ApplyCodeFilter(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                // Hidden by default, but HideFromCustomization is not called, so the column is
                // treated differently from the limit column.
                column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }
            internal void ApplyMrnFilter(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407054)).WithVisible(false);
            }
            internal void ApplyPhoneFilter(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407077)).WithVisible(false);
            }
            internal void ApplySearchText(GridColumnBuilder2<BillingOrderSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407104)).WithVisible(false);
            }
            /// <summary>
            /// The row, sequence, link, group, record, seq and item accessors below all read the
            /// same Id as this one; GetPatientId is the only order accessor that reads a different
            /// field.
            /// </summary>
            internal int GetOrderId(BillingOrderSearchDTO order) => order.Id;
            internal int GetRowId(BillingOrderSearchDTO order) => order.Id;
            internal int GetOrderSequence(BillingOrderSearchDTO order) => order.Id;
            /// <summary>
            /// Builds a new BillToView around OrderBillTo on every call, so two calls for the same
            /// order return two distinct objects.
            /// </summary>
            internal BillToView<BillingType> GetBillTo(BillingOrderSearchDTO order) => new BillToView<BillingType>(order.OrderBillTo);
            /// <summary>
            /// True only when the billing status is CollectionsNotApply; every other status gives
            /// false.
            /// </summary>
            internal bool IsUnbilled(BillingOrderSearchDTO order) => order.OrderBillingStatus == BillingStatus.CollectionsNotApply;
            internal bool IsVoided(BillingOrderSearchDTO order) => order.OrderBillingStatus == BillingStatus.CollectionsNotApply;
            /// <summary>
            /// True for exactly three statuses, CollectionsDone, CollectionsApplied and
            /// WriteOffDone; an order in CollectionsNotApply gives false here and true in
            /// IsUnbilled.
            /// </summary>
            internal bool IsBillable(BillingOrderSearchDTO order) => order.OrderBillingStatus == BillingStatus.CollectionsDone || order.OrderBillingStatus == BillingStatus.CollectionsApplied || order.OrderBillingStatus == BillingStatus.WriteOffDone;
            internal int GetPatientId(BillingOrderSearchDTO order) => order.PatientId;
            internal int GetLinkId(BillingOrderSearchDTO order) => order.Id;
            internal int GetGroupId(BillingOrderSearchDTO order) => order.Id;
            internal int GetRecordId(BillingOrderSearchDTO order) => order.Id;
            internal int GetSeqId(BillingOrderSearchDTO order) => order.Id;
            internal int GetItemId(BillingOrderSearchDTO order) => order.Id;
            /// <summary>
            /// Reads the payer record's Id; this is the key type the PayerGroupSelector grouping
            /// uses.
            /// </summary>
            internal int GetPayerId(BillTypePayerInfoDTO payerInfo) => payerInfo.Id;
            /// <summary>
            /// Keeps the group key and builds the text from at most the first five payers in
            /// enumeration order, each formatted as in FormatBillTypePayer and joined by a resource
            /// separator; a group of seven payers shows five and silently drops the last two.
            /// </summary>
            internal PayerGroup2<int, string> GroupPayersByOrder(IGrouping<int, BillTypePayerInfoDTO> group) => new PayerGroup2<int, string>(group.Key, string.Join(ResourceStrings.GetString2(145930), group.Take(5).Select(payer => payer.BillType + ResourceStrings.GetString2(6227) + payer.Payer)));
            /// <summary>
            /// Concatenates bill type, a resource separator and payer; string concatenation turns a
            /// null Payer into an empty segment rather than throwing.
            /// </summary>
            internal string FormatBillTypePayer(BillTypePayerInfoDTO payer) => payer.BillType + ResourceStrings.GetString2(6227) + payer.Payer;
        }
        /// <summary>
        /// Captures the form and an id sequence so the fetch can run later as a parameterless call.
        /// </summary>
        sealed class ListSearchClosure
        {
            public BillingOrdersForm Service;
            public IEnumerable<int> Ids;
            public ListSearchClosure() { }
            /// <summary>
            /// ToList enumerates Ids when this method runs, not when the closure is filled, so a
            /// lazy sequence reflects its contents at call time; a null Ids throws
            /// ArgumentNullException.
            /// </summary>
            internal Task<System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Orders.BillingOrderSearchDTO>> LoadOrdersAsync() => Service.FetchOrdersAsync(Ids.ToList());
        }
        /// <summary>
        /// Captures the form and an id sequence for a later parameterless call to
        /// ProcessOrdersAsync.
        /// </summary>
        sealed class TaskSearchClosure
        {
            public BillingOrdersForm Service;
            public IEnumerable<int> Ids;
            public TaskSearchClosure() { }
            /// <summary>
            /// Passes Ids through as given, without materializing it, together with a fixed false
            /// argument.
            /// </summary>
            internal Task RemoveByIdsAsync() => Service.ProcessOrdersAsync(Ids, false);
        }
        /// <summary>
        /// Holds an id array so the membership test can be passed around as a row predicate.
        /// </summary>
        sealed class IdFilterClosure
        {
            public int[] Ids;
            public IdFilterClosure() { }
            /// <summary>
            /// Scans the array linearly for each row, so filtering n rows against m ids costs up to
            /// n times m comparisons; a null Ids throws.
            /// </summary>
            internal bool ContainsId(BillingOrderSearchDTO order) => Ids.Contains(order.Id);
        }
        sealed partial class BillTypeActiveFilter
        {
            /// <summary>
            /// Bill type id carried by this filter object; it stays zero until assigned.
            /// </summary>
            public int BillTypeId;
            public BillTypeActiveFilter() { }
        }
    }
}
