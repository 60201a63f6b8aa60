/*
 * Groups small helper objects that the test details form uses to load and save a test's related
 * data through the test service. Each object holds its inputs in public fields that must be filled
 * before its method runs. Most read related records keyed by the owning form's RowLimit value and
 * reduce them to integer ids, or write an id array back with the matching Update call. MoveContext
 * builds test-to-test links, which ParentLinkContext or CultureLinkContext then save through the
 * service and test id held by their MoveContext.
 */
using System.Collections.Generic;
using System.Linq;
using LIS.Express.Forms.MasterFiles.Tests;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;

namespace App.Billing
{
    internal partial class TestDetailsForm : EntityEditForm
    {
        private sealed partial class WorksheetNameFilter
        {
            /// <summary>
            /// Binds the editor to the worksheets list and shows each worksheet by Name while
            /// storing its Id as the selected value. It adds Code, Name and ActiveDisplay columns;
            /// the last takes its caption through a delegate from DelegateCache.Instance rather
            /// than a plain header.
            /// </summary>
            internal void ApplyWorksheetFilter(LookupEditor<WorksheetDTO> editor)
            {
                // The calls are chained, so each setter acts on what SetSource returns; display
                // and value members are passed as property paths built from the lambdas.
                editor.SetSource(worksheets, null, ResourceStrings.GetString2(82514))
                    .SetDisplayMember(ExpressionHelper.GetExpressionPath<WorksheetDTO, string>(worksheet => worksheet.Name))
                    .SetValueMember(ExpressionHelper.GetExpressionPath<WorksheetDTO, int>(worksheet => worksheet.Id))
                    .AddColumn<string>(worksheet => worksheet.Code, null, null, null, null)
                    .AddColumn<string>(worksheet => worksheet.Name, null, null, null, null)
                    .AddColumn<string>(worksheet => worksheet.ActiveDisplay, DelegateCache.Instance.ApplyWorksheetCaption, null, null, null);
            }
        }

        /// <summary>
        /// Carries the saved test details so their id can be stamped onto CPT code links.
        /// </summary>
        private sealed class SaveContext
        {
            public TestDetails details;

            /// <summary>
            /// Overwrites TestId on the given link with details.Id, so details must be assigned
            /// before this runs; any existing TestId is replaced, not checked.
            /// </summary>
            internal void SetTestId(M2MBillingCptCodeTestDTO testCptCode)
            {
                testCptCode.TestId = details.Id;
            }
        }

        /// <summary>
        /// Pairs one comment DTO with the service that stores it.
        /// </summary>
        private sealed class CommentUpdater
        {
            public TestService service;
            public TestCommentDTO comment;

            /// <summary>
            /// Sends the whole comment object in a single UpdateComments call; nothing is filtered
            /// or merged here.
            /// </summary>
            internal void SaveComments()
            {
                service.UpdateComments(comment);
            }
        }

        /// <summary>
        /// Loads and saves the antibiotic groups linked to the test identified by
        /// owner.RowLimit.Value.
        /// </summary>
        private sealed class AntibioticGroupSync
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] groupIds;

            /// <summary>
            /// Queries the groups for that key and projects each to its id with a selector from
            /// DelegateCache.Instance, building a new list on each call; no rows give an empty
            /// list.
            /// </summary>
            internal List<int> GetAntibioticGroupIds()
            {
                return service.GetAntibioticsGroups(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetAntibioticGroupId)
                    .ToList();
            }

