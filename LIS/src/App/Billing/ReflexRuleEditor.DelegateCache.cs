using System;
using DevExpress.Data;
using LIS.Express.ViewModels;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Rules.ReflexRules;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class ReflexRuleEditor
    {
        private sealed partial class ColumnDelegateCache
        {
            public static Action<GridColumnBuilder2<MedicationBaseInfoDTO, string>> medicationNameSetter;
            public static Action<GridColumnBuilder2<ClientBaseInfoDTO, string>> clientNameSetter;
            public static Action<GridColumnBuilder2<OrganismDTO, string>> organismNameSetter;
            public static Action<IQueryBuilder2<CultureQuantityDTO>> cultureQuantityInitializer;
            public static Action<GridColumnBuilder2<ReflexMicrobiologyMatchDTO, int?>> microbiologyMatchValueSetter;

            // Primary and secondary sort of the test relations share one column set: code, name
            // and the status, captioned as in the other test pickers.
            internal void AddStatusSortAscending(GridColumnConfigurator<TestSummary> columns) => AddTestColumns(columns);

            internal void AddStatusSortDescending(GridColumnConfigurator<TestSummary> columns) => AddTestColumns(columns);

            private static void AddTestColumns(GridColumnConfigurator<TestSummary> columns)
            {
                columns.AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.StatusFormatted, column => column.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth(), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void AddTestWithoutRelationsSort(GridBinder<TestWithoutRelationsDTO, TestSummary> binder)
            {
                binder.AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            internal void AddMedicationSort(GridColumnBuilder2<MedicationBaseInfoDTO, string> column) =>
                column.WithCaption(ResourceStrings.GetString2(13842));

            internal void AddClientSort(GridColumnBuilder2<ClientBaseInfoDTO, string> column) =>
                column.WithCaption(ResourceStrings.GetString2(13842));

            internal void AddOrganismSort(GridColumnBuilder2<OrganismDTO, string> column) =>
                column.WithCaption(ResourceStrings.GetString2(13842));

            // The culture quantity popup lists the quantities by code and name.
            internal void AddCultureQuantitySort(IQueryBuilder2<CultureQuantityDTO> query)
            {
                query.Include(x => x.Code).Include(x => x.Name);
            }

            internal void AddReflexMatchIdSort(GridColumnBuilder2<ReflexMicrobiologyMatchDTO, int?> column) =>
                column.FitToBestWidth();

            // A picked lookup row becomes the selected item; a null pick stays null.
            internal ClientBaseInfoDTO CloneClientBaseInfo(ClientBaseInfoDTO client) =>
                client == null ? null : new ClientBaseInfoDTO { Id = client.Id, Code = client.Code, Name = client.Name, Active = client.Active };

            internal MedicationBaseInfoDTO CloneMedicationBaseInfo(MedicationBaseInfoDTO medication) =>
                medication == null ? null : new MedicationBaseInfoDTO { Id = medication.Id, Code = medication.Code, Name = medication.Name, Active = medication.Active };

            internal ReflexMicrobiologyMatchDTO CreateReflexMicrobiologyMatch(OrganismDTO organism) =>
                organism == null ? null : new ReflexMicrobiologyMatchDTO { OrganismId = organism.Id, Organism = organism.Name };

            internal void AddClientCodeAndNameSort(GridBuilder<ClientBaseInfoDTO> grid)
            {
                grid.AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }

            internal void AddMedicationCodeAndNameSort(GridBuilder<MedicationBaseInfoDTO> grid)
            {
                grid.AddColumn(x => x.Code, null, null, null, null)
                    .AddColumn(x => x.Name, null, null, null, null);
            }

            // Panels and profiles are composites: they move through their child tests.
            internal bool IsCompositeTest(TestSummary test) => test.Type == TestType.Panel || test.Type == TestType.Profile;

            internal bool IsOtherTestType(TestSummary test) => !IsCompositeTest(test);

            internal TestSummary CreateTestById(int id) => new TestSummary { Id = id };
        }
    }
}
