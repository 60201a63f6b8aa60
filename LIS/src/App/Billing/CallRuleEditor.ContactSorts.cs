/*
 * Defines grid column layouts and query orderings for unit, physician and patient rows. Each
 * column builder adds its columns in a fixed order and passes a caption callback for the status
 * column. The sort methods pass builders or methods to a query's OrderBy and ThenOrderBy. Every
 * delegate here is made from Instance's method only on first use and is then kept in a field, so
 * later builds reuse the same delegate object.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private sealed partial class CachedDelegates
        {
            #region UnitViewModels

            internal void BuildUnitSort(GridColumnConfigurator<UnitGlassDTO> configurator)
            {
                // Columns appear in the order added: Code, Name, then StatusFormatted. On the
                // first call UnitCodeSortStep is null, so the ?? branch binds ApplyUnitCodeSort
                // and stores it; later calls skip the assignment.
                configurator
                    .AddEditableColumn(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, UnitCodeSortStep ?? (UnitCodeSortStep = Instance.ApplyUnitCodeSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyUnitCodeSort(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                // The caption is looked up by numeric resource key 13842, the same key the
                // physician status columns use, so all three status columns share one caption.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            #endregion

            #region Doctor ViewModels

            internal void SortPhysicians(IDtoQuery<PhysicianDTO, PhysicianGlassDTO> query)
            {
                // Both orderings are descending: BuildPhysicianSort supplies the primary ordering
                // and BuildPhysicianNameSort the secondary one, and each delegate is cached on
                // first call.
                query
                    .OrderBy(PhysicianGlassSortAction ?? (PhysicianGlassSortAction = Instance.BuildPhysicianSort), ColumnSortOrder.Descending)
                    .ThenOrderBy(PhysicianGlassSortCallback ?? (PhysicianGlassSortCallback = Instance.BuildPhysicianNameSort), ColumnSortOrder.Descending);
            }

            internal void BuildPhysicianSort(GridColumnConfigurator<PhysicianGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(c => c.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, PhysicianGlassTextAction ?? (PhysicianGlassTextAction = Instance.ApplyPhysicianStatusSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyPhysicianStatusSort(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// The four columns listed here match BuildPhysicianSort exactly; only the cached
            /// caption delegate for StatusFormatted differs, so a column change made in one builder
            /// needs the same change in the other.
            /// </summary>
            internal void BuildPhysicianNameSort(GridColumnConfigurator<PhysicianGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn(c => c.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(c => c.StatusFormatted, PhysicianGlassEditAction ?? (PhysicianGlassEditAction = Instance.ApplyPhysicianNameSort), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyPhysicianNameSort(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            #endregion

            #region Patients

            internal void SortPatients(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                // Uses the same cache-on-first-use pattern, with descending primary and secondary
                // orderings from AddFilterConditions and AddSortConditions.
                query
                    .OrderBy(PatientSortBuilder ?? (PatientSortBuilder = Instance.AddFilterConditions), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientSortBuilderFallback ?? (PatientSortBuilderFallback = Instance.AddSortConditions), ColumnSortOrder.Descending);
            }

            #endregion
        }
    }
}
