/*
 * Defines the invoice grid's columns by chaining one builder call per field of
 * InvoiceClientPatientDTO, each with a per-column configuration delegate. The delegates are kept
 * in fields of DelegateCache and created on the first call only. A sum summary is attached to the
 * subtotal column. The chain depends on those cached fields and on Instance, which supplies the
 * configuration methods.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Fills the supplied builder in one pass and returns nothing, so the caller keeps
            /// using its own builder reference after this call. Each column's delegate is read from
            /// its cache field when that field is already set. Otherwise it is created from a
            /// method of Instance and stored, so repeated calls reuse the same delegate objects.
            /// Instance is only read for fields that are still null.
            /// </summary>
            internal void BuildColumns(GridColumnBuilder5<InvoiceClientPatientDTO> builder)
            {
                // Columns are added in the order written, and every call passes the same trailing
                // arguments: four nulls, false, Priority2.None, null, false. Only the selector and
                // the delegate change from call to call. The summary call follows the SubTotal
                // column and names that same field. It uses SummaryItemType.Sum with a caption
                // from ResourceStrings, so SubTotal values are totalled; for example, rows of 10
                // and 15 give 25. Moving the summary call or the SubTotal selector means keeping
                // the two together and on the same field.
                builder
                    .AddTextColumn(x => x.Id, InvoiceIntWriter02 ?? (InvoiceIntWriter02 = Instance.ConfigureHiddenIdColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientCode, InvoiceTextWriter03 ?? (InvoiceTextWriter03 = Instance.HideTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Code, InvoiceTextWriter04 ?? (InvoiceTextWriter04 = Instance.SortColumnDescending), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientClient, InvoiceTextWriter05 ?? (InvoiceTextWriter05 = Instance.SelectTextColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.ClientCode, InvoiceTextWriter06 ?? (InvoiceTextWriter06 = Instance.HideSecondaryColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientPhone, InvoiceTextWriter07 ?? (InvoiceTextWriter07 = Instance.HideTertiaryColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientLastName, InvoiceTextWriter08 ?? (InvoiceTextWriter08 = Instance.SelectCodeColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientFirstName, InvoiceTextWriter09 ?? (InvoiceTextWriter09 = Instance.SelectNameColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.PatientDoB, InvoiceDateWriter10 ?? (InvoiceDateWriter10 = Instance.ConfigureDateColumnFilter), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderStatus, InvoiceTextWriter11 ?? (InvoiceTextWriter11 = Instance.SelectRemarksColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Tests, InvoiceTextWriter12 ?? (InvoiceTextWriter12 = Instance.HideAmountColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.SubTotal, InvoiceAmountWriter13 ?? (InvoiceAmountWriter13 = Instance.ConfigureAmountColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
                    .AddTextColumn(x => x.Physicians, InvoiceTextWriter14 ?? (InvoiceTextWriter14 = Instance.HideStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderCollectionDate, InvoiceDateWriter15 ?? (InvoiceDateWriter15 = Instance.ConfigureDateColumnValue), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillingStatus, InvoiceTextWriter16 ?? (InvoiceTextWriter16 = Instance.BuildHiddenColumnName), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.OrderJobStatus, InvoiceRequisitionStatusWriter17 ?? (InvoiceRequisitionStatusWriter17 = Instance.HideOrderStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.BillingMode, InvoiceBillingStatusWriter18 ?? (InvoiceBillingStatusWriter18 = Instance.GetBillingStatusColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.Charges, InvoiceChargesWriter19 ?? (InvoiceChargesWriter19 = Instance.BuildChargeListColumn), null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn(x => x.CanceledTestFormatted, InvoiceTextWriter20 ?? (InvoiceTextWriter20 = Instance.HideDescriptionColumn), null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
