/*
 * Builds grid column layouts and sort orders for payer, ClientSummary and patient lists within
 * PriceRuleEditor. Column and sort callbacks are methods on a shared Instance. They are wrapped in
 * delegates that are stored in static fields the first time they are needed and reused afterwards.
 * The sort setup methods pass these cached configurators to the query's SortBy/ThenSortBy or
 * OrderBy/ThenOrderBy, so the column callbacks run inside the query's sort configuration. The
 * editable-column methods chain Code, Name and, in some, an ActiveDisplay column whose caption
 * comes from a resource string.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class PriceRuleEditor : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each of these fields starts null and is assigned on first use by a ?? assignment in
            /// a method below, so later calls reuse the same delegate instead of allocating a new
            /// one. The fields are not synchronized, so concurrent first use may build two
            /// equivalent delegates, and the last write wins.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<PayerDTO, string>> PayerCaptionSetter;
            public static global::System.Action<GridColumnConfigurator<ClientSummary>> ItemCodeSortHandler;
            public static global::System.Action<GridColumnConfigurator<ClientSummary>> ClearCharge;
            public static global::System.Action<GridColumnBuilder2<ClientSummary, string>> ItemCaptionSetter;
            public static global::System.Action<GridColumnBuilder2<ClientSummary, string>> ItemNameCaptionSetter;
            public static global::System.Action<GridColumnConfigurator<PatientModel2>> PatientCodeSortHandler;
            public static global::System.Action<GridColumnConfigurator<PatientModel2>> ClearRecord;
            internal void ConfigurePayerSort(GridColumnConfigurator<PayerDTO> configurator)
            {
                // Columns are added in chain order Code, Name, ActiveDisplay. Only the third
                // passes a builder callback, the cached SetPayerCaption, to set its caption.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay,
                        PayerCaptionSetter ?? (PayerCaptionSetter = Instance.SetPayerCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetPayerCaption(GridColumnBuilder2<PayerDTO, string> column)
            {
                // The caption text is looked up from the resource table by numeric key. The two
                // ClientSummary caption setters use the same key.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyPayerOrdering(GridConfigurator<PayerDTO> configurator)
            {
                // This shorter five-argument overload on GridConfigurator adds only Code and Name,
                // without the ActiveDisplay column.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null)
                    .AddEditableColumn<string>(p => p.Name, null, null, null, null);
            }

            internal void ApplyItemSort(IDtoQuery2<ClientSummary> query)
            {
                // The primary sort uses the column set from ConfigureItemCodeSort and the
                // secondary sort uses ConfigureItemSort, both descending. Each configurator is
                // created once and then read from the cache.
                query
                    .SortBy(ItemCodeSortHandler ?? (ItemCodeSortHandler = Instance.ConfigureItemCodeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(ClearCharge ?? (ClearCharge = Instance.ConfigureItemSort), ColumnSortOrder.Descending);
            }

            internal void ConfigureItemCodeSort(GridColumnConfigurator<ClientSummary> configurator)
            {
                // This is the same three-column layout as the payer version, but for ClientSummary
                // rows, with its caption callback cached in ItemCaptionSetter.
                configurator
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay,
                        ItemCaptionSetter ?? (ItemCaptionSetter = Instance.SetItemCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetItemCaption(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ConfigureItemSort(GridColumnConfigurator<ClientSummary> configurator)
            {
                // This matches ConfigureItemCodeSort column for column but caches its caption
                // callback separately, in ItemNameCaptionSetter.
                configurator
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay,
                        ItemNameCaptionSetter ?? (ItemNameCaptionSetter = Instance.SetItemNameCaption),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetItemNameCaption(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void ApplyItemOrdering(GridConfigurator<ClientSummary> configurator)
            {
                // This is the ClientSummary counterpart of ApplyPayerOrdering, adding only Code
                // and Name.
                configurator
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null);
            }

            internal void ConfigurePatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                // Patient queries take a DTO and model type pair and use OrderBy/ThenOrderBy
                // rather than SortBy/ThenSortBy. Both levels are descending, and their handlers
                // are cached in PatientCodeSortHandler and ClearRecord.
                query
                    .OrderBy(PatientCodeSortHandler ?? (PatientCodeSortHandler = Instance.ApplyLisSorting), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearRecord ?? (ClearRecord = Instance.ApplyLisDefaultSorting), ColumnSortOrder.Descending);
            }
        }
    }
}