            /// <summary>
            /// Passes groupIds as the new set for the same key; groupIds must be set first, and the
            /// key is read again at save time.
            /// </summary>
            internal void SaveAntibioticGroups()
            {
                service.UpdateAntibioticGroups(owner.RowLimit.Value, groupIds);
            }
        }

        /// <summary>
        /// Builds and reads test-to-test relations around the test in testGrid.
        /// </summary>
        private sealed class MoveContext
        {
            public TestService TestService;
            public ITestService service;
            public TestGrid testGrid;

            /// <summary>
            /// Returns the ids of tests linked under testGrid.Id as children.
            /// </summary>
            internal List<int> GetChildIds()
            {
                return service.GetChildren(testGrid.Id)
                    .Select(DelegateCache.Instance.GetChildId)
                    .ToList();
            }

            /// <summary>
            /// Returns the ids of tests that hold testGrid.Id as a child.
            /// </summary>
            internal List<int> GetOwnerIds()
            {
                return service.GetOwners(testGrid.Id)
                    .Select(DelegateCache.Instance.GetOwnerId)
                    .ToList();
            }

            /// <summary>
            /// Makes testGrid the owner and the view model's test the child, keeping its ParentId
            /// and the given position. Example: testGrid.Id 7, viewModel.Id 12, ordinalNumber 3
            /// gives OwnerId 7, ChildId 12, OrdinalNumber 3.
            /// </summary>
            internal TestTestDTO CreateChildRelation(TestTestViewModel viewModel, int ordinalNumber)
            {
                return new TestTestDTO { OwnerId = testGrid.Id, ChildId = viewModel.Id, ParentId = viewModel.ParentId, OrdinalNumber = ordinalNumber, Active = viewModel.ActiveRelation };
            }

            /// <summary>
            /// Reverses the direction, so with the same numbers OwnerId is 12 and ChildId is 7;
            /// only the two ids and Active are set on this DTO.
            /// </summary>
            internal TestTestDTO CreateOwnerRelation(TestTestViewModel viewModel, int ordinalNumber)
            {
                return new TestTestDTO { OwnerId = viewModel.Id, ChildId = testGrid.Id, Active = viewModel.ActiveRelation };
            }
        }

        /// <summary>
        /// Holds the child relations to store for the test in moveContext.
        /// </summary>
        private sealed class ParentLinkContext
        {
            public List<TestTestDTO> children;
            public MoveContext moveContext;

            /// <summary>
            /// Reaches the service and test id through moveContext, so moveContext and its fields
            /// must be set before this call.
            /// </summary>
            internal void SaveTestChildren()
            {
                moveContext.service.UpdateTestChildren(moveContext.testGrid.Id, children);
            }
        }

        /// <summary>
        /// Holds the owner relations to store for the test in moveContext.
        /// </summary>
        private sealed class CultureLinkContext
        {
            public List<TestTestDTO> owners;
            public MoveContext moveContext;

            /// <summary>
            /// Writes owners for moveContext.testGrid.Id through the same service, with the same
            /// need for a filled moveContext.
            /// </summary>
            internal void SaveTestOwners()
            {
                moveContext.service.UpdateTestOwners(moveContext.testGrid.Id, owners);
            }
        }

        /// <summary>
        /// Loads and saves culture quantity links keyed by owner.RowLimit.Value.
        /// </summary>
        private sealed class CultureMoveContext
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] quantityIds;

            internal List<int> GetCultureQuantityIds()
            {
                // Reduces each returned quantity to its id with a selector from
                // DelegateCache.Instance.
                return service.GetCultureQuantities(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetCultureQuantityId)
                    .ToList();
            }

            internal void SaveCultureQuantities()
            {
                // Sends quantityIds for the current key; the array must be assigned first.
                service.UpdateCultureQuantities(owner.RowLimit.Value, quantityIds);
            }
        }

        /// <summary>
        /// Loads and saves finding links keyed by owner.RowLimit.Value, in the same get-ids and
        /// update shape.
        /// </summary>
        private sealed class FindingSync
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] findingIds;

            internal List<int> GetFindingIds()
            {
                return service.GetFindings(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetFindingId)
                    .ToList();
            }

            internal void SaveFindings()
            {
                service.UpdateFindings(owner.RowLimit.Value, findingIds);
            }
        }

        /// <summary>
        /// Loads and saves organism group links keyed by owner.RowLimit.Value.
        /// </summary>
        private sealed class OrganismGroupSync
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] organismGroupIds;

            internal List<int> GetOrganismGroupIds()
            {
                return service.GetOrganismGroups(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetOrganismGroupId)
                    .ToList();
            }

            internal void SaveOrganismGroups()
            {
                service.UpdateOrganismGroups(owner.RowLimit.Value, organismGroupIds);
            }
        }

        /// <summary>
        /// Loads and saves pathology prefix links keyed by owner.RowLimit.Value.
        /// </summary>
        private sealed class PathologyPrefixContext
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] prefixIds;

            internal List<int> GetPathologyPrefixIds()
            {
                return service.GetPathologyPrefixes(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetPathologyId)
                    .ToList();
            }

            internal void SavePathologyPrefixes()
            {
                service.UpdatePathologyPrefixes(owner.RowLimit.Value, prefixIds);
            }
        }

        /// <summary>
        /// Loads and saves procedure links keyed by owner.RowLimit.Value.
        /// </summary>
        private sealed class ProcedureContext
        {
            public TestDetailsForm Owner;
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public int[] procedureIds;

            internal List<int> GetProcedureIds()
            {
                return service.GetProcedures(owner.RowLimit.Value)
                    .Select(DelegateCache.Instance.GetProcedureId)
                    .ToList();
            }

            internal void SaveProcedures()
            {
                service.UpdateProcedures(owner.RowLimit.Value, procedureIds);
            }
        }

        /// <summary>
        /// Reads and writes the time range schedule for the test keyed by owner.RowLimit.Value.
        /// </summary>
        private sealed class ScheduleSync
        {
            public TestService TestService;
            public ITestService service;
            public TestDetailsForm owner;
            public TimeRangeEditorForm schedule;

            internal TimeRangeDTO GetSchedule()
            {
                // Returns the service's TimeRangeDTO as is, with no conversion.
                return service.GetSchedule(owner.RowLimit.Value);
            }

            internal void SaveSchedule()
            {
                // Converts the editor's selected range through owner.ToTimeRangeDto before saving,
                // so both schedule and owner must be set.
                service.UpdateSchedule(owner.RowLimit.Value, owner.ToTimeRangeDto(schedule.SelectedTimeRange));
            }
        }

        private sealed partial class SourceContext
        {
            /// <summary>
            /// Inputs for the source step: the service, the form and the source ids to write.
            /// </summary>
            public ITestService TestService;
            public TestDetailsForm Owner;
            public int[] SourceIds;
        }
    }
}
