using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using LIS.Properties;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        private void ConfigureSummaries(GridColumnBuilder5<PaymentInsuranceDTO> gridControl)
        {
            gridControl
                .AddTextColumn(i => i.Id, c => c
                    .SetReadOnly()
                    .SetVisible(false))

            #region Identification columns

                .AddTextColumn(i => i.OrderCode, c => c
                    .SetCaption(Resources.OrderCode)
                    .SetColWidth(40))

                .AddTextColumn(i => i.OrderId, c => c
                    .SetCaption(Resources.ID)
                    .SetColWidth(30)
                    .SetReadOnly())

                .AddTextColumn(i => i.PaymentIdentifier, c => c
                    .SetCaption(Resources.Payment_ID)
                    .SetColWidth(60)
                    .SetReadOnly())

            #endregion

            #region Patient 

                .AddTextColumn(i => i.LastName, c => c
                    .SetCaption(Resources.Last_name)
                    .SetSortOrder(ColumnSortOrder.Ascending)
                    .SetSortIndex(2)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.FirstName, c => c
                    .SetCaption(Resources.First_name)
                    .SetSortOrder(ColumnSortOrder.Ascending)
                    .SetSortIndex(3)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.BirthDate, c => c
                    .SetCaption(Resources.BirthDate)
                    .SetSortOrder(ColumnSortOrder.Ascending)
                    .SetSortIndex(4)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.Client, c => c
                    .SetCaption(Resources.Client)
                    .SetSortOrder(ColumnSortOrder.Ascending)
                    .SetSortIndex(1)
                    .SetColWidth(45)
                    .SetReadOnly())
            #endregion

            #region Payment data

                .AddTextColumn(i => i.ChekNumber, c => c
                    .SetCaption(Resources.Check_number)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.Billtype, c => c
                    .SetCaption(Resources.BillType)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.Payer, c => c
                    .SetCaption(Resources.ImportPayer)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.InvoiceCode, c => c
                    .SetCaption(Resources.Invoice_code)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.InvoiceDate, c => c
                    .SetCaption(Resources.Invoice_date)
                    .SetColWidth(70)
                    .SetReadOnly()
                    .SetSortOrder(ColumnSortOrder.Descending)
                    .SetSortIndex(0),
                    null,
                    d => d.ToShortFormattedDate())

                .AddTextColumn(i => i.Billed, c => c
                    .SetCaption(Resources.BilledAmount)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.PreviousPatientResponsibility, c => c
                    .SetCaption(Resources.Previous_patient_responsibility)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.PatientResponsibilityEdit, c => c
                    .SetCaption(Resources.Patient_responsibility)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.Adjusted, c => c
                    .SetCaption(Resources.Avaiable_for_payments)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.Adjustment, c => c
                    .SetCaption(Resources.Adjusted)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.TotalPaid, c => c
                    .SetCaption(Resources.Paid)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.OtherPayment, c => c
                    .SetCaption(Resources.PaymentFromOtherResource)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.Payment, c => c
                    .SetCaption(Resources.PatientResponsibility)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.Balance, c => c
                    .SetCaption(Resources.Balance)
                    .SetColWidth(60)
                    .SetDisplayFormat(i => i.ToStringPrice())
                    .SetReadOnly())

                .AddTextColumn(i => i.ImportedPaymentIdentifier, c => c
                    .SetCaption(Resources.IdPayment)
                    .SetColWidth(60)
                    .SetReadOnly())

                .AddTextColumn(i => i.ImportedPaymentStatus, c => c
                    .SetCaption(Resources.Satus)
                    .SetColWidth(60)
                    .SetReadOnly(),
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
