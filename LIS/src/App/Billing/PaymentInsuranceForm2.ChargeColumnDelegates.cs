/*
 * Sets up the grid columns for insurance charge rows and supplies small accessors over payment,
 * charge and patient-responsibility DTOs. Each column method takes a GridColumnBuilder2 that
 * already exists. It sets the caption from ResourceStrings.GetString2 by numeric key and then
 * chains display options, returning nothing. Each accessor reads one property, or compares amounts
 * with zero, and many return the same property under different names. No method here reads or
 * writes instance state, so they can be called in any order, and each takes one argument, so it
 * can be bound to a matching delegate.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// This differs from ConfigureHiddenIntColumn only by the added HideFromCustomization
            /// call, which is chained after the column is made invisible.
            /// </summary>
            internal void BuildIntColumnDefault(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// The column starts invisible but, unlike BuildIntColumnDefault, HideFromCustomization
            /// is not called on it.
            /// </summary>
            internal void ConfigureHiddenIntColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false);
            }

            /// <summary>
            /// The three string columns from here on share one setup and differ only in caption
            /// key: width fitted to content and focus turned off.
            /// </summary>
            internal void ConfigureReadOnlyTextColumn2(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureTextColumnCode(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(105570)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureTextColumnNotes(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410208)).FitToBestWidth().WithAllowFocus(false);
            }

            /// <summary>
            /// This int column gets the same fitted, unfocusable setup as the string columns above,
            /// not the hidden setup of the other int columns.
            /// </summary>
            internal void ConfigureIntColumnLocked(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(162451)).FitToBestWidth().WithAllowFocus(false);
            }

            /// <summary>
            /// The far-aligned header lines up with right-aligned numbers. Every formatted column
            /// in this file uses format key 340957, so changing that resource changes how all of
            /// them display.
            /// </summary>
            internal void ConfigureMoneyColumnRight(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(169692))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// The column starts hidden. Apart from its caption key, it matches
            /// ConfigureTextColumnRightHidden call for call.
            /// </summary>
            internal void ConfigureTextColumnRightAligned(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17642))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithVisible(false)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureTextColumnRightHidden(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18130))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithVisible(false)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// The ReadDecimal methods add a tooltip and fit the width. They set no format,
            /// alignment or focus, so those stay at the builder's defaults, unlike the
            /// ConfigureMoney methods.
            /// </summary>
            internal void ReadDecimalTotal(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410225)).WithToolTip(ResourceStrings.GetString2(408627)).FitToBestWidth();
            }

            internal void ReadDecimalBalance(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410238)).WithToolTip(ResourceStrings.GetString2(410251)).FitToBestWidth();
            }

            internal void ReadDecimalFee(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410276)).WithToolTip(ResourceStrings.GetString2(410289)).FitToBestWidth();
            }

            internal void ReadDecimalAllowance(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(408670)).WithToolTip(ResourceStrings.GetString2(410310)).FitToBestWidth();
            }

            /// <summary>
            /// This is the only ConfigureMoney setup besides ConfigureMoneyFeeColumn that also sets
            /// a tooltip; otherwise it matches ConfigureMoneyColumnRight.
            /// </summary>
            internal void ConfigureMoneyTotalColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409962))
                    .WithToolTip(ResourceStrings.GetString2(409979))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ReadDecimalPayment(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410020)).WithToolTip(ResourceStrings.GetString2(407845)).FitToBestWidth();
            }

            /// <summary>
            /// Like ConfigureMoneyTotalCell, this has a far-aligned header, no focus, the shared
            /// numeric format and no tooltip.
            /// </summary>
            internal void ConfigureMoneyCellStyle(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407770))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureMoneyFeeColumn(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410037))
                    .WithToolTip(ResourceStrings.GetString2(410054))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ReadDecimalPatientShare(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410089)).WithToolTip(ResourceStrings.GetString2(407820)).FitToBestWidth();
            }

            /// <summary>
            /// Only the caption key separates this from ConfigureMoneyCellStyle.
            /// </summary>
            internal void ConfigureMoneyTotalCell(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801))
                    .WithHeaderAlignment(HorzAlignment.Far)
                    .WithAllowFocus(false)
                    .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Every accessor from here dereferences its argument, so a null DTO throws
            /// NullReferenceException. GetRecordIdentifier, GetRecordKey, GetRecordSerial,
            /// GetRecordNumber, GetRecordToken, GetRecordCode, GetRecordNo and GetRecordRef also
            /// return this same Id.
            /// </summary>
            internal int GetRecordId(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal int GetPatientId(PaymentInsuranceDTO payment)
            {
                return payment.PatientId;
            }

            /// <summary>
            /// GetOrderNumber, GetOrderCode, GetOrderReference, GetOrderSerial, GetOrderLine,
            /// GetOrderSequence and GetOrderRef all return this same OrderId value.
            /// </summary>
            internal int GetOrderId(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetOrderNumber(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetOrderCode(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetOrderReference(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetRecordIdentifier(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            /// <summary>
            /// IsOverBilledFlag, IsOverBilledCheck and IsOverBilledEdit return the same flag, so
            /// they all give the same answer for one record.
            /// </summary>
            internal bool IsOverBilled(PaymentInsuranceDTO payment)
            {
                return payment.OverBilled;
            }

            internal string GetInvoiceCode(PaymentInsuranceDTO payment)
            {
                return payment.InvoiceCode;
            }

            internal bool IsOverBilledFlag(PaymentInsuranceDTO payment)
            {
                return payment.OverBilled;
            }

            /// <summary>
            /// The argument comes back unchanged, which suits a selector that needs the whole row
            /// rather than one field.
            /// </summary>
            internal PaymentInsuranceDTO GetInsuranceRecord(PaymentInsuranceDTO payment)
            {
                return payment;
            }

            internal bool IsOverBilledCheck(PaymentInsuranceDTO payment)
            {
                return payment.OverBilled;
            }

            /// <summary>
            /// GetInvoiceSequence returns this same InvoiceId.
            /// </summary>
            internal int GetInvoiceId(PaymentInsuranceDTO payment)
            {
                return payment.InvoiceId;
            }

            internal int GetRecordKey(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal bool IsOverBilledEdit(PaymentInsuranceDTO payment)
            {
                return payment.OverBilled;
            }

            /// <summary>
            /// The test is strictly greater than zero: 0.00 gives false, 0.01 gives true and -5
            /// gives false. HasPatientResponsibilityAmount and HasPatientResponsibilityValue apply
            /// the identical test to the same property.
            /// </summary>
            internal bool HasPatientResponsibilityEdit(PaymentInsuranceDTO payment)
            {
                return payment.PatientResponsibilityEdit > 0M;
            }

            internal int GetRecordSerial(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal int GetOrderSerial(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal bool HasPatientResponsibilityAmount(PaymentInsuranceDTO payment)
            {
                return payment.PatientResponsibilityEdit > 0M;
            }

            internal int GetRecordNumber(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal int GetOrderLine(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            /// <summary>
            /// This checks PreviousPatientResponsibility rather than PatientResponsibilityEdit, so
            /// it can disagree with the checks above. For example, an edit of 0 with a previous
            /// value of 10 gives true here and false there.
            /// </summary>
            internal bool HasPreviousPatientResponsibility(PaymentInsuranceDTO payment)
            {
                return payment.PreviousPatientResponsibility > 0M;
            }

            internal bool HasPatientResponsibilityValue(PaymentInsuranceDTO payment)
            {
                return payment.PatientResponsibilityEdit > 0M;
            }

            /// <summary>
            /// Because of ||, Adjustment is read only when Payment is not positive. Payment 0 with
            /// Adjustment -3 gives false, and Payment 0 with Adjustment 2 gives true.
            /// HasPaymentOrAdjustmentAmount repeats this test.
            /// </summary>
            internal bool HasPaymentOrAdjustment(PaymentInsuranceDTO payment)
            {
                return payment.Payment > 0M || payment.Adjustment > 0M;
            }

            internal int GetOrderSequence(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetRecordToken(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal int GetOrderRef(PaymentInsuranceDTO payment)
            {
                return payment.OrderId;
            }

            internal int GetInvoiceSequence(PaymentInsuranceDTO payment)
            {
                return payment.InvoiceId;
            }

            /// <summary>
            /// Whatever the Charges property holds is passed through, null included. GetChargesList
            /// returns the same property.
            /// </summary>
            internal IEnumerable<PaymentInsuranceChargesDTO> GetCharges2(PaymentInsuranceDTO payment)
            {
                return payment.Charges;
            }

            /// <summary>
            /// The result can be passed to GetResponsibilityRecordId, reaching the responsibility's
            /// Id from a charge in two steps.
            /// </summary>
            internal PaymentInsurancePatientResponsabilityChargesDTo GetEditablePatientResponsability(PaymentInsuranceChargesDTO charge)
            {
                return charge.EditablePatientResponsability;
            }

            internal int GetResponsibilityRecordId(PaymentInsurancePatientResponsabilityChargesDTo responsibility)
            {
                return responsibility.Id;
            }

            internal int GetRecordCode(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal bool HasPaymentOrAdjustmentAmount(PaymentInsuranceDTO payment)
            {
                return payment.Payment > 0M || payment.Adjustment > 0M;
            }

            /// <summary>
            /// These charge-level amounts are separate from the payment-level Payment and
            /// Adjustment that HasPaymentOrAdjustment compares.
            /// </summary>
            internal decimal GetChargePayment(PaymentInsuranceChargesDTO charge)
            {
                return charge.Payment;
            }

            internal decimal GetChargeAdjustment(PaymentInsuranceChargesDTO charge)
            {
                return charge.Adjustment;
            }

            /// <summary>
            /// This is the only accessor besides GetInvoiceCode that returns a string field of the
            /// payment.
            /// </summary>
            internal string GetPaymentIdentifier(PaymentInsuranceDTO payment)
            {
                return payment.PaymentIdentifier;
            }

            internal int GetRecordNo(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal int GetRecordRef(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargesList(PaymentInsuranceDTO payment)
            {
                return payment.Charges;
            }
        }
    }
}
