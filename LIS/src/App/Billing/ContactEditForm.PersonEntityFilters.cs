/*
 * Sets up the grid columns and sort order for the physician, patient and client lookups on the
 * contact edit form. Each method either adds columns to a GridColumnConfigurator or sets sort keys
 * on an IDtoQuery2, and passes other DelegateCache methods in as callbacks. Each callback is bound
 * to Instance and stored in a field the first time it is needed, so later calls pass the stored
 * delegate instead of creating a new one. Control runs from a sort method to a column-building
 * method, and from there to a caption method that labels the display column.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using System;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            #region Physician

            /// <summary>
            /// Adds the physician code, name and display columns
            /// </summary>
            /// <param name="configurator">Column configurator</param>
            internal void ApplyPhysicianFilter(GridColumnConfigurator<PhysicianDTO> configurator)
            {
                // All columns get the same default arguments, and only the display column gets a
                // setup callback. The ?? assignment creates the caption delegate on the first call
                // and keeps it in PhysicianCodeSetup, so later calls reuse it.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, PhysicianCodeSetup ?? (PhysicianCodeSetup = new Action<GridColumnBuilder2<PhysicianDTO, string>>(Instance.ApplyPhysicianDisplay)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the physician display column
            /// </summary>
            /// <param name="builder">Column builder</param>
            internal void ApplyPhysicianDisplay(GridColumnBuilder2<PhysicianDTO, string> builder)
            {
                // The caption is looked up in the resource table by id. All caption methods in
                // this class use the same id, so the physician, patient and client display columns
                // share one caption.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            #endregion

            #region Patient

            /// <summary>
            /// Sets the sort order of the patient query
            /// </summary>
            /// <param name="query">Patient query</param>
            internal void OrderPersonsByName(IDtoQuery2<PatientDto> query)
            {
                // Creates the primary sort delegate on first use and stores it in
                // PatientFormatSetup, so later calls reuse it. This is the same caching as the ??
                // assignment on the next call, written out in full.
                Action<GridColumnConfigurator<PatientDto>> setup = PatientFormatSetup;
                if (setup == null)
                {
                    setup = new Action<GridColumnConfigurator<PatientDto>>(Instance.BuildPersonNameFilter);
                    PatientFormatSetup = setup;
                }
                // The primary key, built from BuildPersonNameFilter's columns, sorts descending.
                // The secondary key from BuildPersonFilterChain is passed with
                // ColumnSortOrder.None. ThenSortBy is called on the result of SortBy, so the
                // primary key has to be set first.
                query.SortBy(setup, ColumnSortOrder.Descending).ThenSortBy(PatientSortSetup ?? (PatientSortSetup = new Action<GridColumnConfigurator<PatientDto>>(Instance.BuildPersonFilterChain)), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the patient code, name and display columns
            /// </summary>
            /// <param name="configurator">Column configurator</param>
            internal void BuildPersonNameFilter(GridColumnConfigurator<PatientDto> configurator)
            {
                // The caption delegate is stored in PatientNameSetup. BuildPersonFilterChain uses
                // a different field, so each method keeps its own delegate even though both set
                // the same caption.
                Action<GridColumnBuilder2<PatientDto, string>> displaySetup = PatientNameSetup;
                if (displaySetup == null)
                {
                    displaySetup = new Action<GridColumnBuilder2<PatientDto, string>>(Instance.ApplyPersonDisplay);
                    PatientNameSetup = displaySetup;
                }
                // Columns are added in this order: code, last name, first name, display.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, displaySetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the patient display column
            /// </summary>
            /// <param name="builder">Column builder</param>
            internal void ApplyPersonDisplay(GridColumnBuilder2<PatientDto, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the patient code, name and display columns
            /// </summary>
            /// <param name="configurator">Column configurator</param>
            internal void BuildPersonFilterChain(GridColumnConfigurator<PatientDto> configurator)
            {
                // Adds the same four columns as BuildPersonNameFilter. The only difference is that
                // it stores its caption delegate in PatientCodeSetup and binds it to
                // ApplyPersonDisplayFilter.
                configurator
                    .AddEditableColumn<string>(p => p.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.LastName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.FirstName, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(p => p.ActiveDisplay, PatientCodeSetup ?? (PatientCodeSetup = new Action<GridColumnBuilder2<PatientDto, string>>(Instance.ApplyPersonDisplayFilter)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the patient display column
            /// </summary>
            /// <param name="builder">Column builder</param>
            internal void ApplyPersonDisplayFilter(GridColumnBuilder2<PatientDto, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            #endregion

            #region Client

            /// <summary>
            /// Sets the sort order of the client query
            /// </summary>
            /// <param name="query">Client query</param>
            internal void OrderEntitiesByCode(IDtoQuery2<ClientSummary> query)
            {
                // Uses the same caching as OrderPersonsByName, but stores the client primary sort
                // delegate in ClientFormatSetup.
                Action<GridColumnConfigurator<ClientSummary>> setup = ClientFormatSetup;
                if (setup == null)
                {
                    setup = new Action<GridColumnConfigurator<ClientSummary>>(Instance.BuildEntityCodeFilter);
                    ClientFormatSetup = setup;
                }
                // Clients sort descending on the BuildEntityCodeFilter columns first, then by
                // ApplyCodeNameFilter with ColumnSortOrder.None. Each delegate is created only
                // when its field is still null.
                query.SortBy(setup, ColumnSortOrder.Descending).ThenSortBy(ClientSortSetup ?? (ClientSortSetup = new Action<GridColumnConfigurator<ClientSummary>>(Instance.ApplyCodeNameFilter)), ColumnSortOrder.None);
            }

            /// <summary>
            /// Adds the client code, name and display columns
            /// </summary>
            /// <param name="configurator">Column configurator</param>
            internal void BuildEntityCodeFilter(GridColumnConfigurator<ClientSummary> configurator)
            {
                Action<GridColumnBuilder2<ClientSummary, string>> displaySetup = ClientNameSetup;
                if (displaySetup == null)
                {
                    displaySetup = new Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ApplyEntityDisplay);
                    ClientNameSetup = displaySetup;
                }
                // Clients have a single Name column in place of last and first name, so only three
                // columns are added. The display column gets the caption delegate stored in
                // ClientNameSetup.
                configurator
                    .AddEditableColumn<string>(c => c.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(c => c.ActiveDisplay, displaySetup, null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the caption of the client display column
            /// </summary>
            /// <param name="builder">Column builder</param>
            internal void ApplyEntityDisplay(GridColumnBuilder2<ClientSummary, string> builder)
            {
                // Uses the same caption resource id as the physician and patient display columns.
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            #endregion
        }
    }
}
