/*
 * Builds the column layout and footer totals of a grid whose rows are PaymentInsuranceDTO objects,
 * using one fluent chain on the builder passed in. Columns are grouped into identification,
 * patient and payment sections, followed by sum totals for the nine numeric payment columns. The
 * chain relies on each call returning the builder, so one statement runs from the hidden Id column
 * to the last summary. Nothing is stored on the form; everything goes through the gridControl
 * argument, so the caller decides when the chain runs and which grid receives it.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using LIS.Properties;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        /// <summary>
        /// Sort order is set on five columns with indices 0 to 4, in an order unlike their
        /// declaration order: InvoiceDate descending first, then Client, LastName, FirstName and
        /// BirthDate ascending. For example, two rows that share an invoice date fall back to
        /// Client, and only if that also ties do they go on to LastName. A new sorted column needs
        /// an index that does not clash with these. OrderCode is the one column without
        /// WithReadOnly(true); every other column, including the hidden Id, is set read-only.
        /// </summary>
        private void ConfigureSummaries(GridColumnBuilder5<PaymentInsuranceDTO> gridControl)
        {
            // AddTextColumn takes a property selector and a configuration lambda, and two calls
            // also pass null followed by a formatter. InvoiceDate is shown through the date's
            // ToShortDateString, which follows the current culture, and ImportedPaymentStatus is
            // shown through the form's FormatImportStatus method. The nine numeric columns share
            // one format string from ResourceStrings.GetString2(340957). Each of them has a
            // matching AddColumnSummary of type Sum, and those summaries share another resource
            // string, so a new money column needs both calls to get a total. Captions do not track
            // property names: the Adjusted property shows Resources.Avaiable_for_payments and
            // Adjustment shows Resources.Adjusted, so check the resource key rather than the
            // property when relabelling.
            gridControl
                .AddTextColumn(i => i.Id, c => c
                    .WithReadOnly(true)
                    .WithVisible(false))

            #region Identification columns

                .AddTextColumn(i => i.OrderCode, c => c
                    .WithCaption(Resources.OrderCode)
                    .WithWidth(40))

                .AddTextColumn(i => i.OrderId, c => c
                    .WithCaption(Resources.ID)
                    .WithWidth(30)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.PaymentIdentifier, c => c
                    .WithCaption(Resources.Payment_ID)
                    .WithWidth(60)
                    .WithReadOnly(true))

            #endregion

            #region Patient 

                .AddTextColumn(i => i.LastName, c => c
                    .WithCaption(Resources.Last_name)
                    .WithSortOrder(ColumnSortOrder.Ascending)
                    .WithSortIndex(2)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.FirstName, c => c
                    .WithCaption(Resources.First_name)
                    .WithSortOrder(ColumnSortOrder.Ascending)
                    .WithSortIndex(3)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.BirthDate, c => c
                    .WithCaption(Resources.BirthDate)
                    .WithSortOrder(ColumnSortOrder.Ascending)
                    .WithSortIndex(4)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Client, c => c
                    .WithCaption(Resources.Client)
                    .WithSortOrder(ColumnSortOrder.Ascending)
                    .WithSortIndex(1)
                    .WithWidth(45)
                    .WithReadOnly(true))
            #endregion

            #region Payment data

                .AddTextColumn(i => i.ChekNumber, c => c
                    .WithCaption(Resources.Check_number)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Billtype, c => c
                    .WithCaption(Resources.BillType)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Payer, c => c
                    .WithCaption(Resources.ImportPayer)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.InvoiceCode, c => c
                    .WithCaption(Resources.Invoice_code)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.InvoiceDate, c => c
                    .WithCaption(Resources.Invoice_date)
                    .WithWidth(70)
                    .WithReadOnly(true)
                    .WithSortOrder(ColumnSortOrder.Descending)
                    .WithSortIndex(0),
                    null,
                    d => d.ToShortDateString())

                .AddTextColumn(i => i.Billed, c => c
                    .WithCaption(Resources.BilledAmount)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.PreviousPatientResponsibility, c => c
                    .WithCaption(Resources.Previous_patient_responsibility)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.PatientResponsibilityEdit, c => c
                    .WithCaption(Resources.Patient_responsibility)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Adjusted, c => c
                    .WithCaption(Resources.Avaiable_for_payments)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Adjustment, c => c
                    .WithCaption(Resources.Adjusted)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.TotalPaid, c => c
                    .WithCaption(Resources.Paid)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.OtherPayment, c => c
                    .WithCaption(Resources.PaymentFromOtherResource)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Payment, c => c
                    .WithCaption(Resources.PatientResponsibility)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.Balance, c => c
                    .WithCaption(Resources.Balance)
                    .WithWidth(60)
                    .WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957))
                    .WithReadOnly(true))

                .AddTextColumn(i => i.ImportedPaymentIdentifier, c => c
                    .WithCaption(Resources.IdPayment)
                    .WithWidth(60)
                    .WithReadOnly(true))

                .AddTextColumn(i => i.ImportedPaymentStatus, c => c
                    .WithCaption(Resources.Satus)
                    .WithWidth(60)
                    .WithReadOnly(true),
                    null,
                    FormatImportStatus)
            #endregion Payment data

            #region Totals

                .AddColumnSummary(x => x.Billed, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.PreviousPatientResponsibility, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.PatientResponsibilityEdit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.Adjusted, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.Adjustment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.TotalPaid, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.OtherPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.Payment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
                .AddColumnSummary(x => x.Balance, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null);

            #endregion
        }
    }
}
