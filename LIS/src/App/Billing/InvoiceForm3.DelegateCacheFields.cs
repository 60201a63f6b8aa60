/*
 * Holds a nested cache of reusable delegates for the invoice form: about a hundred public static
 * delegate fields typed over invoice, charge, tag, case-order and other DTOs, plus one shared
 * instance and two small instance methods. The fields start out null and hold whatever delegate is
 * last assigned to them. Being static, each slot is shared by every InvoiceForm3 in the
 * application domain rather than owned by one form. GetInvoiceId and LoadInvoiceCharges have
 * exactly the signatures of the first two fields, so delegates bound to Instance can fill those
 * slots.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Same shape as GetInvoiceId: takes an invoice and returns an int. A delegate bound to
            /// Instance.GetInvoiceId fits this slot without any conversion.
            /// </summary>
            public static Func<InvoiceClientPatientDTO, int> InvoiceIdSelector;
            /// <summary>
            /// Same shape as LoadInvoiceCharges, so Instance.LoadInvoiceCharges can be stored here
            /// as an Action over a single invoice.
            /// </summary>
            public static Action<InvoiceClientPatientDTO> ApplyInvoiceLoad;
            /// <summary>
            /// Column setters are typed by the value type of the column they configure (int,
            /// string, DateTime?, decimal, enums or charge lists). A setter therefore cannot be
            /// moved into a slot whose value type differs; the compiler rejects it.
            /// </summary>
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, int>> InvoiceIntSetter;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter1;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter2;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter3;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter4;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter5;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter6;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter7;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?>> InvoiceDateSetter1;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter8;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter9;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, decimal>> InvoiceDecimalSetter;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter10;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, DateTime?>> InvoiceDateSetter2;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceStringSetter11;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, OrderRequisitionStatus>> InvoiceOrderStatusSetter;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, BillingSystemStatus>> InvoiceBillingStatusSetter;
            public static Action<GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>>> InvoiceChargesSetter;
            /// <summary>
            /// Unlike the per-column slots above, this one takes a GridColumnBuilder5 over the
            /// whole invoice row type, with no column value type.
            /// </summary>
            public static Action<GridColumnBuilder5<InvoiceClientPatientDTO>> InvoiceCollectionAction;
            /// <summary>
            /// Charge-row counterparts of the invoice column slots, typed over
            /// ChargeClientPatientDTO. They cannot be swapped with invoice slots even where the
            /// value type matches.
            /// </summary>
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, int>> ChargeIntSetter1;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, int>> ChargeIntSetter2;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter1;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter2;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter3;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter4;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter5;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, decimal>> ChargeDecimalSetter1;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, int>> ChargeIntSetter3;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, decimal>> ChargeDecimalSetter2;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, string>> ChargeStringSetter6;
            /// <summary>
            /// Typed over the BillingCharge enum, while the status slot two fields below uses
            /// BillingChargeStatus; the two enums are separate types and are not interchangeable.
            /// </summary>
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge>> ChargeTypeSetter;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, int?>> ChargeNullableIntSetter;
            public static Action<GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus>> ChargeStatusSetter;
            public static Action<GridColumnBuilder5<ChargeClientPatientDTO>> ChargeCollectionAction;
            /// <summary>
            /// Maps a ChargesFilters value to an EnumItem, making it the only slot here that takes
            /// an enum as input rather than a DTO.
            /// </summary>
            public static Func<ChargesFilters, EnumItem> ChargesFilterSelector;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector2;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector3;
            /// <summary>
            /// Predicate slots return bool for a single charge or invoice, which fits
            /// Enumerable.Where, Any, All or Count. A null slot is unusable until something assigns
            /// it, and invoking it while null throws NullReferenceException.
            /// </summary>
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate1;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate2;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate3;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate1;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate4;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate2;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate5;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate3;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate4;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate5;
            /// <summary>
            /// Selectors from an invoice to a sequence of charges have the shape SelectMany expects
            /// when flattening invoices into their charges.
            /// </summary>
            public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector1;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate6;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate7;
            public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector2;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate6;
            /// <summary>
            /// Returns a decimal per charge, the shape Enumerable.Sum(Func&lt;T, decimal&gt;) takes
            /// to total a charge list; an empty list sums to zero.
            /// </summary>
            public static Func<ChargeClientPatientDTO, decimal> ChargeAmountSelector;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector1;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate7;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate8;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector4;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector5;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector6;
            public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector3;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate9;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector2;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector7;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector8;
            /// <summary>
            /// Returns a ClientKey&lt;int&gt; rather than a plain int, so it cannot be used where
            /// the int selectors are expected.
            /// </summary>
            public static Func<InvoiceClientPatientDTO, ClientKey<int>> InvoiceOptionalIntSelector;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector9;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector10;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector3;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate10;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate8;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector11;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector12;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector13;
            /// <summary>
            /// Tag slots come in two kinds: string column setters, and actions over a whole
            /// GridColumnConfigurator&lt;TagDTO&gt;. These are separate types from the
            /// GridColumnBuilder2 and GridColumnBuilder5 slots used for invoices and charges.
            /// </summary>
            public static Action<GridColumnBuilder2<TagDTO, string>> TagCodeSetter;
            public static Action<GridColumnConfigurator<TagDTO>> TagCollectionAction1;
            public static Action<GridColumnBuilder2<TagDTO, string>> TagNameSetter;
            public static Action<GridColumnConfigurator<TagDTO>> TagCollectionAction2;
            /// <summary>
            /// Takes an IDtoQuery2&lt;TagDTO&gt; instead of a grid builder, so it cannot share a
            /// slot with the column actions above it.
            /// </summary>
            public static Action<IDtoQuery2<TagDTO>> TagCollectionAction3;
            public static Func<RequiredResultDTO, int> RequiredResultIntSelector;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector14;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector4;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate9;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector15;
            /// <summary>
            /// These three slots chain together. One selects an invoice's canceled tests, the next
            /// maps each test to a string, and the Func&lt;string, string, string&gt; slot matches
            /// the reducer argument of Enumerable.Aggregate. Aggregate without a seed throws
            /// InvalidOperationException on an empty sequence.
            /// </summary>
            public static Func<InvoiceClientPatientDTO, IEnumerable<OrderCanceledTestDTO>> InvoiceCanceledTestsSelector;
            public static Func<OrderCanceledTestDTO, string> CanceledTestNameSelector;
            public static Func<string, string, string> StringJoinCombiner;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate11;
            public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector4;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate12;
            public static Func<ChargeClientPatientDTO, bool> ChargePredicate13;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector5;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector16;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector17;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate10;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector18;
            /// <summary>
            /// Like the other Action&lt;InvoiceClientPatientDTO&gt; slots, it returns nothing, so
            /// its whole effect is whatever it changes on the invoice passed in.
            /// </summary>
            public static Action<InvoiceClientPatientDTO> BillingModeResetter;
            /// <summary>
            /// The only slot that takes a whole List&lt;InvoiceClientPatientDTO&gt; rather than one
            /// item, so it fits List&lt;T&gt;-level operations rather than per-element calls.
            /// </summary>
            public static Action<List<InvoiceClientPatientDTO>> InvoiceListAction;
            public static Action<InvoiceClientPatientDTO> InvoiceAction3;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate11;
            public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector5;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector19;
            /// <summary>
            /// Projects a KeyValuePair&lt;int, string&gt; to a string, as when turning key/text
            /// pairs into display strings for a Select.
            /// </summary>
            public static Func<KeyValuePair<int, string>, string> KeyValueTextSelector;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector20;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector21;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector22;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector23;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate12;
            /// <summary>
            /// Two slots with the identical CaseOrderDTO-to-string signature; being separate
            /// fields, each can hold a different delegate.
            /// </summary>
            public static Func<CaseOrderDTO, string> CaseOrderNameSelector1;
            public static Func<CaseOrderDTO, string> CaseOrderNameSelector2;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate13;
            /// <summary>
            /// Maps one int sequence to another. Whether the result is filtered, reordered or
            /// deduplicated depends entirely on the delegate stored here.
            /// </summary>
            public static Func<IEnumerable<int>, IEnumerable<int>> IntSequenceTransform;
            public static Func<ChargeClientPatientDTO, int> ChargeIntSelector6;
            public static Func<InvoiceClientPatientDTO, bool> InvoicePredicate14;
            public static Action<InvoiceClientPatientDTO> InvoiceAction4;
            public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelector24;
            public static Action<InvoiceClientPatientDTO> InvoiceAction5;

            /// <summary>
            /// Created once during type initialization and never replaced, because the field is
            /// readonly. Neither method below reads any instance state, so a delegate bound to this
            /// object behaves the same as one bound to any other DelegateCache. Writes to the
            /// static slots are not locked, so concurrent assignments to one slot leave whichever
            /// was written last.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Reads Id directly. For example, an invoice whose Id is 42 yields 42. A null invoice
            /// throws NullReferenceException because nothing here checks for null.
            /// </summary>
            internal int GetInvoiceId(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id;
            }

            /// <summary>
            /// Assigns both properties unconditionally, whatever their earlier values. Repeating
            /// the call writes the same values again. A null invoice throws NullReferenceException
            /// on the first assignment, before OrderJobStatus is touched.
            /// </summary>
            internal void LoadInvoiceCharges(InvoiceClientPatientDTO invoice)
            {
                invoice.LoadCharges = true;
                invoice.OrderJobStatus = OrderRequisitionStatus.Completed;
            }
        }
    }
}
