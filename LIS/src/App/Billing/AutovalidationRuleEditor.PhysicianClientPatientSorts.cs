namespace App.Billing
{
    using DevExpress.Data;
    using LIS.Express.ViewModels;
    using LIS.Express.ViewModels.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

    /// <summary>
    /// Autovalidation rule editor
    /// </summary>
    internal partial class AutovalidationRuleEditor : GridForm
    {
        /// <summary>
        /// Column and sort setup for the physician, client and patient lookups.
        /// </summary>
        private sealed partial class FilterDelegates
        {
            /// <summary>
            /// Adds the physician columns.
            /// </summary>
            /// <param name="configurator">The column configurator.</param>
            internal void SortPhysiciansByName(GridColumnConfigurator<PhysicianGlassDTO> configurator)
            {
                // Columns appear in the order they are added: NPI, last name, first name, then
                // status. Only the status column gets a builder callback, cached in its field
                // after the first call so the same delegate instance is reused on later calls.
                configurator
                    .AddEditableColumn<string>(x => x.NPI, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(
                        x => x.StatusFormatted,
                        PhysicianNameSortStep ?? (PhysicianNameSortStep = Instance.SortPhysicianColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the physician status column and fits its width.
            /// </summary>
            /// <param name="column">The column.</param>
            internal void SortPhysicianColumn(GridColumnBuilder2<PhysicianGlassDTO, string> column)
            {
                // The caption uses the same resource entry as both client status columns. A
                // different caption here needs a different resource id. Fitting to best width is
                // done only for the physician status column.
                column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }

            /// <summary>
            /// Binds the physician columns.
            /// </summary>
            /// <param name="binder">The grid binder.</param>
            internal void SortPhysicianDtos(GridBinder<PhysicianDTO, PhysicianGlassDTO> binder)
            {
                // The binder maps the three stored text fields onto the row columns. The status
                // column added by the configurator is not listed here.
                binder
                    .AddColumn<string>(x => x.NPI, null, null, null, null)
                    .AddColumn<string>(x => x.LastName, null, null, null, null)
                    .AddColumn<string>(x => x.FirstName, null, null, null, null);
            }

            /// <summary>
            /// Sets the sort order of the clients.
            /// </summary>
            /// <param name="query">The query.</param>
            internal void SortClientDtos(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                // Each handler is created on first use and kept in its field, so later calls pass
                // the same delegate instance instead of a new one. Both keys sort descending, and
                // the second key only orders rows that tie on the first.
                query
                    .OrderBy(ClientSortHandler ?? (ClientSortHandler = Instance.SortClientsByCode), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClientGroupSortHandler ?? (ClientGroupSortHandler = Instance.SortClientsByName), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds the client columns.
            /// </summary>
            /// <param name="configurator">The column configurator.</param>
            internal void SortClientsByCode(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                // Code, name and status are added in that order. The status column's caption
                // callback is cached in its own field, separate from the one used for the
                // name-sorted list.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(
                        x => x.StatusFormatted,
                        ClientStatusSortHandler ?? (ClientStatusSortHandler = Instance.SetClientStatusColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the client status column.
            /// </summary>
            /// <param name="column">The column.</param>
            internal void SetClientStatusColumn(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                // The caption comes from the shared resource entry, so a change to that entry
                // affects all three status columns.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the client columns.
            /// </summary>
            /// <param name="configurator">The column configurator.</param>
            internal void SortClientsByName(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                // This builds the same three client columns as the code-sorted list, but the
                // status callback goes through a separate cached field. That lets the two lists be
                // configured independently.
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(
                        x => x.StatusFormatted,
                        ClientNameSortHandler ?? (ClientNameSortHandler = Instance.SetClientNameColumn),
                        null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the client status column.
            /// </summary>
            /// <param name="column">The column.</param>
            internal void SetClientNameColumn(GridColumnBuilder2<ClientGlassDTO, string> column)
            {
                // This sets the status column caption, not a name caption, and uses the same
                // resource entry as the other status columns.
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Binds the client columns.
            /// </summary>
            /// <param name="binder">The grid binder.</param>
            internal void SortClientDtoCodeName(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                // Only code and name are mapped from the stored client. Status is not among the
                // bound columns.
                binder
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Sets the sort order of the patients.
            /// </summary>
            /// <param name="query">The query.</param>
            internal void SortPatientDtos(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                // Patients use the same pattern as clients: cached delegates, a descending primary
                // key, then a descending tie-breaker. Changing the order of these two calls swaps
                // which key decides the rows first.
                query
                    .OrderBy(PatientSortCriteria ?? (PatientSortCriteria = Instance.AddFilters), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientFinalSortCriteria ?? (PatientFinalSortCriteria = Instance.AddSearchFilters), ColumnSortOrder.Descending);
            }
        }
    }
}
