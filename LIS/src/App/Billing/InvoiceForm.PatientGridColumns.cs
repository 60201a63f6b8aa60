/*
 * Builds the column layout for the grid of invoice patient rows, each row an
 * InvoiceClientPatientDTO. ConfigureColumns chains AddTextColumn calls on the builder it is given,
 * one per DTO property, and adds a summed footer for SubTotal. Most columns also get a per-column
 * setter delegate. Each delegate is created from a method on the shared Instance the first time it
 * is needed and is then kept in a static field. Every later call to ConfigureColumns reuses these
 * cached delegates instead of allocating new ones.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
	internal partial class InvoiceForm : ScannerForm
	{
		private sealed partial class DelegateCache
		{
			/// <summary>
			/// Each cached setter's second type argument must match the type of the property it is
			/// paired with. Here that is decimal for SubTotal. Changing a DTO property's type
			/// therefore means changing the type of its field too.
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, decimal>> InvoiceAmountSetter;
			/// <summary>
			/// Paired with BillingMode, while the BillingStatus column uses the string-typed
			/// InvoiceTextSetterEleven.
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, global::MIVITIX.Core.Shared.Enums.BillingSystemStatus>> InvoiceBillingStatusSetter;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, global::System.Collections.Generic.IList<ChargeClientPatientDTO>>> InvoiceChargesSetter;
			/// <summary>
			/// The two nullable DateTime setters serve PatientDoB (One) and OrderCollectionDate
			/// (Two).
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, global::System.DateTime?>> InvoiceDateSetterOne;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, global::System.DateTime?>> InvoiceDateSetterTwo;
			/// <summary>
			/// The two int setters serve Id (One) and InvoiceId (Two).
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, int>> InvoiceIntSetterOne;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, int>> InvoiceIntSetterTwo;
			/// <summary>
			/// Paired with the OrderJobStatus column.
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, global::MIVITIX.Core.Shared.Enums.OrderRequisitionStatus>> InvoiceOrderStatusSetter;
			/// <summary>
			/// The numbered text setters are assigned to string columns in their own order, not by
			/// the number in their names. Eight serves Tests and Eleven serves BillingStatus.
			/// </summary>
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterEight;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterEleven;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterFive;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterFour;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterNine;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterOne;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterSeven;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterSix;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterTen;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterThree;
			public static global::System.Action<GridColumnBuilder2<InvoiceClientPatientDTO, string>> InvoiceTextSetterTwo;
			/// <summary>
			/// This single shared object is the target of every cached delegate, so all setters run
			/// against the same DelegateCache instance.
			/// </summary>
			public static readonly DelegateCache Instance = new DelegateCache();

			/// <summary>
			/// Expects a builder for InvoiceClientPatientDTO rows and adds columns to it in the
			/// order of the chain. On the first call each `??` finds a null field and stores a new
			/// delegate bound to Instance. On later calls the stored delegate is passed as is. The
			/// fields are assigned without locking, so two first calls at once may each build a
			/// delegate. The last write wins, and both delegates bind the same method on the same
			/// Instance.
			/// </summary>
			internal void ConfigureColumns(GridColumnBuilder5<InvoiceClientPatientDTO> columns)
			{
				// Every call passes the same trailing arguments (four nulls, false,
				// Priority2.None, null, false), so columns differ only in their selector and
				// setter. Address, City, State and ZipCode pass null instead of a setter. The
				// summary sums SubTotal with SummaryItemType.Sum and takes its caption from
				// resource 408500. It sits right after the SubTotal column it names with the same
				// selector.
				columns.AddTextColumn(x => x.Id, InvoiceIntSetterOne ?? (InvoiceIntSetterOne = Instance.BuildInvoicePatientIdColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.InvoiceId, InvoiceIntSetterTwo ?? (InvoiceIntSetterTwo = Instance.BuildInvoiceNumberColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientCode, InvoiceTextSetterOne ?? (InvoiceTextSetterOne = Instance.BuildInvoiceNameColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Code, InvoiceTextSetterTwo ?? (InvoiceTextSetterTwo = Instance.SortInvoiceTextColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientClient, InvoiceTextSetterThree ?? (InvoiceTextSetterThree = Instance.ClearInvoiceFilterText), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.ClientCode, InvoiceTextSetterFour ?? (InvoiceTextSetterFour = Instance.BuildInvoiceCodeColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientPhone, InvoiceTextSetterFive ?? (InvoiceTextSetterFive = Instance.BuildInvoiceReferenceColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientLastName, InvoiceTextSetterSix ?? (InvoiceTextSetterSix = Instance.BuildInvoiceTitleColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientFirstName, InvoiceTextSetterSeven ?? (InvoiceTextSetterSeven = Instance.BuildInvoiceNoteColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.PatientDoB, InvoiceDateSetterOne ?? (InvoiceDateSetterOne = Instance.BuildInvoiceDateColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Address, null, null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.City, null, null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.State, null, null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.ZipCode, null, null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Tests, InvoiceTextSetterEight ?? (InvoiceTextSetterEight = Instance.BuildInvoiceCommentColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.OrderStatus, InvoiceTextSetterNine ?? (InvoiceTextSetterNine = Instance.BuildInvoiceLabelColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.SubTotal, InvoiceAmountSetter ?? (InvoiceAmountSetter = Instance.BuildInvoiceTotalColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddColumnSummary(x => x.SubTotal, SummaryItemType.Sum, ResourceStrings.GetString2(408500), null)
					.AddTextColumn(x => x.Physicians, InvoiceTextSetterTen ?? (InvoiceTextSetterTen = Instance.BuildInvoiceCurrencyColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.OrderCollectionDate, InvoiceDateSetterTwo ?? (InvoiceDateSetterTwo = Instance.BuildInvoiceDueDateColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.BillingStatus, InvoiceTextSetterEleven ?? (InvoiceTextSetterEleven = Instance.GetInvoiceText), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.OrderJobStatus, InvoiceOrderStatusSetter ?? (InvoiceOrderStatusSetter = Instance.BuildInvoiceOrderStatusColumn), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.BillingMode, InvoiceBillingStatusSetter ?? (InvoiceBillingStatusSetter = Instance.LoadInvoiceBillingStatus), null, null, null, null, false, Priority2.None, null, false)
					.AddTextColumn(x => x.Charges, InvoiceChargesSetter ?? (InvoiceChargesSetter = Instance.GetInvoiceCharges), null, null, null, null, false, Priority2.None, null, false);
			}
		}
	}
}
