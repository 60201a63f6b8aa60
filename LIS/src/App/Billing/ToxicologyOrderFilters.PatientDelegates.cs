/*
 * Supplies column and sort setup delegates for grids in the toxicology order filter form.
 * AddPersonColumns and AddPersonSortOrders each register the same five patient properties in the
 * same order. They point at Configure methods whose captions come from ResourceStrings, so the
 * visible columns and the sort entries carry matching headings. AddPatientCodeNameColumns binds a
 * two-column code and name layout that maps PatientDTO to PatientModel2. SortEmployeesDescending
 * chains a two-level descending order onto an employee query. The methods shown read or write no
 * fields, so they can be called in any order.
 */
#region System

using System;

using DevExpress.Data;

using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

using LIS.Express.ViewModels.Employees;

#endregion

namespace App.Billing
{
    internal partial class ToxicologyOrderFilters : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Chains Code, LastName, FirstName, DateOfBirth and StatusFormatted in that order,
            /// each with its own Configure delegate. The other arguments are identical nulls, false
            /// and Priority2.None for all five, so the columns differ only in the bound property
            /// and the caption setup.
            /// </summary>
            internal void AddPersonColumns(GridColumnConfigurator<PatientModel2> grid)
            {
                grid.AddEditableColumn(p => p.Code, ConfigureCodeColumn2,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, ConfigureLastNameColumn,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, ConfigureFirstNameColumn,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.DateOfBirth, ConfigureDateOfBirthColumn,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.StatusFormatted, ConfigureStatusColumn,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureCodeColumn2(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameColumn(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameColumn(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// The builder is typed DateTime? because DateOfBirth is nullable. The caption and the
            /// display format come from two separate resource IDs.
            /// </summary>
            internal void ConfigureDateOfBirthColumn(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Binds StatusFormatted, a string, so the grid shows text rather than a raw status
                // value.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Registers the same properties in the same order as AddPersonColumns, but with the
            /// Sort delegates. Each Sort delegate uses the same resource ID as its column
            /// counterpart; for example, both ConfigureCodeSort and ConfigureCodeColumn2 use
            /// 160893. Changing a caption in one place without the other makes the column heading
            /// and the sort entry disagree.
            /// </summary>
            internal void AddPersonSortOrders(GridColumnConfigurator<PatientModel2> grid)
            {
                grid.AddEditableColumn(p => p.Code, ConfigureCodeSort,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.LastName, ConfigureLastNameSort,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.FirstName, ConfigureFirstNameSort,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.DateOfBirth, ConfigureDateOfBirthSort,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(p => p.StatusFormatted, ConfigureStatusSort,
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ConfigureCodeSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigureLastNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ConfigureFirstNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ConfigureDateOfBirthSort(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Repeats the column's display format so dates in the sort entry look the same as
                // in the grid.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ConfigureStatusSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// The binder maps PatientDTO rows onto PatientModel2 and adds Code, then Name, each
            /// with three trailing null arguments.
            /// </summary>
            internal void AddPatientCodeNameColumns(GridBinder<PatientDTO, PatientModel2> binder)
            {
                binder.AddColumn(p => p.Code, ConfigurePatientCode, null, null, null)
                    .AddColumn(p => p.Name, ConfigurePatientName, null, null, null);
            }

            internal void ConfigurePatientCode(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Shares ID 160893 with the person grid's Code column, so both grids use the same
                // code heading.
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ConfigurePatientName(GridColumnBuilder2<PatientModel2, string> column)
            {
                // Uses its own resource ID rather than the last-name or first-name IDs, since it
                // binds the single Name property.
                column.WithCaption(ResourceStrings.GetString2(160931));
            }

            /// <summary>
            /// OrderBy sets the primary descending key from ApplyNameAndStatusFilters. ThenOrderBy,
            /// also descending, only orders rows that tie on that primary key. Swapping the two
            /// calls would swap which key dominates.
            /// </summary>
            internal void SortEmployeesDescending(IDtoQuery<EmployeeDto, EmployeeGlassDTO> query)
            {
                query.OrderBy(ApplyNameAndStatusFilters, ColumnSortOrder.Descending)
                    .ThenOrderBy(ApplySecondaryFilters, ColumnSortOrder.Descending);
            }
        }
    }
}
