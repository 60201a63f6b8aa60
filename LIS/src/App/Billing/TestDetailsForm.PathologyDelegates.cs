/*
 * Supplies the column and sorting callbacks that the test details form gives to its pathology
 * prefix, procedure, source and organism group grids, kept in a nested cache class. Each
 * Apply...Sort method passes one column configurator to a query through SortBy and a second
 * through ThenSortBy, both descending. Those configurators are delegates built on first use from
 * methods of Instance and stored in static fields, so later calls reuse the same delegate objects.
 * The Get...Id methods return the DTO's Id unchanged.
 */
namespace App.Billing
{
    using System;
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
    using MIVITIX.Core.DataTransferObjects.Results.Pathology;

    internal partial class TestDetailsForm : EntityEditForm
    {
        [System.Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These fields are static, so every form shares them. Each one starts null and is
            /// filled by the first call that needs it, after which that same delegate is passed on
            /// every later call.
            /// </summary>
            public static System.Action<GridColumnConfigurator<PathologyPrefixDTO>> PathologyCodeSort;
            public static System.Action<GridColumnBuilder2<PathologyPrefixDTO, string>> PathologyDisplayBinding;
            public static System.Action<GridColumnConfigurator<PathologyPrefixDTO>> PathologyNameThenSort;
            public static System.Action<GridColumnConfigurator<ProcedureDTO>> ProcedureClearAction;
            public static System.Action<GridColumnBuilder2<ProcedureDTO, string>> ProcedureDisplayBinding;
            public static System.Action<GridColumnConfigurator<ProcedureDTO>> ProcedureNameThenSort;
            /// <summary>
            /// Adds editable Code and then Name columns, with every optional argument null or false
            /// and Priority2.None. The chaining relies on AddEditableColumn returning the
            /// configurator.
            /// </summary>
            internal void ApplyOrganismGroupSort(GridColumnConfigurator<OrganismGroupDTO> column)
            {
                column.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal int GetPathologyId(PathologyPrefixDTO prefix)
            {
                return prefix.Id;
            }

            internal void ApplyPathologySort(IDtoQuery2<PathologyPrefixDTO> query)
            {
                // The ?? assignment both reads and fills the cache. On the first call
                // PathologyCodeSort is null, so a delegate over Instance.OrderPathologyByCodeName
                // is created, stored and passed. On the second call the stored delegate is passed
                // as it is. The primary configurator adds three columns, the secondary only Code
                // and Name.
                query.SortBy(PathologyCodeSort ?? (PathologyCodeSort = Instance.OrderPathologyByCodeName), ColumnSortOrder.Descending)
                     .ThenSortBy(PathologyNameThenSort ?? (PathologyNameThenSort = Instance.OrderPathologyByCodeNameChain), ColumnSortOrder.Descending);
            }

            internal void OrderPathologyByCodeName(GridColumnConfigurator<PathologyPrefixDTO> column)
            {
                // Code and Name use all defaults. ActiveDisplay also receives the cached caption
                // binder, which is created through Instance on first use in the same way as the
                // sort delegates.
                column.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(x => x.ActiveDisplay, PathologyDisplayBinding ?? (PathologyDisplayBinding = Instance.BindPathologyDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void BindPathologyDisplay(GridColumnBuilder2<PathologyPrefixDTO, string> builder)
            {
                // The caption is looked up in the resource string table by a numeric key.
                // BindProcedureDisplay uses the same key, so both grids show the same caption on
                // their ActiveDisplay column.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void OrderPathologyByCodeNameChain(GridColumnConfigurator<PathologyPrefixDTO> column)
            {
                column.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal int GetProcedureId(ProcedureDTO procedure)
            {
                return procedure.Id;
            }

            internal void ApplyProcedureSort(IDtoQuery2<ProcedureDTO> query)
            {
                // Follows the same steps as ApplyPathologySort, but for procedures.
                // ProcedureClearAction and ProcedureNameThenSort are filled lazily, and both sort
                // levels are descending.
                query.SortBy(ProcedureClearAction ?? (ProcedureClearAction = Instance.OrderProcedureByCodeName), ColumnSortOrder.Descending)
                     .ThenSortBy(ProcedureNameThenSort ?? (ProcedureNameThenSort = Instance.OrderProcedureByCodeNameChain), ColumnSortOrder.Descending);
            }

            internal void OrderProcedureByCodeName(GridColumnConfigurator<ProcedureDTO> column)
            {
                column.AddEditableColumn<string>(r => r.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(r => r.ActiveDisplay, ProcedureDisplayBinding ?? (ProcedureDisplayBinding = Instance.BindProcedureDisplay), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void BindProcedureDisplay(GridColumnBuilder2<ProcedureDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            internal void OrderProcedureByCodeNameChain(GridColumnConfigurator<ProcedureDTO> column)
            {
                column.AddEditableColumn<string>(r => r.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                      .AddEditableColumn<string>(r => r.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal int GetSourceId(SourceDTO r)
            {
                return r.Id;
            }

            internal void ApplySourceSort(IDtoQuery2<SourceDTO> query)
            {
                // Follows the same pattern for sources. SourceClearAction and SourceNameThenSort
                // are set from Instance methods on the first call and reused on later calls.
                query.SortBy(SourceClearAction ?? (SourceClearAction = Instance.AddSourceColumnsWithStatus), ColumnSortOrder.Descending)
                     .ThenSortBy(SourceNameThenSort ?? (SourceNameThenSort = Instance.AddSourceColumns), ColumnSortOrder.Descending);
            }
        }
    }
}
