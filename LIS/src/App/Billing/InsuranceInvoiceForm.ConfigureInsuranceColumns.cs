/*
 * Builds the column layout for a grid of InvoiceInsuranceDTO rows on the insurance invoice form.
 * One method on the nested DelegateCache class drives a fluent GridColumnBuilder5 chain. The chain
 * adds one text column per DTO property, several reached through the Billing member, plus a single
 * DevExpress Sum summary over SubTotal. Each column's callback is a method of Instance, made into
 * a delegate and kept in a field of the cache on first use, so later runs reuse the same delegate
 * objects.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Works only through the calls it makes on builder; the value returned at the end of
            /// the chain is discarded, so the caller keeps and uses the builder it passed in. Every
            /// run makes the same 26 AddTextColumn calls and one AddColumnSummary call, always in
            /// source order. After the first run every delegate field is already filled, so later
            /// runs, for example on a new builder for a reopened form, allocate no new delegates.
            /// </summary>
            internal void ConfigureInsuranceColumns(GridColumnBuilder5<InvoiceInsuranceDTO> builder)
            {
                // Each callback argument has the form F ?? (F = Instance.M). Trace of the first
                // run: SetInvoiceLineCount is null, so the assignment turns
                // Instance.SortInvoiceInsuranceBySequenceDescending into a delegate, stores it,
                // and passes it on. On the second run the field is non-null and is passed as it
                // is. A field that already holds a delegate is never replaced here. The trailing
                // arguments are the same for every column: four nulls, false, Priority2.None,
                // null, false. AddColumnSummary comes right after the SubTotal column, names that
                // same property, and gets its caption from ResourceStrings.GetString2(408500). The
                // field and method names do not follow the property names, so when editing, match
                // each column to its callback by position.
                builder
                    .AddTextColumn(e => e.Id,
                        SetInvoiceLineCount ?? (SetInvoiceLineCount = Instance.SortInvoiceInsuranceBySequenceDescending),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.PatientCode,
                        SetInvoiceText1 ?? (SetInvoiceText1 = Instance.ConfigureInvoiceInsuranceNumberColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Code,
                        SetInvoiceText2 ?? (SetInvoiceText2 = Instance.SetInvoiceInsuranceNoteText),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.PatientLastName,
                        SetInvoiceText3 ?? (SetInvoiceText3 = Instance.ConfigureInvoiceInsurerColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.PatientFirstName,
                        SetInvoiceText4 ?? (SetInvoiceText4 = Instance.HideInvoiceInsurancePolicyColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.BirthDate,
                        SetInvoiceText5 ?? (SetInvoiceText5 = Instance.ConfigureInvoiceInsurancePlanColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.PatientGender,
                        SetInvoiceText6 ?? (SetInvoiceText6 = Instance.ConfigureInvoiceInsuranceGroupColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.BillTypeName,
                        SetInvoiceText7 ?? (SetInvoiceText7 = Instance.ConfigureInvoiceInsuranceMemberColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.PayerName,
                        SetInvoiceText8 ?? (SetInvoiceText8 = Instance.ConfigureInvoiceInsuranceCodeColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsurancedID,
                        SetInvoiceText9 ?? (SetInvoiceText9 = Instance.ConfigureInvoiceInsuranceSubscriberColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Physicians,
                        SetInvoiceText10 ?? (SetInvoiceText10 = Instance.HideInvoiceInsuranceRemarkColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceAddress,
                        SetInvoiceText11 ?? (SetInvoiceText11 = Instance.ConfigureInvoiceInsuranceReferenceColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceZipCodeExtra,
                        SetInvoiceText12 ?? (SetInvoiceText12 = Instance.HideInvoiceInsuranceAmountColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.OrderStatus,
                        SetInvoiceOrderStatus ?? (SetInvoiceOrderStatus = Instance.ConfigureInvoiceInsuranceOrderStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.SubTotal,
                        SetInvoiceAmount ?? (SetInvoiceAmount = Instance.ConfigureInvoiceInsuranceTotalAmountColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(e => e.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(e => e.PatientClient,
                        SetInvoiceText13 ?? (SetInvoiceText13 = Instance.ConfigureInvoiceInsuranceClaimColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Tests,
                        SetInvoiceText14 ?? (SetInvoiceText14 = Instance.ConfigureInvoiceInsuranceCoverageColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.CollectionDate,
                        SetInvoiceDate ?? (SetInvoiceDate = Instance.ConfigureInvoiceInsuranceDateColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.BillingStatus,
                        SetInvoiceBillingStatus ?? (SetInvoiceBillingStatus = Instance.SortInvoiceInsuranceByBillingStatus),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.JobStatus,
                        SetInvoiceRequisitionStatus ?? (SetInvoiceRequisitionStatus = Instance.ConfigureInvoiceInsuranceRequisitionStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceCity,
                        SetInvoiceText15 ?? (SetInvoiceText15 = Instance.ConfigureInvoiceInsuranceCarrierColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceState,
                        SetInvoiceText16 ?? (SetInvoiceText16 = Instance.ConfigureInvoiceInsuranceProviderColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceZipCode,
                        SetInvoiceText17 ?? (SetInvoiceText17 = Instance.ConfigureInvoiceInsuranceVendorColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.BillingMode,
                        SetInvoiceSystemStatus ?? (SetInvoiceSystemStatus = Instance.ConfigureInvoiceInsuranceBillingSystemStatusColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Billing.InsuranceGroup,
                        SetInvoiceText18 ?? (SetInvoiceText18 = Instance.ConfigureInvoiceInsuranceGuarantorColumn),
                        null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(e => e.Charges,
                        SetInvoiceCharges ?? (SetInvoiceCharges = Instance.SortInvoiceInsuranceCharges),
                        null, null, null, null, false, Priority2.None, null, false)
                ;
            }
        }
    }
}
