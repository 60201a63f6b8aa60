/*
 * Configures the columns of two grids, one over InvoiceClientPatientDTO rows and one over
 * ChargeClientPatientDTO rows, and supplies small selectors and predicates over the same rows.
 * Each column method receives a GridColumnBuilder2 typed to one property and chains calls on it.
 * These calls set a caption looked up by numeric key through ResourceStrings.GetString2,
 * visibility, sort order, width, header alignment or a numeric format. None of the methods shown
 * read or write fields, so each result depends only on its argument. Warning 1591, about missing
 * XML documentation, is off here and restored after the namespace.
 */
#pragma warning disable 1591

namespace App.Billing {
    internal partial class InvoiceBatchForm {

        private sealed partial class DelegateCache {

            #region Grid1Invoice

            /// <summary>
            /// Hidden int column that also calls HideFromCustomization. Its caption key 82514 is
            /// the same one ConfigureChargeIntColumn gives the charge grid's int column.
            /// </summary>
            internal void HideInvoiceIntColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> builder) {
                builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Same chain as HideInvoiceIntColumn, with caption key 408553 in place of 82514.
            /// </summary>
            internal void ConfigureInvoiceIntColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, int> column = builder.WithCaption(ResourceStrings.GetString2(408553)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Hidden like the int columns above, but this string column does not call
            /// HideFromCustomization.
            /// </summary>
            internal void ConfigureInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
            }

            /// <summary>
            /// Only invoice column in this file given a sort order. DevExpress
            /// ColumnSortOrder.Descending orders rows from highest to lowest value, so strings run
            /// in reverse order: "C" before "B" before "A".
            /// </summary>
            internal void SortInvoiceStringColumnDescending(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(DevExpress.Data.ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Visible column whose only setting is its caption. Width, sorting and focus are left
            /// to the builder.
            /// </summary>
            internal void GetInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(147337));
            }

            /// <summary>
            /// Captioned but hidden, with no HideFromCustomization call.
            /// </summary>
            internal void ConfigureInvoiceStringColumnHidden(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false);
            }

            /// <summary>
            /// Caption only, the same shape as GetInvoiceStringColumn.
            /// </summary>
            internal void LocateInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            /// <summary>
            /// Caption only, under key 151808.
            /// </summary>
            internal void LocateInvoiceNameColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Visible column of width 150. ConfigureChargeStringColumnSorted also sets width 150
            /// but calls WithFixedWidth first, and this one does not.
            /// </summary>
            internal void ConfigureInvoiceStringColumnWidth(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150);
            }

