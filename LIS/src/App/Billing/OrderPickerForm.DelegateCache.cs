/*
 * Defines the column setups, value getters and status tests for a grid of OrderPickerDTO rows,
 * plus the sort and column layout for a list of tags. Each Configure method takes a fluent column
 * builder and chains a caption from ResourceStrings with width, auto-size and visibility settings.
 * Each Get method returns one DTO property for the matching column. The static delegate fields are
 * filled on first use, so ConfigureTagSorting and BuildTagCodeFilter hand the same stored
 * delegates to the query and configurator on later calls.
 */
namespace App.Billing
{
    using System;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Mask;
    using MIVITIX.Core.DataTransferObjects;
    using MIVITIX.Core.DataTransferObjects.OrderEntry;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
    using MIVITIX.Core.Shared.Enums;

    internal partial class OrderPickerForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            public static Func<OrderPickerDTO, string> GetPickerString10;
            /// <summary>
            /// These static fields start null and are shared by all instances; the tag methods
            /// below assign each one from Instance on first call and reuse the stored delegate
            /// afterwards instead of creating a new one every time.
            /// </summary>
            public static Action<GridColumnConfigurator<TagDTO>> ApplyTagBuilder1;
            public static Action<GridColumnConfigurator<MIVITIX.Core.DataTransferObjects.OrderEntry.TagDTO>> ApplyTagBuilder2;
            public static Action<GridColumnBuilder2<TagDTO, string>> SetTagString1;
            /// <summary>
            /// Hidden column used only for ordering: it is sorted descending, so rows with values
            /// 3, 7, 5 appear as 7, 5, 3, and it is removed from customization so users cannot show
            /// it.
            /// </summary>
            internal void ConfigureSortedOrderColumn(GridColumnBuilder2<OrderPickerDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(343386)).WithVisible(false).HideFromCustomization().WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Hidden and removed from customization like the sorted order column, but it sets no
            /// sort order of its own.
            /// </summary>
            internal void ConfigureOrderColumn(GridColumnBuilder2<OrderPickerDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(335875)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                // NotSet turns off auto-sizing for this column, so the explicit width of 100 set
                // here is used; the patient name and unit columns follow the same pattern.
                column.WithCaption(ResourceStrings.GetString2(150837)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string GetCode(OrderPickerDTO order)
            {
                return order.Code;
            }

            internal void ConfigurePatientLastNameColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string GetPatientLastName(OrderPickerDTO order)
            {
                return order.PatientLastName;
            }

            internal void ConfigurePatientFirstNameColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string GetPatientFirstName(OrderPickerDTO order)
            {
                return order.PatientFirstName;
            }

            internal void ConfigureDateColumn(GridColumnBuilder2<OrderPickerDTO, DateTime?> column)
            {
                // The date display format string also comes from ResourceStrings, so the shown
                // date layout is changed there rather than in this method.
                column.WithCaption(ResourceStrings.GetString2(306786)).WithDisplayFormat(ResourceStrings.GetString2(13978)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            /// <summary>
            /// Hidden and not customizable, with no sort order, unlike ConfigureSortedOrderColumn.
            /// </summary>
            internal void ConfigureSortedCountColumn(GridColumnBuilder2<OrderPickerDTO, int> column)
            {
                column.WithCaption(ResourceStrings.GetString2(347430)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureClientNameColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                // DisplayedCells sizes the column to the content of the rows currently on screen,
                // so its width can change while scrolling; the tests and tag columns use the same
                // mode.
                column.WithCaption(ResourceStrings.GetString2(147337)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string GetClientName(OrderPickerDTO order)
            {
                return order.ClientName;
            }

            internal void ConfigureUnitColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(107156)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(100);
            }

            internal string GetUnit(OrderPickerDTO order)
            {
                return order.Unit;
            }

            internal void ConfigureRoomColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                // Room, status and billing status columns get a narrower fixed width of 70 instead
                // of 100.
                column.WithCaption(ResourceStrings.GetString2(400838)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70);
            }

            internal string GetRoom(OrderPickerDTO order)
            {
                return order.Room;
            }

            internal void ConfigureTestsColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18281)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string GetTestsDisplay(OrderPickerDTO order)
            {
                return order.TestsDisplay;
            }

            internal void ConfigureTagColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17576)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            internal string GetTagDisplay(OrderPickerDTO order)
            {
                return order.TagDisplay;
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<OrderPickerDTO, OrderStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(170116)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70);
            }

            internal void ConfigureBillingStatusColumn(GridColumnBuilder2<OrderPickerDTO, BillingStatus> column)
            {
                column.WithCaption(ResourceStrings.GetString2(171959)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet).WithWidth(70);
            }

            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<OrderPickerDTO, BillingType> column)
            {
                // Starts hidden but, unlike the order and count columns, is not removed from
                // customization, so a user can still choose to show it; the collected-by column is
                // set up the same way.
                column.WithCaption(ResourceStrings.GetString2(151131)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            internal void ConfigureCollectedByColumn(GridColumnBuilder2<OrderPickerDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(175095)).WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells).WithVisible(false);
            }

            internal string GetCollectedByFullName(OrderPickerDTO order)
            {
                return order.CollectedByFullName;
            }

            internal int GetId(OrderPickerDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns the same Code value as GetCode.
            /// </summary>
            internal string GetPickerCode(OrderPickerDTO order)
            {
                return order.Code;
            }

            internal bool IsBillingSettled(OrderPickerDTO order)
            {
                // Only Billed, Paid and WrittenOff count as settled; for example Paid gives true,
                // while any other billing status gives false.
                return order.BillingStatus == BillingStatus.Billed
                    || order.BillingStatus == BillingStatus.Paid
                    || order.BillingStatus == BillingStatus.WrittenOff;
            }

            internal bool IsAwaitingCollection(OrderPickerDTO order)
            {
                // True only for Pending or Picked; every other order status, including Cancelled,
                // gives false.
                return order.Status == OrderStatus.Pending || order.Status == OrderStatus.Picked;
            }

            internal bool IsNotCancelledOrReturned(OrderPickerDTO order)
            {
                // True for every status except Cancelled and Returned, so a Pending or Picked
                // order passes this test as well.
                return order.Status != OrderStatus.Cancelled && order.Status != OrderStatus.Returned;
            }

            /// <summary>
            /// Returns PatientId, the same value as GetPatientId.
            /// </summary>
            internal int GetPatientNumber(OrderPickerDTO order)
            {
                return order.PatientId;
            }

            internal int GetPatientId(OrderPickerDTO order)
            {
                return order.PatientId;
            }

            /// <summary>
            /// GetId, GetLisId and GetLisRecordId all return the same Id property.
            /// </summary>
            internal int GetLisId(OrderPickerDTO order)
            {
                return order.Id;
            }

            internal int GetLisRecordId(OrderPickerDTO order)
            {
                return order.Id;
            }

            internal void ConfigureTagSorting(IDtoQuery2<TagDTO> query)
            {
                // Each ?? assigns the cached field only while it is null and yields the stored
                // delegate, so the first call builds both delegates and later calls reuse them;
                // both the primary sort and the tie-breaking sort run descending.
                query.SortBy(ApplyTagBuilder1 ?? (ApplyTagBuilder1 = Instance.BuildTagCodeFilter), ColumnSortOrder.Descending)
                    .ThenSortBy(ApplyTagBuilder2 ?? (ApplyTagBuilder2 = Instance.BuildTagSortExpressions), ColumnSortOrder.Descending);
            }

            internal void BuildTagCodeFilter(GridColumnConfigurator<TagDTO> configurator)
            {
                // Adds three columns in order: Code, Name and ActiveDisplay; only the third passes
                // a column setup callback, which gives it a caption, and it reuses the cached
                // SetTagString1 delegate.
                configurator
                    .AddEditableColumn<string>(tag => tag.Code, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(tag => tag.Name, null, null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false)
                    .AddEditableColumn<string>(tag => tag.ActiveDisplay, SetTagString1 ?? (SetTagString1 = Instance.ApplyTagDisplay), null, null, null, null, false, Priority2.None, null, default(FormatType?), default(MaskType?), null, false);
            }

            internal void ApplyTagDisplay(GridColumnBuilder2<TagDTO, string> column)
            {
                // Sets only the caption of the ActiveDisplay tag column, leaving width and
                // visibility unchanged.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
