/*
 * Configures the grid columns of a payment insurance form, with one method per column of either
 * the PaymentInsuranceDTO grid or the PaymentInsuranceChargesDTO grid. Each method receives a
 * typed GridColumnBuilder2 for one column and applies a fluent chain to it: a caption looked up by
 * number in ResourceStrings, then visibility, width, focus, header alignment, tooltip or numeric
 * format as that column needs. The methods keep no state and return nothing; the builder they are
 * given carries every setting. FormatLocalDateTime is the one member that returns a value, turning
 * a DateTime into local-time text.
 */
namespace App.Billing {
    internal partial class PaymentInsuranceForm : ScannerForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// Hidden key column for the payment rows. It is invisible and also removed from the
            /// customization list, so a user cannot bring it back through the grid's column
            /// chooser. Its caption number 82514 is the same one the charge grid's identifier
            /// column uses.
            /// </summary>
            internal void ConfigureIdentifierColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Hidden, but unlike the identifier and sequence columns it leaves out
            /// HideFromCustomization. It therefore stays in the customization list, where the
            /// column chooser can offer it.
            /// </summary>
            internal void ConfigureProviderNameColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(150837)).WithVisible(false);
            }
            /// <summary>
            /// Hidden and removed from customization in the same way as the identifier column, so
            /// the int sequence value is held in the row but never shown.
            /// </summary>
            internal void ConfigureSequenceColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(392964)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Hidden without HideFromCustomization, matching the provider name column rather than
            /// the identifier column.
            /// </summary>
            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(409765)).WithVisible(false);
            }
            /// <summary>
            /// The visible text columns from here to ConfigureDateColumn share one pattern:
            /// FitToBestWidth sizes the column to its content, and WithAllowFocus(false) stops
            /// cells from taking focus, so the user can read the values but not step into them.
            /// </summary>
            internal void ConfigureReadOnlyTextColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151852)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureCodeColumn2(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151808)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// The value type is DateTime?, so rows with no date are valid here. Apart from the
            /// caption, the settings are the same as for the plain text columns.
            /// </summary>
            internal void ConfigureNullableDateColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, global::System.Nullable<global::System.DateTime>> column) {
                column.WithCaption(ResourceStrings.GetString2(106938)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureStatusColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(147337)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureNoteColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(337090)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureReferenceColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(151146)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureDescriptionColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(168884)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureAccountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(407749)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// A non-nullable DateTime column with the same read-only sizing as the text columns.
            /// Any conversion to local time is done separately in FormatLocalDateTime.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, global::System.DateTime> column) {
                column.WithCaption(ResourceStrings.GetString2(169644)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// Returns the value as local-time text, with the layout string taken from
            /// ResourceStrings.
            /// </summary>
            internal string FormatLocalDateTime(global::System.DateTime value) {
                // ToLocalTime leaves a value whose Kind is Local unchanged and treats Unspecified
                // as UTC. A value that is already local but marked Unspecified would therefore be
                // shifted a second time by the machine's offset.
                global::System.DateTime localTime = value.ToLocalTime();
                // The pattern comes from the resource table, so a change to that entry changes the
                // output of every caller.
                return localTime.ToString(ResourceStrings.GetString2(392919));
            }
            /// <summary>
            /// The decimal amount columns share one chain: a caption, a Far-aligned header so it
            /// lines up with right-aligned numbers, no focus, and FormatType.Numeric with format
            /// string 340957. They share that format string, so a single resource edit changes how
            /// all of them display. This column has no tooltip.
            /// </summary>
            internal void ConfigureAmountColumn2(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(169692)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// The same as the amount column, plus a tooltip from its own resource entry. The
            /// balance, paid, adjustment, settled and outstanding columns that follow use the same
            /// shape and differ only in their caption and tooltip numbers.
            /// </summary>
            internal void ConfigureTotalAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(409802)).WithToolTip(ResourceStrings.GetString2(409817)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureBalanceAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(409884)).WithToolTip(ResourceStrings.GetString2(409903)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigurePaidAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(409962)).WithToolTip(ResourceStrings.GetString2(409979)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureAdjustmentAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410020)).WithToolTip(ResourceStrings.GetString2(407845)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// The discount column and the tax column below it use the numeric amount pattern
            /// without a tooltip.
            /// </summary>
            internal void ConfigureDiscountAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(407770)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureSettledAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410037)).WithToolTip(ResourceStrings.GetString2(410054)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureOutstandingAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410089)).WithToolTip(ResourceStrings.GetString2(407820)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureTaxAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(334801)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// The charge grid opens with its own hidden key column, which reuses caption 82514
            /// from the payment grid's identifier column and is also removed from customization.
            /// </summary>
            internal void ConfigureChargeIdentifierColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }
            /// <summary>
            /// Hidden like the payment grid's provider name column, and still listed for
            /// customization.
            /// </summary>
            internal void ConfigureChargeCountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false);
            }
            /// <summary>
            /// The charge grid's text columns use the same read-only, best-fit pattern as the
            /// payment grid.
            /// </summary>
            internal void ConfigureChargeCodeColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(350069)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(105570)).FitToBestWidth().WithAllowFocus(false);
            }
            internal void ConfigureChargeNoteColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(410208)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// An int sequence that is shown in this grid, while the payment grid keeps its
            /// sequence column hidden.
            /// </summary>
            internal void ConfigureChargeSequenceColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, int> column) {
                column.WithCaption(ResourceStrings.GetString2(162451)).FitToBestWidth().WithAllowFocus(false);
            }
            /// <summary>
            /// Shares caption 169692 with ConfigureAmountColumn2, so both grids show the same
            /// header text for their amount column.
            /// </summary>
            internal void ConfigureChargeAmountColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(169692)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// A string column set up with the numeric amount settings, with WithVisible(false)
            /// added so it starts hidden. Unlike the key columns it is not removed from
            /// customization. ConfigureChargeModifierColumn below follows the same chain.
            /// </summary>
            internal void ConfigureChargeProcedureColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(17642)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithVisible(false).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            internal void ConfigureChargeModifierColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, string> column) {
                column.WithCaption(ResourceStrings.GetString2(18130)).WithHeaderAlignment(global::DevExpress.Utils.HorzAlignment.Far).WithVisible(false).WithAllowFocus(false).WithFormat(global::DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
            /// <summary>
            /// The last three charge columns set only a caption, a tooltip and best-fit width. They
            /// do not call WithAllowFocus(false), WithHeaderAlignment or WithFormat, so focus,
            /// header alignment and number formatting stay at whatever the builder uses by default.
            /// </summary>
            internal void ConfigureChargeAllowedColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410225)).WithToolTip(ResourceStrings.GetString2(408627)).FitToBestWidth();
            }
            /// <summary>
            /// Follows the same caption, tooltip and best-fit chain as the allowed column, with its
            /// own resource numbers.
            /// </summary>
            internal void ConfigureChargeCoveredColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410238)).WithToolTip(ResourceStrings.GetString2(410251)).FitToBestWidth();
            }
            /// <summary>
            /// The final column of the charge grid uses the same reduced chain as the two before
            /// it.
            /// </summary>
            internal void ConfigureChargePatientShareColumn(GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments.PaymentInsuranceChargesDTO, decimal> column) {
                column.WithCaption(ResourceStrings.GetString2(410276)).WithToolTip(ResourceStrings.GetString2(410289)).FitToBestWidth();
            }
        }
    }
}
