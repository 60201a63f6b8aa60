/*
 * Sets up the columns and row tests for two linked grids, one of invoices
 * (InvoiceClientPatientDTO) and one of their charges (ChargeClientPatientDTO). Each column method
 * takes a GridColumnBuilder2 and chains caption, visibility, width, sort, focus and number-format
 * settings, with captions read from ResourceStrings by numeric id. The other methods read DTO
 * fields to pick ids, charge lists and status or amount checks. Static Func fields keep delegates
 * bound to the shared Instance so that repeated LINQ calls reuse one delegate rather than creating
 * a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
	internal partial class BillingChargeForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// These fields start null. In this file only ChargeFilterD and ChargeFilterE are
			/// assigned, lazily through `??` in the invoice checks. The first-use assignment has no
			/// lock, so two threads on a first call could each store a delegate, and both wrap the
			/// same method.
			/// </summary>
			public static Func<InvoiceClientPatientDTO, bool> InvoiceFilterD;
			public static Func<InvoiceClientPatientDTO, int> InvoiceIntSelectorC;
			public static Func<ChargeClientPatientDTO, bool> ChargeFilterA;
			public static Func<ChargeClientPatientDTO, bool> ChargeFilterB;
			public static Func<ChargeClientPatientDTO, bool> ChargeFilterC;
			public static Func<InvoiceClientPatientDTO, bool> InvoiceFilterE;
			public static Func<InvoiceClientPatientDTO, bool> InvoiceFilterF;
			public static Func<InvoiceClientPatientDTO, bool> InvoiceFilterG;
			public static Func<InvoiceClientPatientDTO, bool> InvoiceFilterI;
			public static Func<InvoiceClientPatientDTO, IEnumerable<ChargeClientPatientDTO>> InvoiceChargesSelector;
			public static Func<ChargeClientPatientDTO, bool> ChargeFilterD;
			public static Func<ChargeClientPatientDTO, bool> ChargeFilterE;
			/// <summary>
			/// The class has no instance fields, so this one shared object is enough to bind every
			/// cached delegate.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			internal void ConfigureInvoiceIdColumn(GridColumnBuilder2<InvoiceClientPatientDTO, int> column)
			{
				// Hidden and also marked HideFromCustomization, unlike columns such as the next
				// one, which only set WithVisible(false).
				column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureInvoiceHiddenTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151914)).WithVisible(false);
			}

			internal void SortInvoiceTextColumnDescending(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				// The only descending sort among the invoice columns, so it sets the default row
				// order of the invoice grid.
				column.WithCaption(ResourceStrings.GetString2(6981)).WithSortOrder(ColumnSortOrder.Descending);
			}

			internal void CreateInvoiceTextColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(147337));
			}

			internal void SetInvoiceTextCaption(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151852));
			}

			internal void SetInvoiceStatusCaption(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151808));
			}

			internal void ConfigureInvoiceWidthColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				// Width 150 takes effect only when the hidden column is made visible.
				column.WithCaption(ResourceStrings.GetString2(18281)).WithWidth(150).WithVisible(false);
			}

			internal void CreateInvoiceNoteColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(13842));
			}

			internal void ConfigureInvoiceAmountColumn(GridColumnBuilder2<InvoiceClientPatientDTO, decimal> column)
			{
				// Far header alignment lines the caption up with the numbers. Focus is turned off
				// so the cell can't be selected for editing. Format resource 340957 is shared with
				// the two decimal charge columns.
				column.WithCaption(ResourceStrings.GetString2(338830))
					.WithHeaderAlignment(HorzAlignment.Far)
					.WithAllowFocus(false)
					.WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
			}

			internal void ConfigureInvoiceTotalColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(18080)).WithVisible(false);
			}

			internal void ConfigureInvoiceDateColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(109136)).WithVisible(false);
			}

			internal void SortInvoiceColumnsDefault(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				// Sets no caption, only hides the column.
				column.WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureInvoiceCodeColumn(GridColumnBuilder2<InvoiceClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408599)).WithVisible(false);
			}

			internal void ConfigureInvoiceChargesColumn(GridColumnBuilder2<InvoiceClientPatientDTO, IList<ChargeClientPatientDTO>> column)
			{
				// Binds the nested charge list as a column but keeps it hidden and out of
				// customization.
				column.WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureChargeIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
			{
				column.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureChargeIdSortedColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
			{
				// This hidden column still sorts ascending, so charge rows are ordered by a value
				// the user can't see.
				column.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
			}

			internal void ConfigureChargeReadOnlyColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(350069)).WithAllowFocus(false);
			}

			internal void ConfigureChargeDescriptionColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
			{
				// WithFixedWidth together with width 150 keeps the description column at that
				// size.
				column.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150).WithAllowFocus(false);
			}

			internal void ConfigureChargeCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(32972)).WithAllowFocus(false);
			}

			internal void CreateChargeNoteColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408620));
			}

			internal void ConfigureChargePriceColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
			{
				column.WithCaption(ResourceStrings.GetString2(283215)).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
			}

			internal void ConfigureChargeGroupColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> column)
			{
				column.WithCaption(ResourceStrings.GetString2(408687));
			}

			internal void ConfigureChargeAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> column)
			{
				// This is the only shown column set up with a format but no caption.
				column.WithHeaderAlignment(HorzAlignment.Far)
					.WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957))
					.WithAllowFocus(false);
			}

			internal void CreateChargeTextColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> column)
			{
				column.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
			}

			internal void ConfigureChargeTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> column)
			{
				column.WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureChargeNullableColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> column)
			{
				column.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
			}

			internal void ConfigureChargeStatusColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> column)
			{
				column.WithVisible(false).HideFromCustomization();
			}

			internal EnumItem CreateChargesFilterItem(ChargesFilters filter)
			{
				// Builds a list item that pairs the filter's display string with the enum value
				// itself.
				return new EnumItem(EnumHelper.ValueToString<ChargesFilters>(filter, false), filter);
			}

			internal bool IsChargeStatusPending(ChargeClientPatientDTO charge)
			{
				// True only for Pending. Every other status gives false.
				return charge.ChargeStatus == BillingChargeStatus.Pending;
			}
			internal int GetChargeOrderId(ChargeClientPatientDTO charge)
			{
				return charge.OrderId;
			}
			internal int ReadInvoiceLisId(InvoiceClientPatientDTO invoice)
			{
				return invoice.LisId;
			}
			internal int ReadInvoiceKey(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}
			internal int GetPatientId(InvoiceClientPatientDTO invoice)
			{
				return invoice.PatientID;
			}
			/// <summary>
			/// GetInvoiceIdFromDto, GetInvoiceIdForSelection, GetInvoiceIdForLookup,
			/// GetInvoiceIdForExport and ReadInvoiceKey all return Id. LisId and PatientID come
			/// from their own methods.
			/// </summary>
			internal int GetInvoiceIdFromDto(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal int GetInvoiceIdForSelection(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal bool IsBillableInvoice(InvoiceClientPatientDTO invoice)
			{
				// An id of zero or less rules the invoice out whatever its mode. For example, Id 0
				// with mode Sending gives false, while Id 7 with Sending gives true.
				if (invoice.Id > 0)
				{
					return invoice.BillingMode == BillingSystemStatus.Sending;
				}
				return false;
			}

			internal int GetInvoiceIdForLookup(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal bool IsChargeAccepted(ChargeClientPatientDTO charge)
			{
				// Returns true for every charge without reading it, so it works as a pass-all
				// filter.
				return true;
			}

			internal bool IsChargeBillable(ChargeClientPatientDTO charge)
			{
				// IsChargeBillable and IsChargeFree split Added charges by Price. Added at 12.50
				// is billable, Added at 0 is free, and any other status is neither.
				if (charge.ChargeStatus == BillingChargeStatus.Added)
				{
					return charge.Price != decimal.Zero;
				}
				return false;
			}

			internal bool IsChargeFree(ChargeClientPatientDTO charge)
			{
				if (charge.ChargeStatus == BillingChargeStatus.Added)
				{
					return charge.Price == decimal.Zero;
				}
				return false;
			}

			internal bool IsInvoiceAccepted(InvoiceClientPatientDTO invoice)
			{
				// Pass-all counterpart for invoices.
				return true;
			}

			internal bool HasFreeChargeOrNoCharges(InvoiceClientPatientDTO invoice)
			{
				// Charges must not be null here. An empty list gives true. Otherwise the result is
				// true when at least one Added charge has Amount zero. Note that this tests
				// Amount, not Price as IsChargeFree does.
				if (invoice.Charges.Any())
				{
					return invoice.Charges.Any(ChargeFilterD ?? (ChargeFilterD = Instance.IsZeroAmountCharge));
				}
				return true;
			}

			internal bool IsZeroAmountCharge(ChargeClientPatientDTO charge)
			{
				if (charge.ChargeStatus == BillingChargeStatus.Added)
				{
					return charge.Amount == decimal.Zero;
				}
				return false;
			}

			internal bool HasNoFreeCharges(InvoiceClientPatientDTO invoice)
			{
				if (invoice.Charges.Any())
				{
					// This is the exact complement of HasFreeChargeOrNoCharges. An empty list
					// gives false here and true there, and a non-empty list negates the same
					// Added-with-zero-Amount test.
					return !invoice.Charges.Any(ChargeFilterE ?? (ChargeFilterE = Instance.IsUnpaidFreeCharge));
				}
				return false;
			}

			/// <summary>
			/// Same test as IsZeroAmountCharge, but it is cached separately in ChargeFilterE.
			/// </summary>
			internal bool IsUnpaidFreeCharge(ChargeClientPatientDTO charge)
			{
				if (charge.ChargeStatus == BillingChargeStatus.Added)
				{
					return charge.Amount == decimal.Zero;
				}
				return false;
			}

			internal bool IsInvoiceOrderCompleted(InvoiceClientPatientDTO invoice)
			{
				// Formats Completed to a string and compares it with JobStatus, so the match
				// depends on the exact text EnumHelper produces.
				return invoice.JobStatus == EnumHelper.ValueToString<OrderRequisitionStatus>(OrderRequisitionStatus.Completed, true);
			}

			internal bool HasCharges(InvoiceClientPatientDTO invoice)
			{
				// Paired with GetCharges2. Checking for null first lets a caller flatten charges
				// without passing on a null list.
				return invoice.Charges != null;
			}

			internal IEnumerable<ChargeClientPatientDTO> GetCharges2(InvoiceClientPatientDTO invoice)
			{
				return invoice.Charges;
			}

			/// <summary>
			/// Same null check and selector pair as HasCharges and GetCharges2.
			/// </summary>
			internal bool HasChargeList(InvoiceClientPatientDTO invoice)
			{
				return invoice.Charges != null;
			}

			internal IEnumerable<ChargeClientPatientDTO> GetChargeList(InvoiceClientPatientDTO invoice)
			{
				return invoice.Charges;
			}

			internal int GetInvoiceIdForExport(InvoiceClientPatientDTO invoice)
			{
				return invoice.Id;
			}

			internal bool IsNotJobCompleted(InvoiceClientPatientDTO invoice)
			{
				// Parses JobStatus into the enum instead of formatting Completed as
				// IsInvoiceOrderCompleted does.
				return EnumHelper.StringToValue<OrderRequisitionStatus>(invoice.JobStatus) != OrderRequisitionStatus.Completed;
			}
		}
	}
}
