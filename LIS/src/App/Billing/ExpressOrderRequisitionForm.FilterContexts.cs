/*
 * Small nested helpers of the form, each holding captured values in public fields and exposing
 * instance methods that callers pass as Func delegates to LINQ queries or run as callbacks. Most
 * are predicates comparing a candidate test, physician, reference lab or label group against the
 * stored value. Others copy data into a new object (DTO to entity, DTO to view model, label group
 * to label DTO), push history or device events into form controls, or ask a service provider for
 * patient status or a requisition's main tab. A helper's fields must be assigned before any of its
 * methods runs, because each method reads them directly. BillingSaveState.ApplyTestInfo and
 * AdditionalCopiesContext.HasSelectedTest each build another helper internally and hand its method
 * to Enumerable.FirstOrDefault or Enumerable.Any.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Copies each DTO property onto a new entity one by one, with Active set in the
            /// initializer and the rest assigned after it. A property added to both types must also
            /// be added here, or the entity keeps that property's default value.
            /// </summary>
            internal MIVITIX.Core.Domain.Data.Entities.Common.Comments.RequisitionInternalComment ToInternalCommentEntity(MIVITIX.Core.DataTransferObjects.Common.Comments.RequisitionInternalCommentDTO comment)
            {
                MIVITIX.Core.Domain.Data.Entities.Common.Comments.RequisitionInternalComment requisitionInternalComment = new MIVITIX.Core.Domain.Data.Entities.Common.Comments.RequisitionInternalComment()
                {
                    Active = comment.Active
                };
                requisitionInternalComment.Date = comment.Date;
                requisitionInternalComment.CreatedDate = comment.CreatedDate;
                requisitionInternalComment.EmployeeId = comment.EmployeeId;
                requisitionInternalComment.EmployeeName = comment.EmployeeName;
                requisitionInternalComment.Id = comment.Id;
                requisitionInternalComment.LastModifiedDate = comment.LastModifiedDate;
                requisitionInternalComment.Origin = comment.Origin;
                requisitionInternalComment.OtherUser = comment.OtherUser;
                requisitionInternalComment.RequisitionId = comment.RequisitionId;
                requisitionInternalComment.RowVersion = comment.RowVersion;
                requisitionInternalComment.Text = comment.Text;
                return requisitionInternalComment;
            }

            /// <summary>
            /// The view model's Id comes from the DTO's MedicationId. ConfirmatoryTestIds is copied
            /// into a new list with Enumerable.ToList, so the view model does not hold the DTO's
            /// sequence; ToList throws if that sequence is null.
            /// </summary>
            internal LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels.SubTabAdditionalOptionsMedicationVM ToMedicationViewModel(MIVITIX.Core.DataTransferObjects.Common.Medications.RequisitionMedicationDTO medication)
            {
                return new LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels.SubTabAdditionalOptionsMedicationVM()
                {
                    Id = medication.MedicationId,
                    Active = medication.Active,
                    Code = medication.Code,
                    Name = medication.Name,
                    Confirm = medication.Confirm,
                    ConfirmatoryTestsIds = System.Linq.Enumerable.ToList<int>(medication.ConfirmatoryTestIds)
                };
            }

            /// <summary>
            /// The line's Id becomes SpecimenTypeId and AddedByTest becomes Automatic; the other
            /// properties keep their names.
            /// </summary>
            internal MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens.RequisitionSpecimenDTO ToSpecimenDto(SpecimenTypeLine specimen)
            {
                return new MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens.RequisitionSpecimenDTO()
                {
                    Active = specimen.Active,
                    Amount = specimen.Amount,
                    Automatic = specimen.AddedByTest,
                    SpecimenTypeId = specimen.Id,
                    Code = specimen.Code,
                    Name = specimen.Name
                };
            }
        }

        /// <summary>
        /// Holds one requisition test, and its methods compare candidates against it.
        /// RequisitionTest must be set before any method is used as a predicate.
        /// </summary>
        private sealed class TestFilterContext
        {
            public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RequisitionTestDTO RequisitionTest;

            public TestFilterContext()
            {                
            }

            internal bool MatchesTestId(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
            {
                return test.Id == this.RequisitionTest.TestId;
            }

            /// <summary>
            /// The physician's Id is wrapped into a nullable that always has a value, so this
            /// returns true only when the stored PhysicianId has a value equal to it. Example:
            /// PhysicianId null and physician.Id 0 give 0 == 0 from GetValueOrDefault, but HasValue
            /// differs (true vs false), so the result is false.
            /// </summary>
            internal bool MatchesPhysician(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeOrderingPhysicianInfo physician)
            {
                int? id = new int?(physician.Id);
                int? physicianId = this.RequisitionTest.PhysicianId;
                return id.GetValueOrDefault() == physicianId.GetValueOrDefault() && id.HasValue == physicianId.HasValue;
            }

            /// <summary>
            /// The argument is the candidate child: it matches when its ParentTestId equals the
            /// stored test's TestId. A null ParentTestId never matches, even when TestId is 0.
            /// </summary>
            internal bool MatchesParentTest(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RequisitionTestDTO requisitionTest)
            {
                int? parentTestId = requisitionTest.ParentTestId;
                int testId = this.RequisitionTest.TestId;
                return parentTestId.GetValueOrDefault() == testId && parentTestId.HasValue;
            }
        }

        /// <summary>
        /// Holds the tree's test list so ApplyTestInfo can fill billing details into a test info
        /// row from the matching tree entry.
        /// </summary>
        private sealed class BillingSaveState
        {
            public System.ComponentModel.BindingList<LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo> TreeTests;

            public BillingSaveState()
            {                
            }

            internal void ApplyTestInfo(LIS.Forms.LorreDorIntegr.ViewModel.OrderRequisitionTestInfo testInfo)
            {
                ExpressOrderRequisitionForm.TestInfoContext context = new ExpressOrderRequisitionForm.TestInfoContext();
                context.TestInfo = testInfo;
                // Takes the first tree test whose Id equals testInfo.TestId; any later duplicates
                // are ignored. TreeTests must not be null, since FirstOrDefault throws on a null
                // source.
                LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo r = System.Linq.Enumerable.FirstOrDefault<LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo>(TreeTests, new System.Func<LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo, bool>(context.IsSameTest));
                // With no matching tree test, the test info is left as it was.
                if (r == null)
                    return;
                // Only these three values are overwritten: ReferenceLab, Test (from the tree's
                // TestName) and BillingType.
                context.TestInfo.ReferenceLab = r.ReferenceLab;
                context.TestInfo.Test = r.TestName;
                context.TestInfo.BillingType = r.BillingType;
            }
        }

        /// <summary>
        /// Predicate holder used by ApplyTestInfo to match tree tests by the Id of the stored test
        /// info's TestId.
        /// </summary>
        private sealed class TestInfoContext
        {
            public LIS.Forms.LorreDorIntegr.ViewModel.OrderRequisitionTestInfo TestInfo;

            public TestInfoContext()
            {                
            }

            internal bool IsSameTest(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo treeTest)
            {
                return treeTest.Id == this.TestInfo.TestId;
            }
        }

        private sealed class AdditionalCopiesContext
        {
            public LIS.Express.Controls.ExpressAdditionalCopies.ViewModels.AdditionalCopyVM AdditionalCopies;

            public AdditionalCopiesContext()
            {                
            }

            /// <summary>
            /// True when the tree test's Id occurs in AdditionalCopies.SelectedTestsId. Each call
            /// builds a fresh SelectedTestContext, Any stops at the first match, and an empty id
            /// list gives false.
            /// </summary>
            internal bool HasSelectedTest(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo treeTest)
            {
                return System.Linq.Enumerable.Any<int>(AdditionalCopies.SelectedTestsId, new System.Func<int, bool>(new ExpressOrderRequisitionForm.SelectedTestContext()
                {
                    SelectedTest = treeTest
                }.MatchesSelectedId));
            }
        }

        private sealed class SelectedTestContext
        {
            public LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo SelectedTest;

            public SelectedTestContext()
            {                
            }

            /// <summary>
            /// Compares one selected id with the stored tree test's Id; used only through
            /// HasSelectedTest's Any call.
            /// </summary>
            internal bool MatchesSelectedId(int testId)
            {
                return this.SelectedTest.Id == testId;
            }
        }

        private sealed class RequisitionTestContext
        {
            public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RequisitionTestDTO RequisitionTestDto;

            public RequisitionTestContext()
            {                
            }

            /// <summary>
            /// Compares the test info's TestId with the stored DTO's Id property.
            /// </summary>
            internal bool MatchesRequisitionTest(LIS.Forms.LorreDorIntegr.ViewModel.OrderRequisitionTestInfo testInfo)
            {
                return testInfo.TestId == RequisitionTestDto.Id;
            }
        }

        private sealed class PnPEventClosure
        {
            public ExpressOrderRequisitionForm Owner;
            public MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType EventType;
            public string EventData;
            public PnPEventClosure()
            {                
            }
            /// <summary>
            /// Forwards the stored event type and data to the documents view. documentsView is read
            /// when this runs, not when the closure is filled, and a null view means the event is
            /// dropped.
            /// </summary>
            internal void NotifyPnPEvent()
            {
                LIS.Express.Controls.ExpressOrderRequisitionDocuments.ExpressOrderRequisitionDocuments requisitionDocuments = this.Owner.documentsView;
                if (requisitionDocuments == null)
                    return;
                requisitionDocuments.OnPnPEvent(this.EventType, this.EventData);
            }
        }

        private sealed class PatientHistoryClosure
        {
            public System.Collections.Generic.List<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.PatientHistoryModel> PatientHistory;
            public ExpressOrderRequisitionForm Owner;

            public PatientHistoryClosure()
            {                
            }

            /// <summary>
            /// With one or more entries, the finder gets the list, is initialized and has history
            /// enabled. An empty list only disables history and does not clear what SetInfo
            /// received earlier. PatientHistory must not be null.
            /// </summary>
            internal void UpdatePatientHistory()
            {
                if (this.PatientHistory.Count > 0)
                {
                    this.Owner.patientFinder.SetInfo(this.PatientHistory).Initialize();
                    this.Owner.patientFinder.PatientHistoryEnabled = true;
                }
                else
                    this.Owner.patientFinder.PatientHistoryEnabled = false;
            }
        }

        private sealed class HistoryClosure
        {
            public System.Collections.Generic.List<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.RequisitionHistoryModel> RequisitionHistory;
            public ExpressOrderRequisitionForm Owner;

            public HistoryClosure()
            {                
            }

            /// <summary>
            /// Same pattern as the patient history: a non-empty list is loaded and enabled, and an
            /// empty list only disables the control.
            /// </summary>
            internal void UpdateRequisitionHistory()
            {
                if (this.RequisitionHistory.Count > 0)
                {
                    // The column-name map gets a single pair of resource strings before the
                    // history is loaded.
                    System.Collections.Generic.Dictionary<string, string> dictionary = new System.Collections.Generic.Dictionary<string, string>();
                    dictionary.Add(ResourceStrings.GetString2(160893), ResourceStrings.GetString2(399555));
                    // Cast plus ToList builds a new list typed as BaseHistory from the requisition
                    // history entries, which SetInfo receives.
                    this.Owner.backWithHistory.SetColumnNames(dictionary).SetInfo(System.Linq.Enumerable.ToList<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.BaseHistory>(System.Linq.Enumerable.Cast<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.BaseHistory>(RequisitionHistory))).Initialize();
                    Owner.backWithHistory.Enabled = true;
                }
                else
                    Owner.backWithHistory.Enabled = false;
            }
        }

        private sealed class PatientStatusContext
        {
            public int PatientId;
            public PatientStatusContext()
            {
            }
            /// <summary>
            /// Creates a PatientService through the global provider and checks in a fixed order.
            /// Blocked patient gives Stage.Opened, inactive client gives Stage.Loaded, blocked
            /// client gives Stage.Disposed, otherwise Stage.Created. The order matters: a blocked
            /// patient returns Opened with no client check, so at most three service calls are
            /// made.
            /// </summary>
            internal Stage GetPatientStatus()
            {
                MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientService instance = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientService>();
                if (instance.IsBlocked(this.PatientId))
                    return Stage.Opened;
                if (!instance.IsClientActiveByPatient(this.PatientId))
                    return Stage.Loaded;
                return instance.IsClientBlockedByPatient(this.PatientId) ? Stage.Disposed : Stage.Created;
            }
        }

        private sealed class ReferenceLabContext
        {
            public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO TestOrder;

            public ReferenceLabContext()
            {                
            }

            /// <summary>
            /// Needs both the test id to equal TestOrder.Id and the lab id to equal
            /// TestOrder.ReferenceLabId. Example: TestOrder Id 5 with ReferenceLabId null, entry
            /// TestId 5 and lab 0, gives false, because a null ReferenceLabId never matches.
            /// </summary>
            internal bool MatchesReferenceLab(MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.TestReferenceLabDTO testReferenceLab)
            {
                if (testReferenceLab.TestId == TestOrder.Id)
                {
                    int referenceLaboratoryId = testReferenceLab.ReferenceLaboratoryId;
                    int? referenceLabId = this.TestOrder.ReferenceLabId;
                    return referenceLaboratoryId == referenceLabId.GetValueOrDefault() && referenceLabId.HasValue;
                }
                return false;
            }
        }

        private sealed class IdFilter
        {
            public IReadOnlyCollection<int> TestIds;

            public IdFilter()
            {
            }

            /// <summary>
            /// IReadOnlyCollection has no Contains of its own, so this is Enumerable.Contains. That
            /// extension uses the collection's own Contains when it implements
            /// ICollection&lt;int&gt;, otherwise it scans.
            /// </summary>
            internal bool ContainsTestId(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
            {
                return this.TestIds.Contains(test.Id);
            }
        }

        private sealed class AllowedTypeContext
        {
            public IEnumerable<int> AllowedTestIds;

            public AllowedTypeContext()
            {
            }

            /// <summary>
            /// True only when the id is allowed and the test type is Cultivo_bac or Cultivo_hongos.
            /// An allowed id of any other type gives false, as does an id not in the list.
            /// </summary>
            internal bool IsAllowedTest(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
            {
                // AllowedTestIds is enumerated again on every call, so a deferred query behind it
                // runs once per tested item.
                if (this.AllowedTestIds.Contains<int>(test.Id))
                {
                    if (test.Type != MIVITIX.Core.Shared.Enums.TestType.Cultivo_bac)
                    {
                        return test.Type == MIVITIX.Core.Shared.Enums.TestType.Cultivo_hongos;
                    }
                    return true;
                }
                return false;
            }
        }

        private sealed class AllowedIdContext
        {
            public IEnumerable<int> AllowedIds;

            public AllowedIdContext()
            {
            }

            /// <summary>
            /// Plain membership test on the allowed ids, with no type condition, unlike
            /// IsAllowedTest.
            /// </summary>
            internal bool IsAllowedTestId(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
            {
                return this.AllowedIds.Contains<int>(test.Id);
            }
        }

        private sealed class LabelGroupContext
        {
            public System.Collections.Generic.List<int> GroupTestIds;
            public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> TestFilter;

            public LabelGroupContext()
            {
            }

            /// <summary>
            /// True when the group has at least one test whose Id is in GroupTestIds and its
            /// specimen type has a non-empty name.
            /// </summary>
            internal bool HasSpecimenTypeWithTests(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup labelTestGroup)
            {
                System.Collections.Generic.ICollection<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test> tests = labelTestGroup.Tests;
                System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> testFilter;
                // The IsGroupTest delegate is created on the first call and kept in TestFilter, so
                // later calls on this context reuse it.
                if ((testFilter = this.TestFilter) == null)
                {                    
                    testFilter = this.TestFilter = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(this.IsGroupTest);
                }
                if (System.Linq.Enumerable.Any<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>(tests, testFilter))
                {
                    // A null specimen type, a null name or an empty name all end at the final
                    // false.
                    string name = labelTestGroup.SpecimenType?.Name;
                    if (name != null)
                        return name.Length > 0;
                }
                return false;
            }

            internal bool IsGroupTest(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
            {
                return this.GroupTestIds.Contains(test.Id);
            }
        }

        private sealed class LabelDtoContext
        {
            public System.Collections.Generic.List<int> TestIds;
            public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> TestFilter;
            public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> LabelTestFilter;

            public LabelDtoContext()
            {
            }

            /// <summary>
            /// True when any test in the group has an Id in TestIds; an empty group or empty id
            /// list gives false.
            /// </summary>
            internal bool HasMatchingTests(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup labelTestGroup)
            {
                System.Collections.Generic.ICollection<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test> tests = labelTestGroup.Tests;
                System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> testFilter;
                
                // The IsInTestIds delegate is built once per context and kept in TestFilter for
                // later calls.
                if ((testFilter = this.TestFilter) == null)
                {                    
                    testFilter = this.TestFilter = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(this.IsInTestIds);
                }
                return System.Linq.Enumerable.Any<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>(tests, testFilter);
            }

            internal bool IsInTestIds(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
            {
                return this.TestIds.Contains(test.Id);
            }

            /// <summary>
            /// Builds a label DTO from a group, keeping only the group's tests whose Id is in
            /// TestIds.
            /// </summary>
            internal MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO ToLabelDto(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup labelTestGroup)
            {
                MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO labelDto = new MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO()
                {
                    Id = labelTestGroup.Id,
                    Name = labelTestGroup.Name
                };
                MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO labelDtolabel = labelDto;
                int labelCount;
                // A stored count of 0 becomes one label, and any other value is kept as is.
                // Example: 0 gives 1 and 3 gives 3.
                if (labelTestGroup.NumberOfLabels != 0)
                {
                    labelCount = labelTestGroup.NumberOfLabels;
                }
                else
                {
                    labelCount = 1;
                }
                labelDtolabel.NumberOfLabels = labelCount;
                // Without a label format the XML content is an empty string rather than null.
                labelDto.FormatXmlContent = labelTestGroup.LabelFormat != null ? labelTestGroup.LabelFormat.XmlContent : string.Empty;
                // Tests are filtered through LabelTestFilter, which is cached per context and does
                // the same check as IsInTestIds. Each remaining test is mapped by
                // DelegateCache.Instance.ToTestLabelTestGroupDto. That mapping delegate is stored
                // in a field reached through the DelegateCache type, so once created it is shared
                // by every context.
                labelDto.Tests = System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(System.Linq.Enumerable.Select<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(System.Linq.Enumerable.Where<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>(labelTestGroup.Tests, this.LabelTestFilter ?? (this.LabelTestFilter = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(this.IsTestInIds))), DelegateCache.TestToLabelGroupDto ?? (DelegateCache.TestToLabelGroupDto = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(DelegateCache.Instance.ToTestLabelTestGroupDto))));
                labelDto.Active = labelTestGroup.Active;
                return labelDto;
            }

            internal bool IsTestInIds(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
            {
                return this.TestIds.Contains(test.Id);
            }
        }

        private sealed class ChildTestContext
        {
            public LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo ParentTest;

            public ChildTestContext()
            {                
            }

            /// <summary>
            /// Matches only direct children of the stored parent, meaning ParentId equals its Id,
            /// and skips cancelled children.
            /// </summary>
            internal bool IsActiveChild(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo childTest)
            {
                return childTest.ParentId == this.ParentTest.Id && !childTest.Cancelled;
            }
        }

        private sealed class MainTabContext
        {
            public int RequisitionId;

            public MainTabContext()
            {                
            }

            /// <summary>
            /// Creates a RequisitionService through the global provider, returns the main tab DTO
            /// for RequisitionId, and disposes the service on leaving the using block, including
            /// when the call throws.
            /// </summary>
            internal MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionMainTabDTO GetMainTab()
            {
                using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService instance = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService>())
                    return instance.GetMainTabDTO(this.RequisitionId);
            }
        }

        private sealed partial class AutomaticTestFilter
        {
            public IEnumerable<int> SelectedIds;

            public AutomaticTestFilter()
            {                
            }
        }
    }
}
