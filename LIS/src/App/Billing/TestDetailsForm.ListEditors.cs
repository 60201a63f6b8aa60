/*
 * Lets the user edit two kinds of links to tests, clients marked frequent and confirmatory
 * medications, through a modal relation search dialog, and fills the department and location
 * lookups with active records. Both edit methods follow the same sequence: show a splash while
 * current links load on a background task, close it before the modal dialog opens, then reopen it
 * while the chosen ids are saved on a background task. If the dialog does not return OK, nothing
 * is saved and the method returns, with the splash already closed. The two load methods build the
 * same `Active` filter expression and then bind, clear and load their lookup control in that
 * order.
 */
using LIS.Express.Forms.MasterFiles.Tests;
using LIS.Express.ViewModels;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{

    internal partial class TestDetailsForm : EntityEditForm
    {
        private async void EditClientFrequentTests()
        {
            var frequentTestAccessor = new ClientFrequentTestAccessor();

            // With no rows selected the method returns before any splash is shown, so no splash is
            // left open.
            if (!grid.HasSelectedRows2(false)) return;

            frequentTestAccessor.TestGrids = GetSelectedTestGrids().ToList();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            using (var relationSearchForm = new RelationSearchForm())
            {
                IEnumerable<int> clientIds = Enumerable.Empty<int>();

                // TestId stays 0 whenever more than one test grid is selected; only a single
                // selection identifies one test.
                frequentTestAccessor.TestId = 0;

                // Current client links are loaded only for a single test. For example, with two
                // selected grids clientIds stays empty and no load call is made.
                if (frequentTestAccessor.TestGrids.Count() == 1)
                {
                    frequentTestAccessor.TestId = frequentTestAccessor.TestGrids.Select(DelegateCache.Instance.GetTestGridId).Single();

                    clientIds = await Task.Run(() =>
                    {
                        return frequentTestAccessor.GetClientFrequentTests();
                    });
                }

                var relationDiagram = relationSearchForm.ShowSearchDialog<MIVITIX.Core.DataTransferObjects.OrderEntry.Clients.ClientDTO, LIS.Express.ViewModels.ClientGlassDTO, ClientEditForm>(clientIds, ResourceStrings.GetString2(368847), DelegateCache.Instance.ApplyClientSort, false);

                // The splash must close before the modal dialog is shown, or it would stay on
                // screen while the user makes a selection.
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(relationSearchForm,
                                        this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges);

                frequentTestAccessor.FrequentTestIds = relationDiagram.GetSelectedIds().ToList();

                // Repeats the single-grid test from the load step. One grid saves through
                // UpdateClientFrequentTests with the stored TestId. Several grids save through
                // AddClientFrequentTests instead.
                if (frequentTestAccessor.TestGrids.Count() == 1)
                {
                    await Task.Run(() =>
                    {
                        frequentTestAccessor.UpdateClientFrequentTests();
                    });
                }
                else
                {
                    await Task.Run(() =>
                    {
                        frequentTestAccessor.AddClientFrequentTests();
                    });
                }

                SplashHelper.CloseSplash(true);
            }
        }

        private async void EditConfirmatoryMedications()
        {
            var medicationAccessor = new ConfirmatoryMedicationAccessor();

            // Without a RowLimit value there is no test id to attach medications to, so the method
            // returns before any splash is shown.
            if (!RowLimit.HasValue) return;

            medicationAccessor.TestId = RowLimit.Value;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

            using (var relationSearchForm = new RelationSearchForm())
            {
                var medications = await Task.Run(() =>
                {
                    return medicationAccessor.GetConfirmatoryMedications();
                });

                // The medication ids are taken from the loaded confirmatory medications and passed
                // to the dialog as a list.
                var relationDiagram = relationSearchForm.ShowSearchDialog<MIVITIX.Core.DataTransferObjects.Common.Medications.MedicationBaseInfoDTO, MedicationModel2, MedicationEditForm>(medications.Select(DelegateCache.Instance.GetMedicationId).ToList(), ResourceStrings.GetString2(17459), DelegateCache.Instance.ConfigureMedicationQuery, false);

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(relationSearchForm,
                                        this) != DialogResult.OK) return;

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges);

                // The chosen ids are copied to a list before the background save, so the save
                // works on a fixed set of ids.
                medicationAccessor.MedicationIds = relationDiagram.GetSelectedIds().ToList();

                await Task.Run(() =>
                {
                    medicationAccessor.UpdateConfirmatoryMedications();
                });

                SplashHelper.CloseSplash(true);
            }
        }

        private async Task LoadDepartmentsAsync()
        {
            var departmentFilter = new DepartmentFilterClosure();

            departmentServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<DepartmentServices>();

            var mappedEntities = departmentServices.GetFullyMappedEntities();

            // The following lines build the predicate `d => d.Active` at run time. They read the
            // `get_Active` accessor declared on LISDTO and apply it to a DepartmentDTO parameter,
            // whose name comes from a resource string.
            var parameter = Expression.Parameter(typeof(DepartmentDTO), ResourceStrings.GetString2(6503));

            // Only departments whose Active property is true are kept for the filter closure.
            departmentFilter.Departments = mappedEntities.Where(
                Expression.Lambda<Func<DepartmentDTO, bool>>(
                    Expression.Property(parameter, typeof(LISDTO).GetMethod("get_Active", new Type[] { }))
                    , parameter));

            var paginator = departmentLookUp
                .SetFormType(
                    typeof(DataGridBindings))
                .BindList<DepartmentDTO>(departmentFilter.ApplyDepartmentFilters);

            // The lookup is bound to its list source first, then cleared, and only then loaded, so
            // the load runs against the new binding.
            departmentLookUp.Delete();

            await departmentLookUp.LoadAsync();
        }

        private async Task LoadLocationsAsync()
        {
            var locationFilter = new LocationFilterClosure();

            locationServices = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<LocationServices>();

            var mappedEntities = locationServices.GetFullyMappedEntities();

            var parameter = Expression.Parameter(typeof(LocationDTO), ResourceStrings.GetString2(6503));

            // Same `Active` predicate as for departments, built against LocationDTO.
            locationFilter.Locations = mappedEntities.Where(
                Expression.Lambda<Func<LocationDTO, bool>>(
                    Expression.Property(parameter, typeof(LISDTO).GetMethod("get_Active", new Type[] { }))
                    , parameter));

            var paginator = limitSelector
                .SetFormType(
                    typeof(LocationEditForm))
                .BindList<LocationDTO>(locationFilter.ApplyLocationFilters);

            // Clears the selector after binding and before the awaited load, the same order used
            // for departments.
            limitSelector.Delete();

            await limitSelector.LoadAsync();
        }
    }

}
