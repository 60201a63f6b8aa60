/*
 * Supplies cached delegates that set up grid columns and sort orders for the client edit form's
 * salesman, destination and contact lookups. The sort methods pass an IDtoQuery2 two
 * column-configuring delegates, each with descending order. The column builders in turn pass
 * caption setters for individual columns. Every delegate is created from Instance on first use and
 * stored in a field with the "field ?? (field = ...)" idiom, so later calls reuse that delegate
 * object. Caption text comes from ResourceStrings by numeric id.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Uses the same resource id as the salesman first-name caption setters, so the contact
            /// column and those columns show the same text.
            /// </summary>
            internal void SetContactCaption(GridColumnBuilder2<ContactDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Orders salesmen on two descending levels: first by the configuration from
            /// BuildSalesmanSort, then by the one from BuildSalesmanSecondarySort. Both delegates
            /// are cached in their fields on the first call.
            /// </summary>
            internal void SortSalesmen(IDtoQuery2<SalesmanDTO> query)
            {
                query.SortBy(SalesmanDefaultSort ?? (SalesmanDefaultSort = Instance.BuildSalesmanSort), ColumnSortOrder.Descending)
                    .ThenSortBy(SalesmanResetAction2 ?? (SalesmanResetAction2 = Instance.BuildSalesmanSecondarySort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, LastName and FirstName as editable columns with Priority2.None and null
            /// or false for every other argument. Only the two name columns get caption setters, so
            /// Code keeps the configurator's default caption.
            /// </summary>
            internal void BuildSalesmanSort(GridColumnConfigurator<SalesmanDTO> columns)
            {
                columns
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.LastName, SalesmanLastNameSetter ?? (SalesmanLastNameSetter = Instance.SetLastNameCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.FirstName, SalesmanFirstNameSetter ?? (SalesmanFirstNameSetter = Instance.SetFirstNameCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetLastNameCaption(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameCaption(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Builds the same three columns as BuildSalesmanSort plus Commission. Its caption
            /// setters are cached in separate fields (SalesmanLastNameSortSetter,
            /// SalesmanFirstNameSortSetter), so the two configurations hold distinct delegates.
            /// </summary>
            internal void BuildSalesmanSecondarySort(GridColumnConfigurator<SalesmanDTO> columns)
            {
                // Commission is the only column here with Priority2.Normal, numeric format and
                // mask types and a resource string argument. The other columns pass null for those
                // arguments.
                columns
                    .AddEditableColumn(s => s.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.LastName, SalesmanLastNameSortSetter ?? (SalesmanLastNameSortSetter = Instance.SetLastNameSortCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.FirstName, SalesmanFirstNameSortSetter ?? (SalesmanFirstNameSortSetter = Instance.SetFirstNameSortCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(s => s.Commission, null, null, null, null, null, false, Priority2.Normal, null, FormatType.Numeric, MaskType.Numeric, ResourceStrings.GetString2(283272), false);
            }

            /// <summary>
            /// Uses the same caption id as SetLastNameCaption, so both configurations label the
            /// last-name column identically.
            /// </summary>
            internal void SetLastNameSortCaption(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void SetFirstNameSortCaption(GridColumnBuilder2<SalesmanDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Orders destinations on two descending levels: BuildDestinationSort first, then
            /// BuildDestinationFilters. They are cached in DestinationDefaultSort and
            /// DestinationCodeSort respectively.
            /// </summary>
            internal void SortDestinations(IDtoQuery2<DestinationDTO> query)
            {
                query.SortBy(DestinationDefaultSort ?? (DestinationDefaultSort = Instance.BuildDestinationSort), ColumnSortOrder.Descending)
                    .ThenSortBy(DestinationCodeSort ?? (DestinationCodeSort = Instance.BuildDestinationFilters), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, DestinationName, DestinationType and Destination columns. Every column
            /// except Code gets a lazily cached caption setter.
            /// </summary>
            internal void BuildDestinationSort(GridColumnConfigurator<DestinationDTO> columns)
            {
                columns
                    .AddEditableColumn(d => d.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(d => d.DestinationName, DestinationNameSetter ?? (DestinationNameSetter = Instance.SetDestinationNameCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(d => d.DestinationType, DestinationTypeSetter ?? (DestinationTypeSetter = Instance.SetDestinationTypeCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn(d => d.Destination, DestinationSetter ?? (DestinationSetter = Instance.SetDestinationCaption), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void SetDestinationNameCaption(GridColumnBuilder2<DestinationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(367959));
            }

            /// <summary>
            /// The builder is typed on the DestinationType enum instead of string to match the
            /// property's type, so this setter cannot be shared with the string columns.
            /// </summary>
            internal void SetDestinationTypeCaption(GridColumnBuilder2<DestinationDTO, MIVITIX.Core.Shared.Enums.DestinationType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal void SetDestinationCaption(GridColumnBuilder2<DestinationDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(289322));
            }
        }
    }
}