            /// <summary>
            /// Only decimal column on the invoice grid. HorzAlignment.Far puts the header at the
            /// trailing edge, which is right in left-to-right layouts. WithAllowFocus(false) is set
            /// here and on no charge column. The numeric format string comes from key 340957, the
            /// same key every decimal column in the charge grid uses.
            /// </summary>
            internal void ConfigureInvoiceDecimalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, decimal> column = builder.WithCaption(ResourceStrings.GetString2(338830)).WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Hidden with a caption, and HideFromCustomization is not called.
            /// </summary>
            internal void HideInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
            }

            /// <summary>
            /// Caption key 109136 and hidden; no editing setting is applied.
            /// </summary>
            internal void ConfigureInvoiceStringColumnNoEdit(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
            }

            /// <summary>
            /// No caption is set: the column is hidden and HideFromCustomization is called.
            /// </summary>
            internal void FinishInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Caption only, under key 13842.
            /// </summary>
            internal void AddInvoiceStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Caption only, under key 408599.
            /// </summary>
            internal void LocateInvoiceNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(408599));
            }

            /// <summary>
            /// The whole body is WithVisible(false): no caption, read-only or editing setting is
            /// applied.
            /// </summary>
            internal void SetInvoiceStringColumnReadOnly(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false);
            }

            /// <summary>
            /// Single WithVisible(false) call, identical to SetInvoiceStringColumnReadOnly.
            /// </summary>
            internal void DisableInvoiceStringColumnEditing(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false);
            }

            /// <summary>
            /// Again only WithVisible(false); nothing here touches filtering.
            /// </summary>
            internal void ToggleInvoiceStringColumnFilter(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false);
            }

            /// <summary>
            /// Same lone WithVisible(false) call as the three methods before it.
            /// </summary>
            internal void ClearInvoiceStringColumnFilter(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false);
            }

            /// <summary>
            /// Hidden BillingSystemStatus column. Unlike ConfigureInvoiceChargesColumn, it does not
            /// call HideFromCustomization.
            /// </summary>
            internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus> column = builder.WithVisible(false);
            }

            /// <summary>
            /// The invoice's IList of ChargeClientPatientDTO is hidden and passed to
            /// HideFromCustomization. ChargeClientPatientDTO is the row type the charge-grid
            /// methods below configure.
            /// </summary>
            internal void ConfigureInvoiceChargesColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> builder) {
                builder.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Hides the column and calls HideFromCustomization; no sort order is set, despite the
            /// method name.
            /// </summary>
            internal void InvoiceStringColumnSortAscending(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO, string> column = builder.WithVisible(false).HideFromCustomization();
            }

            #endregion

            #region Grid2Charge

            /// <summary>
            /// Charge-grid twin of HideInvoiceIntColumn: same caption key 82514, hidden, and
            /// HideFromCustomization called.
            /// </summary>
            internal void ConfigureChargeIntColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column = builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Sort order is applied even though the column is hidden. Ascending ints run from
            /// lowest to highest, so values 3, 1, 2 order as 1, 2, 3.
            /// </summary>
            internal void ConfigureChargeIntColumnSorted(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> builder) {
                builder.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(DevExpress.Data.ColumnSortOrder.Ascending);
            }

            /// <summary>
            /// Caption only, under key 350069.
            /// </summary>
            internal void LocateChargeStringColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(350069));
            }

            /// <summary>
            /// Calls WithFixedWidth before WithWidth(150); no sort order is set, despite the method
            /// name.
            /// </summary>
            internal void ConfigureChargeStringColumnSorted(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            /// <summary>
            /// Caption only, under key 32972.
            /// </summary>
            internal void LocateChargeCodeColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(32972));
            }

            /// <summary>
            /// Caption only, under key 344888.
            /// </summary>
            internal void LocateChargeDescriptionColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(344888));
            }

            /// <summary>
            /// Caption only, under key 408620.
            /// </summary>
            internal void LocateChargeNoteColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(408620));
            }

            /// <summary>
            /// Far header alignment plus the shared numeric format key 340957. Unlike the invoice
            /// decimal column, WithAllowFocus is not called.
            /// </summary>
            internal void ConfigureChargeDecimalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column = builder.WithCaption(ResourceStrings.GetString2(408627)).WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Same chain as ConfigureChargeDecimalColumn, with caption key 408648.
            /// </summary>
            internal void ConfigureChargeTotalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> builder) {
                builder.WithCaption(ResourceStrings.GetString2(408648)).WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Same chain again, with caption key 408659.
            /// </summary>
            internal void ConfigureChargeAmountColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> builder) {
                builder.WithCaption(ResourceStrings.GetString2(408659)).WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// No caption is set, only Far alignment and the shared numeric format.
            /// </summary>
            internal void FormatChargeDecimalColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> builder) {
                builder.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Caption only, on an int column.
            /// </summary>
            internal void LocateChargeIntColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, int> column = builder.WithCaption(ResourceStrings.GetString2(408687));
            }

            /// <summary>
            /// Same alignment and format chain as FormatChargeDecimalColumn, with no caption.
            /// </summary>
            internal void FormatChargeTaxColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, decimal> column = builder.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            /// <summary>
            /// Captioned and hidden, with no HideFromCustomization call.
            /// </summary>
            internal void ConfigureChargeStringColumnHidden(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, string> column = builder.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            /// <summary>
            /// Hidden BillingCharge column, also passed to HideFromCustomization.
            /// </summary>
            internal void ConfigureChargeBillingColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> builder) {
                GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingCharge> column = builder.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Hidden BillingChargeStatus column, also passed to HideFromCustomization.
            /// </summary>
            internal void ConfigureChargeStatusColumn(GridColumnBuilder2<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO, MIVITIX.Core.Shared.Enums.MasterFiles.BillingChargeStatus> builder) {
                builder.WithVisible(false).HideFromCustomization();
            }

            #endregion

            /// <summary>
            /// Gives EnumItem two arguments: the text EnumHelper.ValueToString produces for the
            /// filter with false as its flag, and the filter value itself. IsInvoiceNotCancelled
            /// calls the same helper with true.
            /// </summary>
            internal EnumItem CreateChargesFilterOption(LIS.Express.Forms.Billing.Enums.ChargesFilters filter) {
                return new EnumItem(MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(filter, false), filter);
            }

            /// <summary>
            /// Compares JobStatus with the text ValueToString gives for
            /// OrderRequisitionStatus.Cancelled using the flag true. Any other JobStatus, null or
            /// empty included, yields true. A null invoice throws NullReferenceException when
            /// JobStatus is read.
            /// </summary>
            internal bool IsInvoiceNotCancelled(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.JobStatus != MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(MIVITIX.Core.Shared.Enums.OrderRequisitionStatus.Cancelled, true);
            }

            /// <summary>
            /// Returns the invoice's Id unchanged; a null invoice throws NullReferenceException.
            /// </summary>
            internal int GetInvoiceLisId(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return invoice.Id;
            }

            /// <summary>
            /// Never reads its argument, so it returns true for every charge, null included.
            /// </summary>
            internal bool AlwaysIncludeCharge(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return true;
            }

            /// <summary>
            /// Exact complement of IsChargeFree. Price 0.01m or -5m passes here, while 0.00m fails,
            /// because decimal equality ignores trailing zeros and so 0 equals 0.00. A null charge
            /// throws NullReferenceException.
            /// </summary>
            internal bool HasChargePrice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.Price != decimal.Zero;
            }

            /// <summary>
            /// True only when Price equals zero: 0m and 0.00m both pass, 0.01m does not. A null
            /// charge throws NullReferenceException.
            /// </summary>
            internal bool IsChargeFree(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO charge) {
                return charge.Price == decimal.Zero;
            }

            /// <summary>
            /// Never reads its argument, so it returns true for every invoice, null included.
            /// </summary>
            internal bool AlwaysIncludeInvoice(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO invoice) {
                return true;
            }
        }
    }
}

#pragma warning restore 1591
