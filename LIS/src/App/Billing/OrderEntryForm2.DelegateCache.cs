/*
 * Keeps lazily created delegates and small member-access helpers for the order entry form, so each
 * method group becomes a delegate once and is then reused. ApplyInstrumentSort and
 * ApplyTestSortOrders each pass two column-configuring methods to a query as a descending primary
 * and secondary sort. Those methods add code, name and a display column, and give the display
 * column a caption callback taken from the same cache. The static fields are filled on first use
 * from methods on Instance.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class OrderEntryForm2 : GridForm {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each static field stays null until the first sort or column call needs it, then
            /// holds that delegate for every later call. InstrumentClearer1 and InstrumentClearer2
            /// hold the instrument code and name sort-key builders; TestClearer1 and TestClearer2
            /// hold the ones for tests.
            /// </summary>
            public static global::System.Action<GridColumnConfigurator<InstrumentDTO>> InstrumentClearer1;
            public static global::System.Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentCodeSortCallback;
            public static global::System.Action<GridColumnBuilder2<InstrumentDTO, string>> InstrumentNameSortCallback;
            public static global::System.Action<GridColumnConfigurator<TestSummary>> TestClearer2;
            public static global::System.Action<GridColumnConfigurator<InstrumentDTO>> InstrumentClearer2;
            public static global::System.Action<GridColumnConfigurator<TestSummary>> TestClearer1;
            public static global::System.Action<GridColumnBuilder2<TestSummary, string>> TestStatusSortCallback;
            public static global::System.Action<GridColumnBuilder2<TestSummary, string>> TestNameSortCallback;
            /// <summary>
            /// Returns the order's Id; the other Id getters below give the same result for the same
            /// order.
            /// </summary>
            internal int GetOrderIdForSort(OrderViewDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdForGroup(OrderViewDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// True for every status except Cancelled, so a filter built on this keeps orders in
            /// any other state.
            /// </summary>
            internal bool IsNotCancelled(OrderViewDTO order)
            {
                return order.Status != OrderStatus.Cancelled;
            }

            internal int GetOrderIdForFilter(OrderViewDTO order)
            {
                return order.Id;
            }

            internal void ApplyInstrumentSort(IDtoQuery2<InstrumentDTO> query)
            {
                // Primary key is the column set from AddInstrumentCodeSortKey, descending; the
                // delegate is created and stored on the first call.
                IDtoQuery2<InstrumentDTO> sorted = query.SortBy(InstrumentClearer1 ?? (InstrumentClearer1 = Instance.AddInstrumentCodeSortKey), ColumnSortOrder.Descending);

                if (InstrumentClearer2 == null)
                {
                    InstrumentClearer2 = Instance.AddInstrumentNameSortKey;
                }
                // Adds the name-builder delegate as a descending secondary key on the sorted
                // query; the value ThenSortBy returns is discarded.
                sorted.ThenSortBy(InstrumentClearer2, ColumnSortOrder.Descending);
            }

            internal void AddInstrumentCodeSortKey(GridColumnConfigurator<InstrumentDTO> columns)
            {
                // Adds three columns in order: Code, Name, then ActiveDisplay. Only the third gets
                // a configuration callback, which sets its caption; all other optional arguments
                // are null or false, with Priority2.None.
                columns
                    .AddEditableColumn<string>(instrument => instrument.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.ActiveDisplay,
                        InstrumentCodeSortCallback ?? (InstrumentCodeSortCallback = Instance.ApplyInstrumentCodeOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyInstrumentCodeOrder(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                // The caption comes from resource entry 13842; ApplyInstrumentNameOrder uses the
                // same entry, so both builders label the display column alike.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as AddInstrumentCodeSortKey and differs only in
            /// caching its caption callback in InstrumentNameSortCallback.
            /// </summary>
            internal void AddInstrumentNameSortKey(GridColumnConfigurator<InstrumentDTO> columns)
            {
                columns
                    .AddEditableColumn<string>(instrument => instrument.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(instrument => instrument.ActiveDisplay,
                        InstrumentNameSortCallback ?? (InstrumentNameSortCallback = Instance.ApplyInstrumentNameOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyInstrumentNameOrder(GridColumnBuilder2<InstrumentDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal int GetInstrumentId(InstrumentDTO instrument)
            {
                return instrument.Id;
            }

            internal int GetOrderIdForSelection(OrderViewDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdForGrouping(OrderViewDTO order)
            {
                return order.Id;
            }

            internal int GetOrderIdForDisplay(OrderViewDTO order)
            {
                return order.Id;
            }

            /// <summary>
            /// Returns the order's Code instead of its Id, the only order getter here that yields a
            /// string.
            /// </summary>
            internal string GetOrderCode(OrderViewDTO order)
            {
                return order.Code;
            }

            internal int GetOrderIdForSummary(OrderViewDTO order)
            {
                return order.Id;
            }

            internal void ApplyTestSortOrders(IDtoQuery<TestWithoutRelationsDTO, TestSummary> query)
            {
                if (TestClearer1 == null)
                {
                    TestClearer1 = Instance.AddTestCodeSortKey;
                }
                // Tests sort by the code-builder columns descending, then by the name-builder
                // columns descending; unlike ApplyInstrumentSort, ThenOrderBy is chained on the
                // OrderBy result.
                query.OrderBy(TestClearer1, ColumnSortOrder.Descending)
                    .ThenOrderBy(TestClearer2 ?? (TestClearer2 = Instance.AddTestNameSortKey), ColumnSortOrder.Descending);
            }

            internal void AddTestCodeSortKey(GridColumnConfigurator<TestSummary> columns)
            {
                // Same layout as the instrument builders, with StatusFormatted third and carrying
                // the caption callback.
                columns
                    .AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(test => test.StatusFormatted,
                        TestStatusSortCallback ?? (TestStatusSortCallback = Instance.ApplyTestStatusFormatting),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyTestStatusFormatting(GridColumnBuilder2<TestSummary, string> column)
            {
                // Besides the shared caption, the status column is sized to its content with
                // FitToBestWidth, which the instrument display column does not get.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Same columns as AddTestCodeSortKey; its caption callback is cached in
            /// TestNameSortCallback.
            /// </summary>
            internal void AddTestNameSortKey(GridColumnConfigurator<TestSummary> columns)
            {
                columns
                    .AddEditableColumn<string>(test => test.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(test => test.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(test => test.StatusFormatted,
                        TestNameSortCallback ?? (TestNameSortCallback = Instance.ApplyTestNameOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyTestNameOrder(GridColumnBuilder2<TestSummary, string> column)
            {
                // Sets the same caption and width fitting as ApplyTestStatusFormatting.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
