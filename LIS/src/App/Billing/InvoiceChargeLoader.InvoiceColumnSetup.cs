/*
 * Supplies the per-column setup callbacks and row filters for the invoice and charge grids on the
 * charge-loading form. Each Configure method receives a fluent GridColumnBuilder2 for one typed
 * column of InvoiceClientPatientDTO and chains caption, visibility, sort, width, alignment or
 * format settings onto it. The predicates decide which ChargeClientPatientDTO and
 * InvoiceClientPatientDTO rows pass a filter. Two static Action fields hold builder callbacks for
 * the charge and invoice lists, and one shared instance carries all the instance methods.
 */
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
	internal partial class InvoiceChargeLoader : ScannerForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Static callback slots for configuring the charge and invoice list builders; they
			/// stay null until something assigns them.
			/// </summary>
			internal static global::System.Action<global::App.Billing.GridColumnBuilder5<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeClientPatientDTO>> ChargeListAction;
			internal static global::System.Action<global::App.Billing.GridColumnBuilder5<global::MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> InvoiceListAction;
			/// <summary>
			/// One shared object from which every instance method below can be taken as a delegate.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			/// <summary>
			/// Besides being hidden, this column is marked HideFromCustomization, unlike columns
			/// that only call WithVisible(false).
			/// </summary>
			internal void ConfigureIdColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
			{
				column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureNameColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
			}

			/// <summary>
			/// Besides setting the caption, this column gives the grid a descending sort.
			/// </summary>
			internal void SortByNameDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
			}

			internal void ConfigureCodeColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(147337));
			}

			internal void HideCaptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(6612)).WithVisible(false);
			}

			internal void ConfigureStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408572)).WithVisible(false);
			}

			internal void ConfigureDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151852));
			}

			internal void ConfigureGroupColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151808));
			}

			internal void ConfigureTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			internal void ConfigureNoteColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				// The 150 width is set even though the column starts hidden, so it only takes
				// effect once the column is shown.
				column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
			}

			internal void ConfigureAmountColumn2(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
			{
				// Far alignment puts the header at the trailing edge, matching right-aligned
				// numbers. The column cannot take focus, and its numeric format string comes from
				// the resource table.
				column.WithCaption(ResourceStrings.GetString2(411251)).WithHeaderAlignment(HorzAlignment.Far).WithAllowFocus(false).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
			}

			internal void ConfigurePatientColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
			}

			internal void ConfigureProviderColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
			}

			/// <summary>
			/// Sets no caption, only hides the column and keeps it out of customization.
			/// </summary>
			internal void ApplyDefaults(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureDescriptionColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
			}

			/// <summary>
			/// The enum status column is hidden with no caption set.
			/// </summary>
			internal void ConfigureBillingStatusColumn(GridColumnBuilder2<InvoiceClientPatientDTO, MIVITIX.Core.Shared.Enums.BillingSystemStatus> column)
			{
				column.WithVisible(false);
			}

			internal void ConfigureChargesColumn(GridColumnBuilder2<InvoiceClientPatientDTO, System.Collections.Generic.IList<ChargeClientPatientDTO>> column)
			{
				column.WithVisible(false).HideFromCustomization();
			}

			// Charge and invoice filters chosen by OnChargesFilterChanged and OnMissingTypeChanged.
			internal bool AcceptAllCharges(ChargeClientPatientDTO charge) => true;

			/// <summary>
			/// Any nonzero price passes, including negative ones. An active charge priced -5
			/// matches, while an inactive charge priced 10 does not.
			/// </summary>
			internal bool HasPricedActiveCharge(ChargeClientPatientDTO charge) => charge.IsActive && charge.Price != 0;

			/// <summary>
			/// Among active charges this is the exact complement of HasPricedActiveCharge. An
			/// inactive charge matches neither filter.
			/// </summary>
			internal bool IsActiveZeroPriceCharge(ChargeClientPatientDTO charge) => charge.IsActive && charge.Price == 0;

			internal bool AcceptAllInvoices(InvoiceClientPatientDTO invoice) => true;

			/// <summary>
			/// A null Charges list and an empty list both give false, since Any finds no element.
			/// </summary>
			internal bool HasZeroAmountCharges(InvoiceClientPatientDTO invoice) => invoice.Charges != null && global::System.Linq.Enumerable.Any(invoice.Charges, c => c.Amount == 0);

			/// <summary>
			/// Because of the null case above, an invoice with no Charges list passes this filter.
			/// </summary>
			internal bool HasNoZeroAmountCharges(InvoiceClientPatientDTO invoice) => !HasZeroAmountCharges(invoice);
		}
	}
}
