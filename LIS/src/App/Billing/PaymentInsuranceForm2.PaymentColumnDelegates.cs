/*
 * Supplies the column setup and value accessors for the insurance payment grid of
 * PaymentInsuranceForm2. Each Configure method receives a column builder typed by
 * PaymentInsuranceDTO and the column's value type. It sets a caption looked up by numeric resource
 * key, then chains further settings on the same builder. Text and date columns fit to their best
 * width. Amount columns right-align their header and share one numeric format key. The source and
 * status columns are hidden. The last three methods map a PaymentRuleMatch to its payment and case
 * ids, and a payment to its id. No method here reads or writes any field.
 */
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        private sealed partial class DelegateCache
        {
            #region ------ Colonnes texte ------

            /// <summary>
            /// The five text columns follow one pattern: a resource caption, best-fit width, and
            /// focus turned off so cells cannot be entered. Each method configures only the builder
            /// it is given, so changing one column leaves the others untouched.
            /// </summary>
            internal void ConfigurePayerNameColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(147337)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureCheckNumberColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(337090)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureReferenceColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151146)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureNoteColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884)).FitToBestWidth().WithAllowFocus(false);
            }

            internal void ConfigureStatusTextColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407749)).FitToBestWidth().WithAllowFocus(false);
            }

            #endregion

            #region ------ DateofPayment ------

            /// <summary>
            /// The date column uses the same chain as the text columns, but its builder is typed to
            /// DateTime rather than string.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<PaymentInsuranceDTO, DateTime> column)
            {
                column.WithCaption(ResourceStrings.GetString2(169644)).FitToBestWidth().WithAllowFocus(false);
            }

            /// <summary>
            /// Calls ToLocalTime before formatting with a pattern taken from resources. A Local
            /// value passes through unchanged, while Utc and Unspecified values are shifted by the
            /// machine's offset. For example, 23:30 UTC shown in a UTC+2 zone becomes 01:30 on the
            /// next day, so the displayed date can differ from the stored one.
            /// </summary>
            internal string FormatLocalDate(DateTime date)
            {
                return date.ToLocalTime().ToString(ResourceStrings.GetString2(392919));
            }

            #endregion

            #region ------ Montants ------

            /// <summary>
            /// Unlike the text columns, amount columns do not call FitToBestWidth. Every amount
            /// column uses format key 340957, so editing that resource changes all of them at once.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(169692))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Adds a tooltip from its own resource key to the otherwise shared amount chain, as do
            /// the balance, allowed, write-off, adjustment and transfer columns.
            /// </summary>
            internal void ConfigureAmountTotalColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409802))
                      .WithToolTip(ResourceStrings.GetString2(409817))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureBalanceColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409884))
                      .WithToolTip(ResourceStrings.GetString2(409903))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureAllowedAmountColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(409962))
                      .WithToolTip(ResourceStrings.GetString2(409979))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureWriteOffColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410020))
                      .WithToolTip(ResourceStrings.GetString2(407845))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// The discount column has no tooltip; the remaining column below is the only other
            /// amount column without one.
            /// </summary>
            internal void ConfigureDiscountColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(407770))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureAdjustmentColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410037))
                      .WithToolTip(ResourceStrings.GetString2(410054))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureTransferColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410089))
                      .WithToolTip(ResourceStrings.GetString2(407820))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureRemainingColumn(GridColumnBuilder2<PaymentInsuranceDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801))
                      .WithHeaderAlignment(HorzAlignment.Far)
                      .WithAllowFocus(false)
                      .WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            #endregion

            #region ------ Colonnes masquées ------

            /// <summary>
            /// The caption is still set even though WithVisible(false) hides the column, so it
            /// carries a label if it is ever shown.
            /// </summary>
            internal void ConfigureSourceColumn(GridColumnBuilder2<PaymentInsuranceDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410106)).FitToBestWidth().WithAllowFocus(false).WithVisible(false);
            }

            /// <summary>
            /// The builder is typed to a nullable BillingImportedPaymentStatus, so rows without a
            /// status are valid here.
            /// </summary>
            internal void ConfigureStatusColumn(GridColumnBuilder2<PaymentInsuranceDTO, BillingImportedPaymentStatus?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(410161)).FitToBestWidth().WithAllowFocus(false).WithVisible(false);
            }

            #endregion

            #region ------ Correspondances ------

            /// <summary>
            /// Returns the match's payment with no null check, so a null match throws
            /// NullReferenceException.
            /// </summary>
            internal PaymentInsuranceDTO GetPayment(PaymentRuleMatch match)
            {
                return match.Payment;
            }

            /// <summary>
            /// Reads Id straight from the DTO, so the payment argument must not be null.
            /// </summary>
            internal int GetPaymentId(PaymentInsuranceDTO payment)
            {
                return payment.Id;
            }

            /// <summary>
            /// Returns the match's CaseIds unfiltered and does not check the match for null.
            /// </summary>
            internal IEnumerable<int> GetCaseIds(PaymentRuleMatch match)
            {
                return match.CaseIds;
            }

            #endregion
        }
    }
}
