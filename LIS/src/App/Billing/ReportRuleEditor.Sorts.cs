using LIS.Express.ViewModels;

namespace App.Billing
{
    internal partial class ReportRuleEditor
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Primary sort of the client's units: code, then name.
            /// </summary>
            internal void ApplyUnitGlassSort(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Tie-breaking sort of the units: name, then code.
            /// </summary>
            internal void ApplyUnitGlassSecondarySort(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Primary sort of the tests: code, then name.
            /// </summary>
            internal void ApplyTestSort(GridColumnConfigurator<TestSummary> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Tie-breaking sort of the tests: name, then code.
            /// </summary>
            internal void ApplyTestSecondarySort(GridColumnConfigurator<TestSummary> columns)
            {
                columns
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }
        }
    }
}
