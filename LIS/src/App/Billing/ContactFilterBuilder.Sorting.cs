/*
 * Builds grid column layouts and query sort setups for destination, party (ClientSummary) and
 * contact lookups. A single shared cache instance supplies its own methods as callbacks. Each
 * callback becomes a delegate only the first time it is needed and is then stored in a static
 * field, so later calls reuse that delegate. Column layouts come from chained AddEditableColumn
 * calls on a configurator, and query sorts pass such layout callbacks to SortBy and ThenSortBy. In
 * these layouts, only the ActiveDisplay column gets a builder callback, which sets its caption
 * from a resource string.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

namespace App.Billing
{
    internal partial class ContactFilterBuilder : GridForm
    {
        private sealed partial class ContactFilterCache
        {
            /// <summary>
            /// Cached callback delegates. Each field starts null. Where this code uses a field, the
            /// first use fills it with a delegate to a method of Instance through the ?? pattern,
            /// and later calls reuse that delegate. Because the fields are static, every
            /// ContactFilterBuilder shares them.
            /// </summary>
            public static global::System.Action<GridColumnBuilder2<ContactDTO, string>> ContactColumnSetter2;
            public static global::System.Action<GridColumnBuilder2<ContactDTO, string>> ActiveDisplayHandler;
            public static global::System.Action<GridColumnConfigurator<ContactDTO>> ContactOrderedByCodeAction;
            public static global::System.Action<GridColumnConfigurator<ContactDTO>> ContactSortHandler2;
            public static global::System.Action<GridColumnBuilder2<DestinationDTO, string>> DestinationByCodeAction;
            public static global::System.Action<GridColumnBuilder2<DestinationDTO, string>> DestinationByShortNameAction;
            public static global::System.Action<GridColumnBuilder2<ClientSummary, string>> PartyByActiveDisplayAction;
            public static global::System.Action<GridColumnBuilder2<ClientSummary, string>> PartyByCodeAction;
            public static global::System.Action<GridColumnConfigurator<ClientSummary>> PartyOrderedByCodeAction;
            public static global::System.Action<GridColumnConfigurator<ClientSummary>> PartyThenByNameAction;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianColumnSetter1;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianColumnSetter2;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianColumnSetter3;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianColumnSetter4;
            public static global::System.Action<GridColumnBuilder2<global::MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians.PhysicianDTO, string>> PhysicianColumnSetter5;
            /// <summary>
            /// Shared object that the cached delegates here are bound to, as the Instance.Method
            /// references show.
            /// </summary>
            public static readonly ContactFilterCache Instance = new ContactFilterCache();

            /// <summary>
            /// Adds four columns in order: Code, ShortName, DestinationType, ActiveDisplay. The
            /// first three pass null for the builder callback, and all four pass the same default
            /// arguments (false, Priority2.None, nulls). ActiveDisplay receives the cached
            /// SetDestinationCodeOrder delegate so its caption gets set.
            /// </summary>
            internal void ApplyDestinationSorting(GridColumnConfigurator<DestinationDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ShortName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.DestinationType, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        DestinationByCodeAction ?? (DestinationByCodeAction = Instance.SetDestinationCodeOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets only the column caption, from resource entry 13842. Nothing here changes sort
            /// order.
            /// </summary>
            internal void SetDestinationCodeOrder(GridColumnBuilder2<DestinationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same four-column layout as ApplyDestinationSorting. It caches its caption
            /// callback in DestinationByShortNameAction instead, so the two layouts hold separate
            /// delegates.
            /// </summary>
            internal void ApplyDestinationThenBySorting(GridColumnConfigurator<DestinationDTO> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ShortName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.DestinationType, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        DestinationByShortNameAction ?? (DestinationByShortNameAction = Instance.SetDestinationShortNameOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Same caption setup as SetDestinationCodeOrder: resource entry 13842, no ordering.
            /// </summary>
            internal void SetDestinationShortNameOrder(GridColumnBuilder2<DestinationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Sorts the party query first by the layout from BuildPartyCodeSort, descending, then
            /// by the layout from BuildPartyNameSort with ColumnSortOrder.None. The first call
            /// creates both layout delegates, and later calls reuse them.
            /// </summary>
            internal void ApplyPartySorting(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(PartyOrderedByCodeAction ?? (PartyOrderedByCodeAction = Instance.BuildPartyCodeSort), ColumnSortOrder.Descending)
                    .ThenSortBy(PartyThenByNameAction ?? (PartyThenByNameAction = Instance.BuildPartyNameSort), ColumnSortOrder.None);
            }

            /// <summary>
            /// Defines three columns in order: Code, Name, then ActiveDisplay. ActiveDisplay's
            /// caption is set through the cached SetPartyCodeOrder delegate.
            /// </summary>
            internal void BuildPartyCodeSort(GridColumnConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        PartyByCodeAction ?? (PartyByCodeAction = Instance.SetPartyCodeOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the ActiveDisplay caption from resource entry 13842, the same entry the
            /// destination layouts use.
            /// </summary>
            internal void SetPartyCodeOrder(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Same three columns as BuildPartyCodeSort. It differs only in caching its caption
            /// callback in PartyByActiveDisplayAction.
            /// </summary>
            internal void BuildPartyNameSort(GridColumnConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.ActiveDisplay,
                        PartyByActiveDisplayAction ?? (PartyByActiveDisplayAction = Instance.SetPartyNameOrder),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Identical caption step to SetPartyCodeOrder, reached through its own cached
            /// delegate.
            /// </summary>
            internal void SetPartyNameOrder(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Same shape as ApplyPartySorting: a descending primary sort, then a secondary sort
            /// with ColumnSortOrder.None. The primary callback is Instance.ApplyContactTextFilters
            /// and the secondary is Instance.ApplySearchFilters. Each is cached in its static field
            /// after the first call.
            /// </summary>
            internal void ApplyContactSorting(IDtoQuery2<ContactDTO> query)
            {
                query.SortBy(ContactOrderedByCodeAction ?? (ContactOrderedByCodeAction = Instance.ApplyContactTextFilters), ColumnSortOrder.Descending)
                    .ThenSortBy(ContactSortHandler2 ?? (ContactSortHandler2 = Instance.ApplySearchFilters), ColumnSortOrder.None);
            }
        }
    }
}
