/*
 * Sets up the grid columns for two row types in the insurance payment form: payment rows
 * (PaymentInsuranceDTO) and their charge rows (PaymentInsuranceChargesDTO). It also supplies
 * accessors that read ids, charges, balance and positions from those rows. Each configuration
 * method takes a GridColumnBuilder2 for one typed column and chains caption, tooltip, header
 * alignment, focus, visibility and format settings onto it. The methods hold no state of their
 * own, so they can be called in any order. Captions and tooltips are looked up through
 * ResourceStrings.GetString2 by numeric id, and every numeric format passes the same format-string
 * id 340957, so that one resource governs the display of all the money columns here.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsurancePaymentForm : ScannerForm
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// Read-only money column. The header is aligned Far so it sits over the numbers, focus
            /// is disabled so the cell cannot be entered, and the format is numeric. Caption id
            /// 169692 is also used by FormatChargeAmount, so both grids show the same header.
            /// </summary>
            internal void FormatInsuranceTotal(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(169692)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Same read-only numeric setup as FormatInsuranceTotal, but it adds a tooltip and uses
            /// its own caption id.
            /// </summary>
            internal void FormatInsuranceTotalSummed(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409802)).WithToolTip(ResourceStrings.GetString2(409817)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Follows the same chain as the other Format methods. The caption and tooltip ids are
            /// unique to this column.
            /// </summary>
            internal void FormatInsuranceAllowed(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409884)).WithToolTip(ResourceStrings.GetString2(409903)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Caption 409962 and tooltip 409979 are shared with FormatChargeNetAmount, so the
            /// payment and charge grids show matching headers for this value.
            /// </summary>
            internal void FormatInsuranceAdjusted(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409962)).WithToolTip(ResourceStrings.GetString2(409979)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Its caption and tooltip ids are reused by ConfigureChargeSummary, which fits the
            /// charge column to its content instead of giving it the numeric format.
            /// </summary>
            internal void FormatInsuranceDeductible(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410020)).WithToolTip(ResourceStrings.GetString2(407845)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Has no tooltip. Caption 407770 is shared with FormatChargeTotal.
            /// </summary>
            internal void FormatInsuranceRemaining(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407770)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Caption 410037 and tooltip 410054 reappear in FormatChargeBalance.
            /// </summary>
            internal void FormatInsuranceSettled(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410037)).WithToolTip(ResourceStrings.GetString2(410054)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Caption 410089 and tooltip 407820 reappear in ConfigureChargeCredit.
            /// </summary>
            internal void FormatInsuranceWriteOff(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410089)).WithToolTip(ResourceStrings.GetString2(407820)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Has no tooltip. Caption 334801 is shared with FormatChargeOrigin.
            /// </summary>
            internal void FormatInsuranceReceived(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Text column that is sized to its content, cannot take focus and starts hidden.
            /// Unlike ConfigureChargeCount, it is not marked HideFromCustomization.
            /// </summary>
            internal void ConfigureInsuranceReference(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410106)).FitToBestWidth().WithAllowFocus(false).WithVisible(false);
            }
            /// <summary>
            /// Bound to a nullable enum, so payment rows without a status are accepted. It is
            /// hidden and unfocusable, just like the reference column above.
            /// </summary>
            internal void ConfigureInsuranceStatus(GridColumnBuilder2<PaymentInsuranceDTO, BillingImportedPaymentStatus?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410161)).FitToBestWidth().WithAllowFocus(false).WithVisible(false);
            }
            /// <summary>
            /// Starts hidden and is also kept out of customization through HideFromCustomization.
            /// This is the only method here that does that. Focus is left at the builder's default.
            /// </summary>
            internal void ConfigureChargeCount(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Starts hidden, but it is not excluded from customization, and its focus is left at
            /// the builder's default.
            /// </summary>
            internal void ConfigureChargePosition(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false);
            }
            /// <summary>
            /// Visible text column that is sized to its content and cannot take focus. The
            /// description, note and sequence columns below use the same chain with different
            /// captions.
            /// </summary>
            internal void ConfigureChargeCode(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(350069)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureChargeDescription(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(105570)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureChargeNote(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410208)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureChargeSequence(GridColumnBuilder2<PaymentInsuranceChargesDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(162451)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// Charge-grid counterpart of FormatInsuranceTotal, with the same caption id,
            /// alignment, focus and format.
            /// </summary>
            internal void FormatChargeAmount(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(169692)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// String-typed column that starts hidden and gets the same Far alignment and numeric
            /// format as the money columns. FormatChargeCaption below differs only in its caption
            /// id.
            /// </summary>
            internal void FormatChargeLabel(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17642)).WithHeaderAlignment(HorzAlignment.Far).WithVisible(false).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void FormatChargeCaption(GridColumnBuilder2<PaymentInsuranceChargesDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18130)).WithHeaderAlignment(HorzAlignment.Far).WithVisible(false).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// The unit price, tax, discount, summary and credit columns use FitToBestWidth and set
            /// a tooltip. They leave alignment, focus and format at the builder's defaults, unlike
            /// the Format methods.
            /// </summary>
            internal void ConfigureChargeUnitPrice(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410225)).WithToolTip(ResourceStrings.GetString2(408627)).FitToBestWidth();
            }
            internal void ConfigureChargeTax(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410238)).WithToolTip(ResourceStrings.GetString2(410251)).FitToBestWidth();
            }
            internal void ConfigureChargeDiscount(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410276)).WithToolTip(ResourceStrings.GetString2(410289)).FitToBestWidth();
            }
            /// <summary>
            /// Uses the same caption, tooltip, alignment, focus and format as
            /// FormatInsuranceAdjusted.
            /// </summary>
            internal void FormatChargeNetAmount(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409962)).WithToolTip(ResourceStrings.GetString2(409979)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Shares its caption and tooltip ids with FormatInsuranceDeductible, but it is sized
            /// to its content and not numerically formatted.
            /// </summary>
            internal void ConfigureChargeSummary(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410020)).WithToolTip(ResourceStrings.GetString2(407845)).FitToBestWidth();
            }
            /// <summary>
            /// Same settings as FormatInsuranceRemaining, including caption 407770.
            /// </summary>
            internal void FormatChargeTotal(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407770)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Same settings as FormatInsuranceSettled, with caption 410037 and tooltip 410054.
            /// </summary>
            internal void FormatChargeBalance(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410037)).WithToolTip(ResourceStrings.GetString2(410054)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Shares its caption and tooltip ids with FormatInsuranceWriteOff, but uses
            /// FitToBestWidth in place of the numeric format and focus settings.
            /// </summary>
            internal void ConfigureChargeCredit(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410089)).WithToolTip(ResourceStrings.GetString2(407820)).FitToBestWidth();
            }
            /// <summary>
            /// Same settings as FormatInsuranceReceived, including caption 334801.
            /// </summary>
            internal void FormatChargeOrigin(GridColumnBuilder2<PaymentInsuranceChargesDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// Returns the payment's Id. GetInsuranceKey reads the same property, so both accessors
            /// yield the same value for any payment. A null payment throws NullReferenceException.
            /// </summary>
            internal int GetInsuranceId(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }
            /// <summary>
            /// Hands back the Charges reference as it is, with no null check or filtering.
            /// GetChargeList returns the same property.
            /// </summary>
            internal IEnumerable<PaymentInsuranceChargesDTO> GetCharges(PaymentInsuranceDTO payment)
            {
                return payment.Charges;
            }
            /// <summary>
            /// Reads Balance straight from the payment, with nothing computed here.
            /// </summary>
            internal decimal GetBalance(PaymentInsuranceDTO payment)
            {
                return payment.Balance;
            }
            /// <summary>
            /// Reads the charge's Position property directly.
            /// </summary>
            internal int GetChargePosition(PaymentInsuranceChargesDTO charge)
            {
                return charge.Position;
            }
            /// <summary>
            /// Returns payment.Id, the same value as GetInsuranceId.
            /// </summary>
            internal int GetInsuranceKey(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }
            /// <summary>
            /// Reads PatientId from the payment.
            /// </summary>
            internal int GetPatientId(PaymentInsuranceDTO payment)
            {
                return payment.PatientId;
            }
            /// <summary>
            /// Returns payment.Charges, the same reference that GetCharges yields.
            /// </summary>
            internal IEnumerable<PaymentInsuranceChargesDTO> GetChargeList(PaymentInsuranceDTO payment)
            {
                return payment.Charges;
            }
        }
    }
}
