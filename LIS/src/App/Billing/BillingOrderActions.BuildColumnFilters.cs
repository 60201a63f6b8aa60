/*
 * Describes the billing-order search grid by registering one text column for each property of
 * BillingOrderSearchDTO on a caller-supplied GridColumnBuilder5. A single fluent chain in
 * BuildColumnFilters makes all 44 registrations. Each registration pairs a property selector with
 * a configuration delegate taken from the shared DelegateCache.Instance. Two columns also hook in
 * members reached through Owner, so the builder's column setup depends on that object being
 * available when the chain runs. Nothing is returned or stored here; the effect lives entirely in
 * the builder passed in.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Orders;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class FilterBuilder
        {
            /// <summary>
            /// Expects a non-null builder; a null one would fail on the first AddTextColumn call,
            /// before any column is registered. The method keeps no state of its own and makes no
            /// checks, so calling it twice on the same builder repeats all 44 registrations.
            /// Whatever the builder does with duplicates decides the outcome of a repeat call. To
            /// add a column, append one more AddTextColumn call with the same ten-argument shape.
            /// Keep the positional order of the arguments, because most of them are literal nulls
            /// and booleans that the compiler cannot tell apart by meaning.
            /// </summary>
            internal void BuildColumnFilters(GridColumnBuilder5<BillingOrderSearchDTO> builder)
            {
                // Every call passes four nulls, false and Priority2.None in the same places. Only
                // the selector, the delegate, the ninth argument and the final boolean change. The
                // final boolean is true for exactly five columns: OrderBillTo, OrderStatus,
                // OrderBillingStatus, PatientMiddleName and EligibilityCheckStatus. PatientPhone
                // is the only call with a non-null third argument, Owner.NormalizeText.
                // DiagnosisCodes is the only call with a non-null ninth argument,
                // Owner.BuildDiagnosisDescriptions. The last 18 calls, from PatientCity through
                // EligibilityCheckStatus, all share ConfigureHiddenColumn. RoomBed uses the
                // separate ConfigureHiddenTextColumn. Each result feeds the next call, so the
                // chain's order is the order in which the builder receives the columns.
                builder
                    .AddTextColumn(c => c.Id, DelegateCache.Instance.ConfigureIdColumnDescending, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderCode, DelegateCache.Instance.ConfigureTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientId, DelegateCache.Instance.ConfigureCountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientLastName, DelegateCache.Instance.ConfigureCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientFirstName, DelegateCache.Instance.ConfigureNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientDoB, DelegateCache.Instance.ConfigureNullableDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientGender, DelegateCache.Instance.ConfigureReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.ClientId, DelegateCache.Instance.ConfigureAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Client, DelegateCache.Instance.ConfigureDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Unit, DelegateCache.Instance.ConfigureNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.RoomBed, DelegateCache.Instance.ConfigureHiddenTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.TestNames, DelegateCache.Instance.ConfigureFilterableColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Tags, DelegateCache.Instance.ConfigureTitleColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderBillTo, DelegateCache.Instance.ConfigureBillingTypeColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.BillTypeId, DelegateCache.Instance.ConfigureNullableIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.BillType, DelegateCache.Instance.ConfigureWideTextColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PayerId, DelegateCache.Instance.ConfigureNullableCountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer, DelegateCache.Instance.ConfigureTagColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderStatus, DelegateCache.Instance.ConfigureOrderStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.OrderBillingStatus, DelegateCache.Instance.ConfigureBillingStatusColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.PatientMiddleName, DelegateCache.Instance.ConfigureLookupColumn, null, null, null, null, false, Priority2.None, null, true)
                    .AddTextColumn(c => c.OrderDate, DelegateCache.Instance.ConfigureDateColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderCollectionDate, DelegateCache.Instance.ConfigureNullableDateRangeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderReceivedDate, DelegateCache.Instance.ConfigureDateRangeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientAddress, DelegateCache.Instance.ConfigureSearchColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientCityId, DelegateCache.Instance.ConfigureNullableSortColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientCity, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientStateId, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientState, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCodeId, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCode, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientZipCodeExtra, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.OrderingPhysicians, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.DiagnosisCodes, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, Owner.BuildDiagnosisDescriptions, false)
                    .AddTextColumn(c => c.AditionalFee, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.TravelFee, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.PatientPhone, DelegateCache.Instance.ConfigureHiddenColumn, null, Owner.NormalizeText, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer2, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.Payer3, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId2, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.InsuranceId3, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.ClientNPI, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(c => c.EligibilityCheckStatus, DelegateCache.Instance.ConfigureHiddenColumn, null, null, null, null, false, Priority2.None, null, true);
            }
        }
    }
}
