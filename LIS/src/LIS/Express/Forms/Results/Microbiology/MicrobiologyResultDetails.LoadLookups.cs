/*
 * Lets the user pick collection sites, findings and procedures for a microbiology result through a
 * shared relation search dialog, then brings the form's in-memory lists in line with the picked
 * items. Each method follows the same order: show a splash while the dialog is built, close it
 * before the dialog appears, hand the dialog the ids already on the form, and on OK map the
 * dialog's active items to DTOs under a second splash. Collection sites are replaced wholesale,
 * while findings and procedures are diffed by id so that entries already present stay as they are.
 * Each method then raises its own change event so that listeners can refresh.
 */
#nullable enable
using App.Billing;
using AutoMapper;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using LIS.Express.Controls;
using LIS.Express.ViewModels;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails : ExpressControlBase
    {
        private void LoadCollectionSites(Expression<Func<CollectionSiteDTO, bool>>? filter = null)
        {
            var scope = new CollectionSiteLoadScope();
            // The filter is kept on the scope object, whose sort method is what gets passed to the
            // dialog.
            scope.Filter = filter;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(249171), false, false, ParentFormState.Locked);
            using (var dialog = new RelationSearchForm())
            {
                // The splash is closed before the modal dialog is shown, because the splash opens
                // with the parent form locked.
                SplashHelper.CloseSplash(true);
                // The ids of the sites already on the form are handed to the dialog as its source
                // list.
                List<int> source = (from c in collectionSites
                                    select c.Id).ToList();
                IRelationDiagram relation = dialog.ShowSearchDialog<CollectionSiteDTO, CollectionSiteGlassDTO, CollectionSiteEditForm>(source, ResourceStrings.GetString2(17771), scope.ApplyCollectionSiteSort, false);
                // Any result other than OK leaves the list untouched and raises no event.
                if (WinFormsHelpers.ShowDialogTracked(dialog, ParentForm) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    List<CollectionSiteGlassDTO> list = relation.GetActiveItems<CollectionSiteGlassDTO>().ToList();
                    // The list is cleared and refilled, so sites the user dropped disappear and
                    // the remaining ones are rebuilt from the dialog's items.
                    collectionSites.Clear();
                    foreach (CollectionSiteGlassDTO item in list)
                    {
                        collectionSites.Add(LISMapper.Instance.Mapper.Map<CollectionSiteDTO>(item));
                    }

                    // Unlike findings and procedures, this event fires after every OK, even when
                    // the selection did not change.
                    collectionSiteListHandlers?.Invoke(collectionSites, EventArgs.Empty);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private void LoadFindings(Expression<Func<FindingDTO, bool>>? filter = null)
        {
            var scope = new FindingLoadScope();
            scope.FindingFilterExpression = filter;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(246745), false, false, ParentFormState.Locked);
            using (var dialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);
                // Only the Finding ids are passed in, so the preliminary result data of each entry
                // stays out of the dialog.
                List<int> source = (from c1 in findingPreliminaryResults
                                    select c1.Finding.Id).ToList();
                IRelationDiagram relation = dialog.ShowSearchDialog<FindingDTO, FindingSource, FindingEditForm>(source, ResourceStrings.GetString2(17331), scope.SortFindings, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, ParentForm) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    List<FindingSource> list = relation.GetActiveItems<FindingSource>().ToList();
                    List<int> currentIds = (from c1 in findingPreliminaryResults
                                         select c1.Finding.Id).ToList();
                    // Worked example: the form holds findings {1,2,3} and the dialog returns
                    // {2,3,4}. Then removedIds is {1} and ids is {4}, while 2 and 3 keep their
                    // existing preliminary result entries unchanged.
                    List<int> removedIds = currentIds.Except(from c in list
                                                     select c.Id).ToList();
                    List<int> ids = (from c in list
                                     select c.Id).Except(currentIds).ToList();
                    foreach (int removedFindingId in removedIds)
                    {
                        int id = removedFindingId;
                        // Only the first entry with this finding id is removed on each pass, and
                        // Except has already made removedIds distinct.
                        FindingPreliminaryResultDetails? findingPreliminaryResultDetails = findingPreliminaryResults.FirstOrDefault((FindingPreliminaryResultDetails c) => c.Finding.Id! == id);
                        if (findingPreliminaryResultDetails != null)
                        {
                            findingPreliminaryResults.Remove(findingPreliminaryResultDetails);
                        }
                    }

                    if (ids.Any())
                    {
                        // Only the newly selected items are mapped, and each becomes an active
                        // preliminary result with no other data set.
                        foreach (FindingSource item in list.Where((FindingSource c) => ids.Contains(c.Id)))
                        {
                            FindingDTO finding = LISMapper.Instance.Mapper.Map<FindingDTO>(item);
                            findingPreliminaryResults.Add(new FindingPreliminaryResultDetails
                            {
                                Finding = finding,
                                Active = true
                            });
                        }
                    }

                    // Listeners are notified only when the set of findings actually changed.
                    if (removedIds.Any() || ids.Any())
                    {
                        findingListHandlers?.Invoke(findingPreliminaryResults, EventArgs.Empty);
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private void LoadProcedures(Expression<Func<ProcedureDTO, bool>>? filter = null)
        {
            var scope = new ProcedureLoadScope();
            scope.ProcedureFilterExpression = filter;
            SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(246784), false, false, ParentFormState.Locked);
            using (var dialog = new RelationSearchForm())
            {
                SplashHelper.CloseSplash(true);
                List<int> source = (from c in microbiologyResults
                                    select c.Procedure.Id).ToList();
                // Procedures are matched on Procedure.Id, so the action date and employee of
                // existing entries survive the round trip.
                IRelationDiagram relation = dialog.ShowSearchDialog<ProcedureDTO, ProcedureGlassDTO, ProcedureForm>(source, ResourceStrings.GetString2(17398), scope.SortProcedures, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, ParentForm) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, ParentFormState.Locked);
                    List<ProcedureGlassDTO> list = relation.GetActiveItems<ProcedureGlassDTO>().ToList();
                    List<int> currentIds = (from c in microbiologyResults
                                         select c.Procedure.Id).ToList();
                    // The same diff as for findings applies: ids on the form but not in the dialog
                    // are removed, and ids in the dialog but not on the form are added.
                    List<int> removedIds = currentIds.Except(from c in list
                                                     select c.Id).ToList();
                    List<int> ids = (from c in list
                                     select c.Id).Except(currentIds).ToList();
                    foreach (int removedProcedureId in removedIds)
                    {
                        int id = removedProcedureId;
                        ProcedureAction? procedureAction = microbiologyResults.FirstOrDefault((ProcedureAction c) => c.Procedure.Id == id);
                        if (procedureAction != null)
                        {
                            microbiologyResults.Remove(procedureAction);
                        }
                    }

                    if (ids.Any())
                    {
                        // The current user is looked up only when something is being added. If
                        // there is no user id, new procedures get a null employee.
                        int? employeeId = UserAuthenticator.CurrentUserId;
                        EmployeeDto? employee = null;
                        if (employeeId.HasValue)
                        {
                            // employeesById caches lookups across calls. A null result is stored
                            // as well, so a user with no employee record is not fetched again.
                            if (!employeesById.TryGetValue(employeeId.Value, out employee))
                            {
                                using (IBasicOperationService<EmployeeDto> basicOperationService = providerService.CreateBasicOperationService<EmployeeDto>())
                                {
                                    // GetAll loads every employee and the match is done in memory.
                                    // The service is disposed as soon as the lookup ends.
                                    employee = basicOperationService.GetAll().FirstOrDefault((e) => e.Id == employeeId.Value);
                                    employeesById[employeeId.Value] = employee;
                                }
                            }
                        }

                        foreach (ProcedureGlassDTO item in list.Where((c) => ids.Contains(c.Id)))
                        {
                            // Each new procedure is stamped with its own call to the current UTC
                            // time, and all procedures in the batch share the same employee.
                            ProcedureDTO procedure = LISMapper.Instance.Mapper.Map<ProcedureDTO>(item);
                            microbiologyResults.Add(new ProcedureAction
                            {
                                Procedure = procedure,
                                ActionDate = DateTime.UtcNow,
                                Employee = employee,
                                Active = true
                            });
                        }
                    }

                    if (removedIds.Any() || ids.Any())
                    {
                        // As with findings, this event is raised only when procedures were added
                        // or removed.
                        procedureEntriesChanged?.Invoke(microbiologyResults, EventArgs.Empty);
                    }
                    // The splash opened after OK is closed only once the lists and events are
                    // done.
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
