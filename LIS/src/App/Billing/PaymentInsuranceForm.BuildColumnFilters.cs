/*
 * Declares the columns and footer totals of the insurance payment grid, from inside the nested
 * DelegateCache helper of PaymentInsuranceForm. BuildColumnFilters runs one fluent chain on a
 * GridColumnBuilder5 typed to PaymentInsuranceDTO. It first adds twenty-two columns, each bound to
 * a DTO property by a lambda and handed one of the cache's own configuration methods. It then
 * attaches nine Sum summaries, one to each decimal column. Callers reach the method through the
 * shared Instance field.
 */
namespace App.Billing
{
  using System;
  using DevExpress.Data;
  using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

  /// <summary>
  /// Formulario de detalle para los pagos de aseguradoras
  /// </summary>
  internal partial class PaymentInsuranceForm : ScannerForm
  {
    /// <summary>
    /// Delegados reutilizados por el formulario
    /// </summary>
    private sealed partial class DelegateCache
    {
        /// <summary>
        /// Single instance created when the type initializes. Being static readonly, it is never
        /// reassigned, so every use of Instance yields the same object, whose methods become the
        /// column configuration delegates below.
        /// </summary>
        public static readonly DelegateCache Instance = new DelegateCache();

      /// <summary>
      /// Define las columnas y los totales de la grilla de pagos de aseguradoras
      /// </summary>
      /// <param name="builder">Constructor de columnas de la grilla</param>
      internal void BuildColumnFilters(GridColumnBuilder5<PaymentInsuranceDTO> builder)
      {
        // Each AddTextColumn binds one DTO property by lambda and passes a configuration method of
        // this cache as a method group, so the callback on a line decides that column's setup;
        // moving it changes the column, not just its place. All other arguments stay null, false
        // and Priority2.None, except that InvoiceDate is the only column given
        // FormatLocalDateTime. Columns follow chain order, Id first and Balance last. The nine
        // AddColumnSummary calls then add a SummaryItemType.Sum with the same
        // ResourceStrings.GetString2 key to every decimal column; renaming a property means
        // changing both its column lambda and its summary lambda.
        builder
          .AddTextColumn<int>(x => x.Id, this.ConfigureIdentifierColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.OrderCode, this.ConfigureProviderNameColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<int>(x => x.OrderId, this.ConfigureSequenceColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.PaymentIdentifier, this.ConfigureHiddenTextColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.LastName, this.ConfigureReadOnlyTextColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.FirstName, this.ConfigureCodeColumn2, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<DateTime?>(x => x.BirthDate, this.ConfigureNullableDateColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.Client, this.ConfigureStatusColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.ChekNumber, this.ConfigureNoteColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.Billtype, this.ConfigureReferenceColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.Payer, this.ConfigureDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<string>(x => x.InvoiceCode, this.ConfigureAccountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<DateTime>(x => x.InvoiceDate, this.ConfigureDateColumn, null, this.FormatLocalDateTime, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.Billed, this.ConfigureAmountColumn2, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.PreviousPatientResponsibility, this.ConfigureTotalAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.PatientResponsibilityEdit, this.ConfigureBalanceAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.Adjusted, this.ConfigurePaidAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.Adjustment, this.ConfigureAdjustmentAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.TotalPaid, this.ConfigureDiscountAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.OtherPayment, this.ConfigureSettledAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.Payment, this.ConfigureOutstandingAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddTextColumn<decimal>(x => x.Balance, this.ConfigureTaxAmountColumn, null, null, null, null, false, Priority2.None, null, false)
          .AddColumnSummary<decimal>(x => x.Billed, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.PreviousPatientResponsibility, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.PatientResponsibilityEdit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.Adjusted, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.Adjustment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.TotalPaid, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.OtherPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.Payment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
          .AddColumnSummary<decimal>(x => x.Balance, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null);
      }
    }
  }
}
