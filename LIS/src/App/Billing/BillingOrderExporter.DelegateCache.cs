/*
 * Keeps lazily created delegates that set up grid columns for client summaries and patient models,
 * and a descending sort for a patient query. Each static field starts null. The method that uses
 * it fills it on first call through a `??` assignment bound to a method on `Instance`, and later
 * calls reuse the stored delegate. The configure methods add columns and pass these cached
 * delegates in. The delegates set each column's caption, and for the birth date a display format
 * too, from `ResourceStrings`.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static, so every `DelegateCache` shares these fields. Each one stays null until the
            /// configure method that reads it runs once.
            /// </summary>
            public static Action<GridConfigurator<ClientSummary>> RemovePatientValue1;
            public static Action<IDtoQuery<PatientDTO, PatientModel2>> SetOrderEntryPatient1;
            public static Action<GridColumnBuilder2<ClientSummary, string>> LisCodeAction;
            public static Action<GridColumnBuilder2<ClientSummary, string>> LisNameAction;
            public static Action<GridColumnConfigurator<PatientModel2>> ClearOrderEntry1;
            public static Action<GridColumnConfigurator<PatientModel2>> ClearOrderEntry2;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientCodeAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientLastNameAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientFirstNameAction;
            public static Action<GridColumnBuilder2<PatientModel2, DateTime?>> PatientBirthDateAction;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientStatusAction;
            /// <summary>
            /// Adds Code, Name and ActiveDisplay in that order. Only ActiveDisplay gets a builder
            /// callback, so only its caption is set here.
            /// </summary>
            internal void ConfigureLisCodeSort(GridColumnConfigurator<ClientSummary> columns)
            {
                columns.AddEditableColumn(x => x.Code)
                    .AddEditableColumn(x => x.Name)
                    .AddEditableColumn(x => x.ActiveDisplay, LisCodeAction ?? (LisCodeAction = Instance.ApplyLisCodeSort));
            }

            /// <summary>
            /// Takes its caption from resource id 13842. `ApplyLisNameSort` and
            /// `ApplyPatientStatusSort` use the same id, so those three columns show the same
            /// caption text.
            /// </summary>
            internal void ApplyLisCodeSort(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Builds the same three columns as `ConfigureLisCodeSort`, but caches its callback in
            /// `LisNameAction`. The two fields therefore hold separate delegates even though the
            /// captions match.
            /// </summary>
            internal void ConfigureLisNameSort(GridColumnConfigurator<ClientSummary> columns)
            {
                columns.AddEditableColumn(x => x.Code)
                    .AddEditableColumn(x => x.Name)
                    .AddEditableColumn(x => x.ActiveDisplay, LisNameAction ?? (LisNameAction = Instance.ApplyLisNameSort));
            }

            internal void ApplyLisNameSort(GridColumnBuilder2<ClientSummary, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds only Code and Name and passes no builder callback, so no caption is set here.
            /// </summary>
            internal void ConfigureLisLookup(GridConfigurator<ClientSummary> lookup)
            {
                lookup.AddEditableColumn(x => x.Code)
                    .AddEditableColumn(x => x.Name);
            }

            /// <summary>
            /// Sorts descending by the `ClearOrderEntry1` delegate as the primary key and then
            /// descending by `ClearOrderEntry2`. Each delegate is created once and reused on later
            /// queries.
            /// </summary>
            internal void ConfigurePatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query.OrderBy(ClearOrderEntry1 ?? (ClearOrderEntry1 = Instance.ConfigurePatientColumns), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClearOrderEntry2 ?? (ClearOrderEntry2 = Instance.ConfigurePatientFilters), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds five patient columns, each with its own cached builder. DateOfBirth is
            /// `DateTime?`, so its builder delegate has a different generic type from the four
            /// string columns.
            /// </summary>
            internal void ConfigurePatientColumns(GridColumnConfigurator<PatientModel2> columns)
            {
                columns.AddEditableColumn(x => x.Code, PatientCodeAction ?? (PatientCodeAction = Instance.ApplyPatientCodeSort2))
                    .AddEditableColumn(x => x.LastName, PatientLastNameAction ?? (PatientLastNameAction = Instance.ApplyPatientLastNameSort))
                    .AddEditableColumn(x => x.FirstName, PatientFirstNameAction ?? (PatientFirstNameAction = Instance.ApplyPatientFirstNameSort))
                    .AddEditableColumn(x => x.DateOfBirth, PatientBirthDateAction ?? (PatientBirthDateAction = Instance.ApplyPatientBirthDateSort))
                    .AddEditableColumn(x => x.StatusFormatted, PatientStatusAction ?? (PatientStatusAction = Instance.ApplyPatientStatusSort));
            }

            internal void ApplyPatientCodeSort2(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ApplyPatientLastNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ApplyPatientFirstNameSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151808));
            }

            internal void ApplyPatientBirthDateSort(GridColumnBuilder2<PatientModel2, DateTime?> column)
            {
                // Sets the caption first, then the display format. Both strings come from resource
                // ids.
                column.WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            internal void ApplyPatientStatusSort(GridColumnBuilder2<PatientModel2, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
