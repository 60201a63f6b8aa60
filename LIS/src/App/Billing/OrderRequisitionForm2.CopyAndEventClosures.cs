/*
 * Small helper classes for the order requisition form. Each one holds a few fields that the caller
 * sets, then exposes one method that serves as a predicate, a converter, a data loader or a
 * deferred UI action. The converters build DTOs and view models from fee, test and label-group
 * data, looking up values that the source objects lack by id. The loaders get main-tab data,
 * additional copies and patient status through services, and the binders push history lists into
 * the form's controls, turning them on or off depending on whether the list is empty. The input
 * fields must be assigned before the method runs, because none of these methods checks its input
 * fields for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
  internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, System.IDisposable
  {
    private sealed partial class CommentsSnapshot
    {
      /// <summary>
      /// Copies the fee view model field by field. CptCode is the only value it doesn't carry, so
      /// that one comes from TravelFee.GetById(fee.TravelFeeId). That means one lookup per fee, and
      /// its result is dereferenced with no null check.
      /// </summary>
      internal MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO ToTravelFeeOrderDto(LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels.TravelFeeVM fee)
      {
        return new MIVITIX.Core.DataTransferObjects.Billing.TravelFees.M2MBillingTravelFeeOrderDTO
        {
          Id = fee.Id,
          TravelFeeId = fee.TravelFeeId,
          OrderId = fee.OrderId,
          Code = fee.Code,
          Name = fee.Name,
          Type = fee.Type,
          CptCode = TravelFee.GetById(fee.TravelFeeId).CptCode,
          BillingUnits = fee.BillingUnits,
          Active = fee.Active
        };
      }

      /// <summary>
      /// Price is read from Test.GetById(test.Id) instead of from the tree node.
      /// OrderingPhysicianId becomes null when the node has no TreeOrderingPhysicianInfo.
      /// </summary>
      internal LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.TestViewModel ToInvoiceTestViewModel(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo test)
      {
        return new LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels.TestViewModel
        {
          Id = test.Id,
          Code = test.Code,
          OrderingPhysicianId = test.TreeOrderingPhysicianInfo?.Id,
          ParentId = test.ParentId,
          TestType = test.TestType,
          Price = Test.GetById(test.Id).Price,
          Level = test.Level
        };
      }
    }

    /// <summary>
    /// Both fields must be set before GetRequisitionCopies is called, and the lookup uses the
    /// presenter's current requisitionId.
    /// </summary>
    private sealed class CopiesRequestContext
    {
      public MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService requisitionService;
      public OrderRequisitionForm2 presenter;

      public CopiesRequestContext()
      {
      }

      /// <summary>
      /// Reads requisitionId.Value, so the presenter must already hold a requisition id. ToList
      /// runs the service query once, here, instead of leaving it deferred.
      /// </summary>
      internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies.AdditionalCopyOrderRequisitionDTO> GetRequisitionCopies()
      {
        return System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies.AdditionalCopyOrderRequisitionDTO>(requisitionService.GetAdditionalCopiesByRequisition(presenter.requisitionId.Value));
      }
    }

    /// <summary>
    /// Order-side counterpart of CopiesRequestContext: orderService and presenter must both be set
    /// before GetOrderCopies.
    /// </summary>
    private sealed class CopyRequestHolder
    {
      public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService;
      public OrderRequisitionForm2 presenter;

      public CopyRequestHolder()
      {
      }

      internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies.AdditionalCopyOrderRequisitionDTO> GetOrderCopies()
      {
        // Reads orderId.Value, so an order id must be present; the result is materialised right
        // away.
        return System.Linq.Enumerable.ToList<MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies.AdditionalCopyOrderRequisitionDTO>(orderService.GetAdditionalCopiesByOrder(presenter.orderId.Value));
      }
    }

    private sealed class CopyItemContext
    {
      public LIS.Express.Controls.ExpressAdditionalCopies.ViewModels.AdditionalCopyVM copyViewModel;

      public CopyItemContext()
      {
      }

      /// <summary>
      /// True when any id in copyViewModel.SelectedTestsId equals test.Id. An empty selection gives
      /// false. A new TestIdMatcher is built for each call so the id comparison has the test to
      /// compare against.
      /// </summary>
      internal bool HasSelectedTest(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo test)
      {
        TestIdMatcher matcher = new TestIdMatcher();
        matcher.testInfo = test;
        return System.Linq.Enumerable.Any<int>(copyViewModel.SelectedTestsId, new System.Func<int, bool>(matcher.MatchesId));
      }
    }

    private sealed class TestIdMatcher
    {
      public LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo testInfo;

      public TestIdMatcher()
      {
      }

      /// <summary>
      /// Plain id equality between the held tree test and the candidate id.
      /// </summary>
      internal bool MatchesId(int id)
      {
        return testInfo.Id == id;
      }
    }

    private sealed class BarcodeEventClosure
    {
      public OrderRequisitionForm2 presenter;
      public MIVITIX.LIS.Zebra.Scanners.Enums.PnPEventType eventType;
      public string eventData;

      public BarcodeEventClosure()
      {
      }

      /// <summary>
      /// Forwards the stored event type and data to the presenter's documents control. The call is
      /// skipped when documentsControl is null, but presenter itself must be set.
      /// </summary>
      internal void RaisePnPEvent()
      {
        presenter.documentsControl?.OnPnPEvent(eventType, eventData);
      }
    }

    private sealed class PatientHistoryBinder
    {
      public System.Collections.Generic.List<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.PatientHistoryModel> histories;
      public OrderRequisitionForm2 owner;

      public PatientHistoryBinder()
      {
      }

      /// <summary>
      /// With at least one entry, the list is loaded with SetInfo and then Initialize, and history
      /// is enabled. An empty list only disables history and leaves whatever the finder already
      /// held. A null list throws at Count.
      /// </summary>
      internal void BindPatientHistory()
      {
        if (histories.Count > 0)
        {
          owner.patientFinder.SetInfo(histories).Initialize();
          owner.patientFinder.PatientHistoryEnabled = true;
        }
        else
        {
          owner.patientFinder.PatientHistoryEnabled = false;
        }
      }
    }

    private sealed class OrderHistoryBinder
    {
      public System.Collections.Generic.List<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.OrderHistoryModel> histories;
      public OrderRequisitionForm2 owner;

      public OrderHistoryBinder()
      {
      }

      /// <summary>
      /// Same rule as BindPatientHistory: a non-empty list fills and enables backWithHistory, and
      /// an empty one only disables it.
      /// </summary>
      internal void BindOrderHistory()
      {
        if (histories.Count > 0)
        {
          // A one-entry column-name map built from two resource strings, handed over before
          // SetInfo in the chained call.
          System.Collections.Generic.Dictionary<string, string> columnNames = new System.Collections.Generic.Dictionary<string, string>();
          columnNames.Add(ResourceStrings.GetString2(160893), ResourceStrings.GetString2(399555));
          // The histories are cast to BaseHistory and copied into a new list because SetInfo takes
          // the base type. The chain runs SetColumnNames, then SetInfo, then Initialize.
          owner.backWithHistory.SetColumnNames(columnNames).SetInfo(System.Linq.Enumerable.ToList<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.BaseHistory>(System.Linq.Enumerable.Cast<LIS.Express.Controls.ExpressBackWithHistory.HistoryModels.BaseHistory>(histories))).Initialize();
          owner.backWithHistory.Enabled = true;
        }
        else
        {
          owner.backWithHistory.Enabled = false;
        }
      }
    }

    private sealed class ReferenceLabMatcher
    {
      public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO testOrder;

      public ReferenceLabMatcher()
      {
      }

      internal bool MatchesReferenceLab(MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs.TestReferenceLabDTO referenceLab)
      {
        // Both ids must agree. The same test offered by a different reference lab does not match.
        return referenceLab.TestId == testOrder.Id && referenceLab.ReferenceLaboratoryId == testOrder.ReferenceLabId;
      }
    }

    private sealed class RequisitionIdFilter
    {
      public System.Collections.Generic.IReadOnlyCollection<int> testIds;

      public RequisitionIdFilter()
      {
      }

      internal bool ContainsTestId(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
      {
        // Membership test against testIds.
        return testIds.Contains(test.Id);
      }
    }

    private sealed class DuplicateCheckState
    {
      public System.Collections.Generic.IEnumerable<int> allowedTestIds;

      public DuplicateCheckState()
      {
      }

      /// <summary>
      /// True only for tests whose id is in allowedTestIds and whose type is Panel or Group. For
      /// example, an allowed test of any other type gives false, and a Panel outside the set also
      /// gives false.
      /// </summary>
      internal bool IsOrderableTest(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
      {
        if (allowedTestIds.Contains(test.Id))
          return test.Type == MIVITIX.Core.Shared.Enums.TestType.Panel || test.Type == MIVITIX.Core.Shared.Enums.TestType.Group;
        return false;
      }
    }

    private sealed class AllowedTestIdFilter
    {
      public System.Collections.Generic.IEnumerable<int> allowedTestIds;

      public AllowedTestIdFilter()
      {
      }

      internal bool IsAllowedTest(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
      {
        // Only checks membership in allowedTestIds, without the Panel/Group restriction of
        // IsOrderableTest.
        return allowedTestIds.Contains(test.Id);
      }
    }

    private sealed class LabelGroupFilter
    {
      public System.Collections.Generic.List<int> testIdList;
      public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> testPredicate;

      public LabelGroupFilter()
      {
      }

      /// <summary>
      /// True only when the group contains at least one test from testIdList and its specimen type
      /// has a non-empty name. A null specimen type, a null name or an empty name all give false.
      /// </summary>
      internal bool HasSpecimenTypeForTests(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup group)
      {
        System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> predicate;
        // The predicate over IsInTestIdList is created on the first call and kept in
        // testPredicate, so the same delegate is reused for every later group.
        if ((predicate = testPredicate) == null)
        {
          predicate = testPredicate = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(IsInTestIdList);
        }
        if (group.Tests.Any(predicate))
        {
          if (group.SpecimenType?.Name != null)
            return group.SpecimenType.Name.Length > 0;
        }
        return false;
      }

      internal bool IsInTestIdList(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
      {
        // testIdList is a List, so each check scans it linearly.
        return testIdList.Contains(test.Id);
      }
    }

    private sealed class LabelFilter
    {
      public System.Collections.Generic.List<int> testIdSet;
      public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> testPredicate;
      public System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool> includedTestPredicate;

      public LabelFilter()
      {
      }

      internal bool HasIncludedTests(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup group)
      {
        // Lazily creates and caches the IsIncludedTestId predicate in testPredicate. True when any
        // test in the group has an id in testIdSet.
        return group.Tests.Any(testPredicate ?? (testPredicate = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(IsIncludedTestId)));
      }

      internal bool IsIncludedTestId(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
      {
        return testIdSet.Contains(test.Id);
      }

      /// <summary>
      /// Builds a label DTO limited to the requested tests. Only tests whose id is in testIdSet are
      /// kept, each one is mapped through the shared converter cached on DelegateCache, and the
      /// result is materialised into a list.
      /// </summary>
      internal MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO ToLabelDto(MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup labelGroup)
      {
        return new MIVITIX.Core.DataTransferObjects.Common.Labels.LabelDTO
        {
          Id = labelGroup.Id,
          Name = labelGroup.Name,
          NumberOfLabels = labelGroup.NumberOfLabels != 0 ? labelGroup.NumberOfLabels : 1,
          FormatXmlContent = labelGroup.LabelFormat == null ? string.Empty : labelGroup.LabelFormat.XmlContent,
          Tests = System.Linq.Enumerable.Select<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(System.Linq.Enumerable.Where<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test>(labelGroup.Tests, includedTestPredicate ?? (includedTestPredicate = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, bool>(IsLabelTestIncluded))), DelegateCache.ToTestLabelGroup ?? (DelegateCache.ToTestLabelGroup = new System.Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test, MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(DelegateCache.Instance.ToTestLabelTestGroupDto))).ToList<MIVITIX.Core.DataTransferObjects.Common.Labels.TestLabelTestGroupDTO>(),
          Active = labelGroup.Active
        };
      }

      /// <summary>
      /// Same check as IsIncludedTestId but cached separately, in includedTestPredicate, for the
      /// Tests filter in ToLabelDto.
      /// </summary>
      internal bool IsLabelTestIncluded(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test)
      {
        return testIdSet.Contains(test.Id);
      }
    }

    private sealed class ChildTestFinder
    {
      public LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo parentTest;

      public ChildTestFinder()
      {
      }

      /// <summary>
      /// Matches only direct children, where ParentId equals the parent's Id, and excludes
      /// cancelled ones. Grandchildren never match.
      /// </summary>
      internal bool IsActiveChildOf(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo child)
      {
        if (child.ParentId == parentTest.Id)
          return !child.Cancelled;
        return false;
      }
    }

    private sealed class MainTabContext
    {
      public int orderId;

      public MainTabContext()
      {
      }

      internal MIVITIX.Core.DataTransferObjects.OrderEntry.Orders.OrderMainTabDTO LoadOrderMainTab()
      {
        // A fresh OrderService is created from the provider service on each call and disposed by
        // the using block once GetMainTabDTO returns.
        using (MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService>())
        {
          return orderService.GetMainTabDTO(orderId);
        }
      }
    }

    private sealed class MainTabState
    {
      public int requisitionId;

      public MainTabState()
      {
      }

      internal MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionMainTabDTO LoadRequisitionMainTab()
      {
        // Creates a RequisitionService from the provider service for this call and returns the
        // main-tab data for requisitionId.
        return GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<RequisitionService>().GetMainTabDTO(requisitionId);
      }
    }

    private sealed class PatientQueryClosure
    {
      public int patientId;

      public PatientQueryClosure()
      {
      }

      /// <summary>
      /// Checks run in a fixed order and the first one that matches decides. A blocked patient
      /// gives Opened even when the client is also inactive; otherwise an inactive client gives
      /// Loaded, then a blocked client gives Disposed, and Created only when all three checks pass.
      /// This takes up to three service calls.
      /// </summary>
      internal Stage GetPatientStatus()
      {
        PatientService patientService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<PatientService>();
        if (patientService.IsBlocked(patientId))
          return Stage.Opened;
        if (!patientService.IsClientActiveByPatient(patientId))
          return Stage.Loaded;
        if (patientService.IsClientBlockedByPatient(patientId))
          return Stage.Disposed;
        return Stage.Created;
      }
    }

    private sealed class AutoSelectionMatcher
    {
      public System.Collections.Generic.IEnumerable<int> selectedIds;

      public AutoSelectionMatcher()
      {
      }

      /// <summary>
      /// Tests with EnteredManually set never count. Any other test counts when its id appears in
      /// selectedIds, so an empty selection gives false.
      /// </summary>
      internal bool HasAutomaticSelection(LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo test)
      {
        TestIdEqualityFilter filter = new TestIdEqualityFilter();
        filter.testInfo = test;
        if (!filter.testInfo.EnteredManually)
          return System.Linq.Enumerable.Any<int>(selectedIds, new System.Func<int, bool>(filter.MatchesTestId));
        return false;
      }
    }

    private sealed class TestIdEqualityFilter
    {
      public LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo testInfo;

      public TestIdEqualityFilter()
      {
      }

      internal bool MatchesTestId(int id)
      {
        return id == testInfo.Id;
      }
    }

    private sealed class OrderTestConverter
    {
      public System.Collections.Generic.IEnumerable<int> selectedIds;
      public int confirmatoryMedicationOwnerId;

      public OrderTestConverter()
      {
      }

      /// <summary>
      /// True when any id in selectedIds equals the test order's Id; a new matcher is built per
      /// call.
      /// </summary>
      internal bool IsSelected(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO testOrder)
      {
        TestOrderIdMatcher2 matcher = new TestOrderIdMatcher2();
        matcher.testOrder = testOrder;
        return System.Linq.Enumerable.Any<int>(selectedIds, new System.Func<int, bool>(matcher.MatchesTestOrderId));
      }

      /// <summary>
      /// Builds a top-level node (Level 0) flagged as not entered manually. That is the flag
      /// HasAutomaticSelection requires, so such nodes can be matched there. Every node converted
      /// by one instance receives the same confirmatoryMedicationOwnerId.
      /// </summary>
      internal LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo ToTreeTestInfo(MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO test)
      {
        return new LIS.Express.Controls.ExpressTestsTree.ViewModels.TreeTestInfo
        {
          Id = test.Id,
          Code = test.Code,
          TestName = test.Name,
          ReferenceLab = test.ReferenceLab,
          LimitedCoverage = test.LimitedCoverage,
          OrderEntryAlert = test.OrderEntryAlert,
          EnteredManually = false,
          ConfirmatoryMedicationIdOwner = confirmatoryMedicationOwnerId,
          ChildrenIds = test.ChildrenIds,
          TestType = test.Type,
          BillingType = test.BillingType,
          Level = 0,
          HasAOEs = test.HasAOEs
        };
      }
    }

    private sealed class TestOrderIdMatcher2
    {
      public MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.TestOrderRequisitionDTO testOrder;

      public TestOrderIdMatcher2()
      {
      }

      /// <summary>
      /// Plain id equality against the held test order.
      /// </summary>
      internal bool MatchesTestOrderId(int id)
      {
        return id == testOrder.Id;
      }
    }
  }
}
