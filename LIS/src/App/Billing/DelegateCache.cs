/*
 * Configures grid columns for test and unit summaries, binds DTO properties to those columns, and
 * sets the sort order of a physician query. Each setup method chains calls on a configurator or
 * binder, adding Code and Name columns and, for summaries, a StatusFormatted column whose caption
 * and width are set by a companion method. Those companion methods are passed through delegate
 * fields that are filled on first use with a method of Instance and reused on later calls. All
 * four status columns take their caption from the same resource number, 13842.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
#pragma warning disable 1591
namespace App.Billing
{
    internal partial class ReportRuleEditor : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Columns are added in the order Code, Name, status, so the status column comes third;
            /// only the status column gets a setup callback, while Code and Name pass null.
            /// </summary>
            internal void SetupTestColumns(GridColumnConfigurator<TestSummary> columns)
            {
                // The `??` assignment creates the delegate to SetTestStatusColumn only while
                // ReportItemNameColumnSetup is null, so repeated grid setups reuse one delegate
                // instance instead of allocating a new one each time.
                columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.StatusFormatted,
                                          ReportItemNameColumnSetup ?? (ReportItemNameColumnSetup = Instance.SetTestStatusColumn),
                                          null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Captions the status column from resource string 13842 and then fits its width to its
            /// contents.
            /// </summary>
            internal void SetTestStatusColumn(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Builds the same column set as SetupTestColumns, but routes the status column through
            /// ReportItemCodeColumnSetup to SetTestLookupStatusColumn, so the lookup grid's status
            /// column can be changed without touching the other grid.
            /// </summary>
            internal void SetupTestLookupColumns(GridColumnConfigurator<TestSummary> columns)
            {
                columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.StatusFormatted,
                                          ReportItemCodeColumnSetup ?? (ReportItemCodeColumnSetup = Instance.SetTestLookupStatusColumn),
                                          null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetTestLookupStatusColumn(GridColumnBuilder2<TestSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Maps only Code and Name from TestWithoutRelationsDTO onto TestSummary;
            /// StatusFormatted is not bound here, and neither column gets a setup callback.
            /// </summary>
            internal void BindTestColumns(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder.AddColumn(x => x.Code, null, null, null, null)
                      .AddColumn(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Mirrors the test setup for UnitGlassDTO rows, caching SetUnitStatusColumn in
            /// UnitGlassNameColumnSetup on the first call.
            /// </summary>
            internal void SetupUnitColumns(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.StatusFormatted,
                                          UnitGlassNameColumnSetup ?? (UnitGlassNameColumnSetup = Instance.SetUnitStatusColumn),
                                          null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetUnitStatusColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Lookup variant for units; its status column callback is cached separately, in
            /// UnitGlassCodeColumnSetup.
            /// </summary>
            internal void SetupUnitLookupColumns(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                columns.AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                       .AddEditableColumn(x => x.StatusFormatted,
                                          UnitGlassCodeColumnSetup ?? (UnitGlassCodeColumnSetup = Instance.SetUnitLookupStatusColumn),
                                          null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetUnitLookupStatusColumn(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Unlike BindTestColumns, both bound columns get a caption callback: Code through
            /// SetUnitCodeCaption and Name through SetUnitNameCaption, each cached in its own field
            /// on first use.
            /// </summary>
            internal void BindUnitColumns(GridBinder<UnitDTO, UnitGlassDTO> binder)
            {
                binder.AddColumn(x => x.Code,
                                 UnitGlassLabelColumnSetup ?? (UnitGlassLabelColumnSetup = Instance.SetUnitCodeCaption),
                                 null, null, null)
                      .AddColumn(x => x.Name,
                                 UnitGlassDescriptionColumnSetup ?? (UnitGlassDescriptionColumnSetup = Instance.SetUnitNameCaption),
                                 null, null, null);
            }

            /// <summary>
            /// Sets only the caption, from resource 160893; the width is left unchanged, unlike the
            /// status columns.
            /// </summary>
            internal void SetUnitCodeCaption(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            /// <summary>
            /// Sets the caption from resource 160931 and leaves the width as it is.
            /// </summary>
            internal void SetUnitNameCaption(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Orders physicians descending by ApplyGlassSort, then breaks ties descending by
            /// ApplyGlassSecondarySort, so swapping the two calls would change which key dominates.
            /// Both sorter delegates are created once and then reused from their fields.
            /// </summary>
            internal void SortPhysicians(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query)
            {
                query.OrderBy(PhysicianSorter ?? (PhysicianSorter = Instance.ApplyGlassSort), ColumnSortOrder.Descending)
                     .ThenOrderBy(PhysicianSecondarySorter ?? (PhysicianSecondarySorter = Instance.ApplyGlassSecondarySort), ColumnSortOrder.Descending);
            }
        }
    }
}
