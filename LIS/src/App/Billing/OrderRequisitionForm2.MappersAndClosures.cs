/*
 * Nested helpers for the order requisition form. There are two kinds. Mappers in DelegateCache
 * build new DTOs and view models from fee, CPT-link, comment and medication data. Small holder
 * classes keep one or two public fields and expose instance methods that are passed on as
 * predicates or parameterless callbacks. Callers must set the fields before the method runs.
 * Several holders read from a shared state object or from Parent when invoked, so they see the
 * values current at that moment, not those present when the holder was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.Common.Medications;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Classes

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Only Id, Code and CptCodes are copied; any other property keeps its default. A null
            /// CptCodes becomes an empty list, so the clone always has a list. The ?? assignment
            /// creates the CloneCptCode delegate on the first call and reuses it afterwards, so
            /// each link is cloned rather than shared.
            /// </summary>
            internal AditionalFeeDTO CloneAdditionalFee2(AditionalFeeDTO fee)
            {
                return new AditionalFeeDTO
                {
                    Id = fee.Id,
                    Code = fee.Code,
                    CptCodes = fee.CptCodes == null
                        ? Enumerable.Empty<M2MAditionalFeeCptCodeDTO>().ToList()
                        : fee.CptCodes.Select(CloneCptFeeLink ?? (CloneCptFeeLink = Instance.CloneCptCode)).ToList()
                };
            }

            /// <summary>
            /// Builds a new link object from six properties. Editing a cloned fee's links therefore
            /// leaves the source fee's link objects untouched.
            /// </summary>
            internal M2MAditionalFeeCptCodeDTO CloneCptCode(M2MAditionalFeeCptCodeDTO cptCode)
            {
                return new M2MAditionalFeeCptCodeDTO
                {
                    Id = cptCode.Id,
                    Active = cptCode.Active,
                    BillingCptCodeId = cptCode.BillingCptCodeId,
                    BillingAditionalFeeId = cptCode.BillingAditionalFeeId,
                    Price = cptCode.Price,
                    Quantity = cptCode.Quantity
                };
            }

            /// <summary>
            /// Unlike ToOrderInternalCommentWithOrder, Id is forced to 0 and OrderId is never
            /// assigned, so the result carries no identity from the source. RowVersion and the
            /// audit fields are still copied.
            /// </summary>
            internal OrderInternalComment ToOrderInternalComment(RequisitionInternalCommentDTO comment)
            {
                return new OrderInternalComment
                {
                    Active = comment.Active,
                    Date = comment.Date,
                    CreatedDate = comment.CreatedDate,
                    EmployeeId = comment.EmployeeId,
                    EmployeeName = comment.EmployeeName,
                    Id = 0,
                    LastModifiedDate = comment.LastModifiedDate,
                    Origin = comment.Origin,
                    OtherUser = comment.OtherUser,
                    RowVersion = comment.RowVersion,
                    Text = comment.Text
                };
            }

            /// <summary>
            /// Keeps the source's Id and OrderId. Use this mapper when the comment already belongs
            /// to an order and its identity must survive the mapping.
            /// </summary>
            internal OrderInternalComment ToOrderInternalCommentWithOrder(OrderInternalCommentDTO comment)
            {
                return new OrderInternalComment
                {
                    Active = comment.Active,
                    Date = comment.Date,
                    CreatedDate = comment.CreatedDate,
                    EmployeeId = comment.EmployeeId,
                    EmployeeName = comment.EmployeeName,
                    Id = comment.Id,
                    LastModifiedDate = comment.LastModifiedDate,
                    Origin = comment.Origin,
                    OtherUser = comment.OtherUser,
                    OrderId = comment.OrderId,
                    RowVersion = comment.RowVersion,
                    Text = comment.Text
                };
            }

            /// <summary>
            /// Id is taken from MedicationId, not from any row id on the DTO. ToList gives the view
            /// model its own list of confirmatory test ids. A null ConfirmatoryTestIds would make
            /// ToList throw ArgumentNullException.
            /// </summary>
            internal SubTabAdditionalOptionsMedicationVM ToRequisitionMedicationVM(RequisitionMedicationDTO medication)
            {
                return new SubTabAdditionalOptionsMedicationVM
                {
                    Id = medication.MedicationId,
                    Active = medication.Active,
                    Code = medication.Code,
                    Name = medication.Name,
                    Confirm = medication.Confirm,
                    ConfirmatoryTestsIds = medication.ConfirmatoryTestIds.ToList()
                };
            }

            /// <summary>
            /// Same field mapping as ToRequisitionMedicationVM, but for order medications. If the
            /// view model changes, keep both mappers in step so requisitions and orders show
            /// medications the same way.
            /// </summary>
            internal SubTabAdditionalOptionsMedicationVM ToOrderMedicationVM2(OrderMedicationDTO medication)
            {
                return new SubTabAdditionalOptionsMedicationVM
                {
                    Id = medication.MedicationId,
                    Active = medication.Active,
                    Code = medication.Code,
                    Name = medication.Name,
                    Confirm = medication.Confirm,
                    ConfirmatoryTestsIds = medication.ConfirmatoryTestIds.ToList()
                };
            }
        }

        /// <summary>
        /// Holds the id for a physician lookup predicate. Set PhysicianId before passing
        /// IsActivePhysician to a LINQ query.
        /// </summary>
        private sealed class PhysicianIdFilter
        {
            public int PhysicianId;
            public PhysicianIdFilter() { }

            /// <summary>
            /// A match needs both the id and Active. For example, with PhysicianId 7, a physician
            /// with Id 7 and Active false yields false, the same as a physician with a different
            /// id.
            /// </summary>
            internal bool IsActivePhysician(PhysicianDTO physician)
            {
                if (physician.Id == PhysicianId)
                {
                    return physician.Active;
                }
                return false;
            }
        }

        private sealed class OrderTestMatcher
        {
            public M2MOrderTestDTO OrderTest;
            public OrderTestMatcher() { }

            /// <summary>
            /// Matches on the order test's TestId, like the other matchers in this file.
            /// </summary>
            internal bool MatchesTestInfo(OrderRequisitionTestInfo testInfo)
            {
                // OrderTest must be assigned first; if it is null, this throws
                // NullReferenceException.
                return testInfo.TestId == OrderTest.TestId;
            }
        }

        /// <summary>
        /// Binds a RequisitionService and a main-tab DTO so the save can run later as a
        /// parameterless call returning an int.
        /// </summary>
        private sealed class CancellationRequisitionHolder
        {
            public RequisitionService Service;
            public RequisitionMainTabDTO MainTab;
            public CancellationRequisitionHolder() { }

            internal int SaveRequisitionMain()
            {
                // Passes null as the first argument and true as the third, and returns whatever
                // int SetRequisitionMain produces.
                return Service.SetRequisitionMain(null, MainTab, true);
            }
        }

        /// <summary>
        /// Shared holder for an order id. AbnStatusSetter keeps a reference to this object rather
        /// than a copy, so setting OrderId after the setter is built changes which order gets
        /// updated.
        /// </summary>
        private sealed class InsertAlertContext
        {
            public int OrderId;
            public InsertAlertContext() { }
        }

        private sealed class AbnStatusSetter
        {
            public AbnService Abn;
            public InsertAlertContext OrderIdState;
            public AbnStatusSetter() { }

            internal void MarkAbnStatusUpdated()
            {
                // UpdateOrderAbnStatus takes a list, so the single id is wrapped in a one-element
                // list. The status is always set to Pending.
                Abn.UpdateOrderAbnStatus(new[] { OrderIdState.OrderId }.ToList(), ABNStatus.Pending);
            }
        }

        /// <summary>
        /// Order id holder shared by reference with AbnStatusAccessor. Its value is read on each
        /// accessor call.
        /// </summary>
        private sealed class AbnStatusOrderIdHolder
        {
            public int OrderId;
            public AbnStatusOrderIdHolder() { }
        }

        private sealed class AbnStatusAccessor
        {
            public AbnService Abn;
            public AbnStatusOrderIdHolder OrderIdState;
            public AbnStatusAccessor() { }

            internal ABNStatus GetAbnStatus()
            {
                return Abn.GetOrderAbnStatus(OrderIdState.OrderId);
            }

            /// <summary>
            /// UpdateAbnStatus and UpdateAbnStatusAlternate make the same call. Both set Pending
            /// for the one order held in OrderIdState.
            /// </summary>
            internal void UpdateAbnStatus()
            {
                Abn.UpdateOrderAbnStatus(new[] { OrderIdState.OrderId }.ToList(), ABNStatus.Pending);
            }

            internal void UpdateAbnStatusAlternate()
            {
                Abn.UpdateOrderAbnStatus(new[] { OrderIdState.OrderId }.ToList(), ABNStatus.Pending);
            }
        }

        /// <summary>
        /// ClientId is fixed when the lookup is set up. PickerContext, by contrast, reads the
        /// client id from the parent form's header on every call.
        /// </summary>
        private sealed class ClientTestLookup
        {
            public TestService TestService;
            public int ClientId;
            public ClientTestLookup() { }

            internal IEnumerable<int> GetClientTestIds()
            {
                return TestService.GetClientTestById(ClientId);
            }
        }

        private sealed class PickerContext
        {
            public TestService TestService;
            public OrderRequisitionForm2 Parent;
            public PickerContext() { }

            internal IEnumerable<int> GetClientBlankTestIds()
            {
                // Reads Parent.requisitionHeader.ClientId at call time, so it follows later header
                // changes. The header must be non-null when this runs.
                return TestService.GetClientBlankRequisitionTestById(Parent.requisitionHeader.ClientId);
            }

            internal TestOrderRequisitionDTO FindTestOrderRequisition(int testId)
            {
                var filter = new TestOrderIdFilter();
                filter.TestOrderId = testId;
                // SingleOrDefault returns null when no test has this Id and throws
                // InvalidOperationException when two or more share it.
                // FindTestOrderRequisitionAlternate gives the same result through
                // TestOrderIdMatcher.
                return Parent.requisitionTests.SingleOrDefault(filter.MatchesTestOrderIdFilter);
            }

            internal TestOrderRequisitionDTO FindTestOrderRequisitionAlternate(int testId)
            {
                var matcher = new TestOrderIdMatcher();
                matcher.TestOrderId = testId;
                return Parent.requisitionTests.SingleOrDefault(matcher.MatchesTestOrderId);
            }
        }

        /// <summary>
        /// Predicate holder that matches TestOrderRequisitionDTO.Id against TestOrderId.
        /// </summary>
        private sealed class TestOrderIdFilter
        {
            public int TestOrderId;
            public TestOrderIdFilter() { }

            internal bool MatchesTestOrderIdFilter(TestOrderRequisitionDTO test)
            {
                return test.Id == TestOrderId;
            }
        }

        /// <summary>
        /// Same comparison as TestOrderIdFilter, kept as a separate class for
        /// FindTestOrderRequisitionAlternate.
        /// </summary>
        private sealed class TestOrderIdMatcher
        {
            public int TestOrderId;
            public TestOrderIdMatcher() { }

            internal bool MatchesTestOrderId(TestOrderRequisitionDTO test)
            {
                return test.Id == TestOrderId;
            }
        }

        /// <summary>
        /// Predicates keyed on one order-test row. Each compares a different property of OrderTest,
        /// so OrderTest must be set before any of them is used.
        /// </summary>
        private sealed class M2MTestRow
        {
            public M2MOrderTestDTO OrderTest;
            public M2MTestRow() { }

            internal bool MatchesOrderTestId(TestOrderRequisitionDTO test)
            {
                // Compares the candidate's own Id with OrderTest.TestId, not with the order test's
                // Id.
                return test.Id == OrderTest.TestId;
            }

            internal bool MatchesPhysician(TreeOrderingPhysicianInfo physician)
            {
                return physician.Id == OrderTest.PhysicianId;
            }

            internal bool MatchesParentTest(M2MOrderTestDTO test)
            {
                // Finds child rows. For example, with OrderTest.TestId 12, any row whose
                // ParentTestId is 12 matches.
                return test.ParentTestId == OrderTest.TestId;
            }
        }

        /// <summary>
        /// Same three checks as M2MTestRow, applied to a RequisitionTestDTO: test id, ordering
        /// physician, and children by ParentTestId.
        /// </summary>
        private sealed class RequisitionTestFilter
        {
            public RequisitionTestDTO RequisitionTest;
            public RequisitionTestFilter() { }

            internal bool MatchesRequisitionTestId(TestOrderRequisitionDTO test)
            {
                return test.Id == RequisitionTest.TestId;
            }

            internal bool MatchesRequisitionPhysician(TreeOrderingPhysicianInfo physician)
            {
                return physician.Id == RequisitionTest.PhysicianId;
            }

            internal bool MatchesRequisitionParentTest(RequisitionTestDTO test)
            {
                return test.ParentTestId == RequisitionTest.TestId;
            }
        }

        private sealed class TestInfoAssigner
        {
            public BindingList<TreeTestInfo> TestInfos;
            public TestInfoAssigner() { }

            /// <summary>
            /// A TestInfoMatcher is used because the predicate needs the test info being filled.
            /// Only the first tree test with the same TestId is used.
            /// </summary>
            internal void FillReferenceLabInfo(OrderRequisitionTestInfo testInfo)
            {
                var matcher = new TestInfoMatcher();
                matcher.TestInfo = testInfo;
                var treeTest = TestInfos.FirstOrDefault(matcher.MatchesTreeTestId);
                // When nothing matches, testInfo is left as it was. Otherwise ReferenceLab, Test
                // (from TestName) and BillingType are overwritten in place on the caller's object.
                if (treeTest != null)
                {
                    matcher.TestInfo.ReferenceLab = treeTest.ReferenceLab;
                    matcher.TestInfo.Test = treeTest.TestName;
                    matcher.TestInfo.BillingType = treeTest.BillingType;
                }
            }
        }

        private sealed class TestInfoMatcher
        {
            public OrderRequisitionTestInfo TestInfo;
            public TestInfoMatcher() { }

            internal bool MatchesTreeTestId(TreeTestInfo treeTest)
            {
                return treeTest.Id == TestInfo.TestId;
            }
        }

        private sealed partial class CommentsSnapshot
        {
            /// <summary>
            /// Holds the billing and test services used for lookups by id.
            /// </summary>
            public DiagnosisService Diagnosis;
            public AditionalFeeService AdditionalFee;
            public TravelFeeService TravelFee;
            public TestService Test;
            public CommentsSnapshot() { }

            internal DiagnosisDTO GetDiagnosis(int diagnosisId)
            {
                return Diagnosis.GetById(diagnosisId);
            }

            internal AditionalFeeDTO GetAdditionalFee(AdditionalFeeVM fee)
            {
                // Looks the fee up by the view model's AdditionalFeeId and returns the service's
                // result unchanged.
                return AdditionalFee.GetById(fee.AdditionalFeeId);
            }
        }

        #endregion
    }
}
