/*
 * Supplies the grid column and sort setups used by billing order lookups for tests, clients and
 * patients. Binder methods add plain Code and Name columns. Query methods attach a primary and a
 * secondary ordering, each driven by a configurator method that adds editable columns. Some of
 * those columns pass a builder method that sets a localized caption or display format. Each cached
 * method delegate is bound to the shared Instance the first time it is needed and stored in a
 * static field, so later calls reuse the same delegate object.
 */
using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;

namespace App.Billing
{
    internal partial class BillingOrderActions : GridEditForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Static slots for delegates bound to Instance methods. Each starts null and is filled
            /// by the first ?? assignment that reads it, after which the stored delegate is reused.
            /// The A/B pairs serve the primary and secondary client orderings.
            /// </summary>
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientGlassResetterA;
            public static Action<GridColumnConfigurator<ClientGlassDTO>> ClientGlassResetterB;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassStringSetterA;
            public static Action<GridColumnBuilder2<ClientGlassDTO, string>> ClientGlassStringSetterB;
            /// <summary>
            /// Patient counterparts: A and B hold the configurators for the primary and secondary
            /// orderings. The string setters A to D and the date setter hold the builders for code,
            /// last name, first name, status and birth date.
            /// </summary>
            public static Action<GridColumnConfigurator<PatientModel2>> PatientGlassResetterA;
            public static Action<GridColumnConfigurator<PatientModel2>> PatientGlassResetterB;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterA;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterB;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterC;
            public static Action<GridColumnBuilder2<PatientModel2, System.DateTime?>> PatientGlassDateSetter;
            public static Action<GridColumnBuilder2<PatientModel2, string>> PatientGlassStringSetterD;
            /// <summary>
            /// Adds Code then Name columns for tests, with every other option argument left null.
            /// </summary>
            internal void ConfigureTestDtoSort(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Both the primary and the secondary ordering are requested in descending order. On
            /// the first call ClientGlassResetterA is null, so ApplyClientGlassSort is bound to
            /// Instance, stored and passed; later calls pass the stored delegate directly.
            /// </summary>
            internal void ConfigureClientGlassSort(IDtoQuery<ClientDTO, ClientGlassDTO> query)
            {
                query
                    .OrderBy(ClientGlassResetterA ?? (ClientGlassResetterA = Instance.ApplyClientGlassSort), ColumnSortOrder.Descending)
                    .ThenOrderBy(ClientGlassResetterB ?? (ClientGlassResetterB = Instance.ApplyClientGlassSecondarySort), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and StatusFormatted as editable columns. Only the status column gets
            /// a builder, which supplies its caption, and all three share the same null, false and
            /// Priority2.None options.
            /// </summary>
            internal void ApplyClientGlassSort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientGlassStringSetterA ?? (ClientGlassStringSetterA = Instance.ForStatusColumn), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// The caption comes from resource 13842, the same string used for the patient status
            /// column.
            /// </summary>
            internal void ForStatusColumn(GridColumnBuilder2<ClientGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Configures the same three columns as ApplyClientGlassSort but caches its status
            /// builder in its own field, so the two orderings keep separate delegates.
            /// </summary>
            internal void ApplyClientGlassSecondarySort(GridColumnConfigurator<ClientGlassDTO> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, ClientGlassStringSetterB ?? (ClientGlassStringSetterB = Instance.ForStatusColumnSecondary), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Uses the same caption resource as ForStatusColumn, so a change to the client status
            /// caption belongs in both.
            /// </summary>
            internal void ForStatusColumnSecondary(GridColumnBuilder2<ClientGlassDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Code then Name columns for the client binder, mirroring the test setup.
            /// </summary>
            internal void BuildClientCodeNameSort(GridBinder<ClientDTO, ClientGlassDTO> binder)
            {
                binder
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// Follows the client query pattern: ApplyPatientCodeSort drives the primary descending
            /// ordering and ConfigureLisColumns the secondary one, each cached on first use.
            /// </summary>
            internal void ConfigurePatientSort(IDtoQuery<PatientDTO, PatientModel2> query)
            {
                query
                    .OrderBy(PatientGlassResetterA ?? (PatientGlassResetterA = Instance.ApplyPatientCodeSort), ColumnSortOrder.Descending)
                    .ThenOrderBy(PatientGlassResetterB ?? (PatientGlassResetterB = Instance.ConfigureLisColumns), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds five editable columns in the order code, last name, first name, birth date,
            /// status, each with its own cached builder. The birth date column is typed DateTime?,
            /// so its builder takes the nullable type.
            /// </summary>
            internal void ApplyPatientCodeSort(GridColumnConfigurator<PatientModel2> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, PatientGlassStringSetterA ?? (PatientGlassStringSetterA = Instance.ForPatientCode), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.LastName, PatientGlassStringSetterB ?? (PatientGlassStringSetterB = Instance.ForPatientLastName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.FirstName, PatientGlassStringSetterC ?? (PatientGlassStringSetterC = Instance.ForPatientFirstName), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<System.DateTime?>(x => x.DateOfBirth, PatientGlassDateSetter ?? (PatientGlassDateSetter = Instance.ForPatientBirthDate), null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, PatientGlassStringSetterD ?? (PatientGlassStringSetterD = Instance.ForPatientStatus), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            /// <summary>
            /// Sets the code column caption from resource 160893; the last and first name builders
            /// below follow the same single-call pattern.
            /// </summary>
            internal void ForPatientCode(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(160893));
            }

            internal void ForPatientLastName(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151852));
            }

            internal void ForPatientFirstName(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151808));
            }

            /// <summary>
            /// Birth date is the only column that sets a display format as well as a caption, both
            /// read from resource strings in one chained call.
            /// </summary>
            internal void ForPatientBirthDate(GridColumnBuilder2<PatientModel2, System.DateTime?> builder)
            {
                builder
                    .WithCaption(ResourceStrings.GetString2(106938))
                    .WithDisplayFormat(ResourceStrings.GetString2(13978));
            }

            /// <summary>
            /// The status caption shares resource 13842 with both client status builders.
            /// </summary>
            internal void ForPatientStatus(GridColumnBuilder2<PatientModel2, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }
        }
    }
}
