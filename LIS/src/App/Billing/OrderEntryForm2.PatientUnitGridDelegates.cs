/*
 * Supplies the per-column setup delegates that the order entry form hands to its grid builders.
 * Each Configure method registers columns on a configurator, binder or query and passes a method
 * that styles that column. Despite their names, the Sort methods only set a caption from a numeric
 * resource key, plus a display format or best-fit width. The only sort orders here are the
 * ColumnSortOrder arguments in ConfigureUnitGrid.
 */
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Registers five editable columns in this order. Each delegate gets a builder typed to
            /// its property, so the birth date one takes DateTime? while the rest take string.
            /// </summary>
            internal void ConfigurePatientColumns(GridColumnConfigurator<PatientModel2> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, SortByCode)
                    .AddEditableColumn(x => x.LastName, SortByLastName)
                    .AddEditableColumn(x => x.FirstName, SortByFirstName)
                    .AddEditableColumn(x => x.DateOfBirth, SortByBirthDate)
                    .AddEditableColumn(x => x.StatusFormatted, SortByStatus);
            }

            internal void SortByCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortByLastName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SortByFirstName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The caption and the format string both come from resource keys, so changing the
            /// shown date layout means changing the resource, not this code.
            /// </summary>
            internal void SortByBirthDate(GridColumnBuilder2<PatientModel2, System.DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                      .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void SortByStatus(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds two columns. The Code caption reuses key 160893 from SortByCode, so the code
            /// header matches in both patient grids.
            /// </summary>
            internal void ConfigurePatientGrid(GridBinder<PatientDTO, PatientModel2> grid)
            {
                grid
                    .AddColumn(x => x.Code, SortPatientCode)
                    .AddColumn(x => x.Name, SortPatientName);
            }

            internal void SortPatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SortPatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// Both configurators are passed with ColumnSortOrder.Descending, the first to OrderBy
            /// and the second to ThenOrderBy.
            /// </summary>
            internal void ConfigureUnitGrid(IDtoQuery<UnitDTO, UnitGlassDTO> query)
            {
                query
                    .OrderBy(ConfigureGlassColumns, ColumnSortOrder.Descending)
                    .ThenOrderBy(ConfigureGlassColumnsOrdered, ColumnSortOrder.Descending);
            }

            internal void ConfigureGlassColumns(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                // Code and Name pass null instead of a delegate, so this code sets no caption for
                // them.
                columns
                    .AddEditableColumn(x => x.Code, null)
                    .AddEditableColumn(x => x.Name, null)
                    .AddEditableColumn(x => x.StatusFormatted, SortGlassStatus);
            }

            internal void SortGlassStatus(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            internal void ConfigureGlassColumnsOrdered(GridColumnConfigurator<UnitGlassDTO> columns)
            {
                // These columns match ConfigureGlassColumns. The status delegate's body is the
                // same as SortGlassStatus, so a change to one status column must be copied to the
                // other.
                columns
                    .AddEditableColumn(x => x.Code, null)
                    .AddEditableColumn(x => x.Name, null)
                    .AddEditableColumn(x => x.StatusFormatted, SortGlassStatusDescending);
            }

            internal void SortGlassStatusDescending(GridColumnBuilder2<UnitGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
        }
    }
}
