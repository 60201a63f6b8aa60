/*
 * Supplies the delegates that the order-entry form passes to its grid binders and DTO queries. The
 * binder methods add Code and Name columns for test and client lists. The query methods hand whole
 * column-set builders to OrderBy and ThenOrderBy, both descending. Those builders pass the caption
 * setters below to AddEditableColumn as per-column callbacks.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using ClientGlassDTO = LIS.Express.ViewModels.ClientGlassDTO;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Binds Code, then Name, on the test binder; the four trailing nulls leave the other
            /// AddColumn options unset.
            /// </summary>
            internal void SortTestsByCodeAndName(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders by the AddClientGlassSorting set, then by the AddClientGlassSortingAlternate
            /// set, each with ColumnSortOrder.Descending; both sets add the same Code, Name and
            /// StatusFormatted columns.
            /// </summary>
            internal void SortClientGlasses(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                query
                    .OrderBy(AddClientGlassSorting, ColumnSortOrder.Descending)
                    .ThenOrderBy(AddClientGlassSortingAlternate, ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Code and Name get no callback; only StatusFormatted gets one, which supplies its
            /// caption. The false and Priority2.None arguments are identical for all three columns.
            /// </summary>
            internal void AddClientGlassSorting(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, SetStatusSortOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Only sets the column caption from resource 13842; no sort direction is changed here.
            /// </summary>
            internal void SetStatusSortOrder(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Matches AddClientGlassSorting column for column, but takes the status caption from
            /// SetSecondaryStatusSortOrder instead.
            /// </summary>
            internal void AddClientGlassSortingAlternate(GridColumnConfigurator<ClientGlassDTO> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, SetSecondaryStatusSortOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Reads the same resource id as SetStatusSortOrder, so both status columns show one
            /// caption.
            /// </summary>
            internal void SetSecondaryStatusSortOrder(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same Code-then-Name pair as SortTestsByCodeAndName, here on a binder of
            /// ClientDTO to ClientGlassDTO.
            /// </summary>
            internal void ApplyClientCodeNameOrder(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                binder
                    .AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Orders by the five-column set from AddPatientSorting, then by
            /// ConfigurePatientColumns, both descending.
            /// </summary>
            internal void SortPatientsByCode(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query
                    .OrderBy(AddPatientSorting, ColumnSortOrder.Descending)
                    .ThenOrderBy(ConfigurePatientColumns, ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Each column has its own caption callback, and the builder's value type follows the
            /// property, so SetDateOfBirthOrder takes a DateTime? builder while the other four take
            /// string.
            /// </summary>
            internal void AddPatientSorting(GridColumnConfigurator<PatientModel2> columns)
            {
                columns
                    .AddEditableColumn(x => x.Code, SetPatientCodeOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.LastName, SetLastNameOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.FirstName, SetFirstNameOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.DateOfBirth, SetDateOfBirthOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(x => x.StatusFormatted, SetPatientStatusOrder, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetPatientCodeOrder(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void SetLastNameOrder(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameOrder(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Besides the caption, reads a display format string from resources, so dates render
            /// in that format.
            /// </summary>
            internal void SetDateOfBirthOrder(GridColumnBuilder2<PatientModel2, System.DateTime?> column)
            {
                column
                    .WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// Shares resource 13842 with the client-glass status columns, so patient and client
            /// status headers match.
            /// </summary>
            internal void SetPatientStatusOrder(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
