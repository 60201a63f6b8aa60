/*
 * Provides the order requisition form's small helper methods, each shaped to serve as a LINQ
 * predicate, key selector, label formatter or projection. Two methods load data through services
 * created by the provider service in the global configuration. Each service lives only for a
 * single call. The other members read nothing but their argument and return a flag, an id, a
 * joined string or a new DTO or view model. The class holds no fields, so the methods can be
 * called in any order and reused freely.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common.LabelTestGroups;
using MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns only active label test groups, with their specimen type, tests and label
            /// format loaded in the same query. That way callers can reach those navigation
            /// properties after the service is gone.
            /// </summary>
            internal List<LabelTestGroup> GetActiveLabelTestGroups()
            {
                // The using block disposes the service when the method returns, so the query must
                // be fully run inside it.
                using (var b = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<LabelTestGroupService>())
                {
                    // ToList runs the query here, inside the using block, so the returned list
                    // holds loaded objects rather than a deferred query over a disposed service.
                    var m = b.GetAllEntities()
                        .Where(c => c.Active)
                        .Include(c => c.SpecimenType)
                        .Include(c => c.Tests)
                        .Include(c => c.LabelFormat)
                        .ToList();
                    return m;
                }
            }

            /// <summary>
            /// Loads every test-to-reference-lab record into a list. The service is disposed before
            /// the list is returned.
            /// </summary>
            internal List<TestReferenceLabDTO> GetTestReferenceLabs()
            {
                using (var b = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestReferenceLabServices>())
                {
                    return b.GetAll().ToList();
                }
            }

            internal int GetIdentifiedItemId(TestDefinition item) => item.Id;

            /// <summary>
            /// True when the item lists no child ids, which marks a leaf in the requisition test
            /// hierarchy.
            /// </summary>
            internal bool HasNoChildren(TestOrderRequisitionDTO item) => !item.ChildrenIds.Any();

            /// <summary>
            /// Builds the display text as the code, then a resource separator, then the name.
            /// </summary>
            internal string FormatTestOrderLabel(TestOrderRequisitionDTO item) => item.Code + ResourceStrings.GetString2(112334) + item.Name;

            internal int SelectItemId(TestDefinition item) => item.Id;

            /// <summary>
            /// Returns true when the order entry alert text is non-null and non-empty. Callers
            /// therefore keep the items that do carry an alert.
            /// </summary>
            internal bool HasNoOrderEntryAlert(TestOrderRequisitionDTO item) => !string.IsNullOrEmpty(item.OrderEntryAlert);

            internal MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens.SpecimenType GetSpecimenType(LabelTestGroup group) => group.SpecimenType;

            /// <summary>
            /// Projects a test entity into a lightweight DTO. Only the id, code, names and active
            /// flag are copied.
            /// </summary>
            internal TestLabelTestGroupDTO ToTestLabelTestGroupDto(MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test test) => new TestLabelTestGroupDTO
            {
                Id = test.Id,
                Code = test.Code,
                Name = test.Name,
                AbbreviatedName = test.AbbreviatedName,
                Active = test.Active
            };

            /// <summary>
            /// Level 0 marks a root row in the tests tree; deeper rows sit under a profile or
            /// package.
            /// </summary>
            internal bool IsTopLevelTest(TreeTestInfo item) => item.Level == 0;

            internal int GetTreeTestId(TreeTestInfo item) => item.Id;

            /// <summary>
            /// Only Profile counts here; Package tests return false.
            /// </summary>
            internal bool IsSpecialTestType(TreeTestInfo item) => item.TestType == TestType.Profile;

            internal int GetTreeTestIdentifier(TreeTestInfo test) => test.Id;

            internal bool IsTestInactive(RequisitionTestDTO item) => !item.TestActive;

            /// <summary>
            /// Copies a requisition specimen into an order specimen. Amount goes into the DTO's
            /// Ammount property, and Automatic is passed through unchanged.
            /// </summary>
            internal OrderSpecimenDTO ToOrderSpecimenDto(RequisitionSpecimenDTO item) => new OrderSpecimenDTO
            {
                Ammount = item.Amount,
                Automatic = item.Automatic,
                Code = item.Code,
                Name = item.Name,
                SpecimenTypeId = item.SpecimenTypeId
            };

            internal bool IsTreeTestInactive(TreeTestInfo test) => !test.TestActive;

            /// <summary>
            /// Builds the label as the test name, a resource string, the code and a closing
            /// resource string.
            /// </summary>
            internal string FormatTreeTestLabel(TreeTestInfo test) => test.TestName + ResourceStrings.GetString2(399550) + test.Code + ResourceStrings.GetString2(105926);

            /// <summary>
            /// Joins the two strings with a resource separator between them.
            /// </summary>
            internal string JoinWithSeparator(string first, string second) => first + ResourceStrings.GetString2(145930) + second;

            /// <summary>
            /// True only for charges in Withhold status.
            /// </summary>
            internal bool HasFixedChargeStatus(ChargeViewModel item) => item.Status == BillingChargeStatus.Withhold;

            /// <summary>
            /// A charge qualifies when it is either Withhold or ReadyForBilled. Any other status is
            /// excluded.
            /// </summary>
            internal bool IsChargePayable(ChargeViewModel item) => item.Status == BillingChargeStatus.Withhold || item.Status == BillingChargeStatus.ReadyForBilled;

            /// <summary>
            /// True for any test type other than Package and Profile. For example, a plain single
            /// test passes, while a Profile fails.
            /// </summary>
            internal bool IsOrdinaryTestOrder(TestOrderRequisitionDTO test) => test.Type != TestType.Package && test.Type != TestType.Profile;

            /// <summary>
            /// Applies the same rule as IsOrdinaryTestOrder.
            /// </summary>
            internal bool IsStandardTestOrder(TestOrderRequisitionDTO test) => test.Type != TestType.Package && test.Type != TestType.Profile;

            /// <summary>
            /// Unlike IsSpecialTestType, this matches Package and not Profile.
            /// </summary>
            internal bool IsSpecialTestOrder(TestOrderRequisitionDTO test) => test.Type == TestType.Package;

            /// <summary>
            /// Keeps specimen lines that were entered by hand rather than added because a test
            /// required them.
            /// </summary>
            internal bool IsNotAddedByTest(SpecimenTypeLine item) => !item.AddedByTest;

            internal int GetTreeTestIdValue(TreeTestInfo item) => item.Id;

            internal int GetOrderingPhysicianId(TreeOrderingPhysicianInfo physician) => physician.Id;

            /// <summary>
            /// Selects tree rows that are neither Package nor Profile.
            /// </summary>
            internal bool IsSelectableTestType(TreeTestInfo item) => item.TestType != TestType.Package && item.TestType != TestType.Profile;

            internal int GetTreeTestNumber(TreeTestInfo item) => item.Id;

            internal int GetTreeTestRowId(TreeTestInfo item) => item.Id;

            /// <summary>
            /// Meant for groups produced by GroupBy, which always hold at least one element. A
            /// group of 1 returns false, and a group of 2 or more returns true.
            /// </summary>
            internal bool HasMultipleTestsInGroup(IGrouping<int, TreeTestInfo> group) => group.Count() != 1;

            internal bool HasAoeQuestions(TreeTestInfo item) => item.HasAOEs;

            /// <summary>
            /// Maps a specimen line to an order specimen. AddedByTest becomes Automatic, and the
            /// line's Id becomes SpecimenTypeId.
            /// </summary>
            internal OrderSpecimenDTO ToOrderSpecimenDtoFromItem(SpecimenTypeLine specimen) => new OrderSpecimenDTO
            {
                Active = specimen.Active,
                Ammount = specimen.Amount,
                Automatic = specimen.AddedByTest,
                SpecimenTypeId = specimen.Id,
                Code = specimen.Code,
                Name = specimen.Name
            };

            /// <summary>
            /// Uses the same field mapping as ToOrderSpecimenDtoFromItem, but produces a
            /// requisition specimen and writes Amount.
            /// </summary>
            internal RequisitionSpecimenDTO ToRequisitionSpecimenDto(SpecimenTypeLine specimen) => new RequisitionSpecimenDTO
            {
                Active = specimen.Active,
                Amount = specimen.Amount,
                Automatic = specimen.AddedByTest,
                SpecimenTypeId = specimen.Id,
                Code = specimen.Code,
                Name = specimen.Name
            };

            /// <summary>
            /// Level 0 identifies a test ordered directly, not one included through a parent.
            /// </summary>
            internal bool IsTopLevelOrderTest(M2MOrderTestDTO test) => test.Level == 0;

            internal string GetOrderTestName(M2MOrderTestDTO test) => test.TestName;

            internal bool IsRootOrderTest(M2MOrderTestDTO test) => test.Level == 0;

            internal string GetRootOrderTestName(M2MOrderTestDTO test) => test.TestName;

            internal int GetBillingPosition(PatientBillingInformationDTO item) => item.Position;

            internal bool HasAbnNotice(TreeTestInfo item) => item.HasABN;

            internal int GetBillingPositionOrder(PatientBillingInformationDTO item) => item.Position;

            internal bool TreeTestRequiresAbn(TreeTestInfo item) => item.HasABN;

            internal int GetTreeTestIdentity(TreeTestInfo item) => item.Id;

            /// <summary>
            /// Used as a filter that drops null entries before they are projected or dereferenced.
            /// </summary>
            internal bool IsRequisitionPresent(TestOrderRequisitionDTO item) => item != null;

            /// <summary>
            /// Copies only id, code and name into the blank-requisition picker's info object. Its
            /// check and selection state are left at their defaults.
            /// </summary>
            internal BlankRequisitionTestPickedInfo ToBlankRequisitionTestPicked(TestOrderRequisitionDTO item) => new BlankRequisitionTestPickedInfo
            {
                Id = item.Id,
                Code = item.Code,
                Name = item.Name
            };

            /// <summary>
            /// True when the row is checked in the picker but not yet marked selected. For example,
            /// CheckState true and IsSelected false gives true.
            /// </summary>
            internal bool IsCheckedButNotSelected(BlankRequisitionTestPickedInfo item) => item.CheckState && !item.IsSelected;

            internal int GetPickedInfoId(BlankRequisitionTestPickedInfo item) => item.Id;

            internal bool HasRequisitionValue(TestOrderRequisitionDTO item) => item != null;

            internal int GetOrderTestLevel(M2MOrderTestDTO item) => item.Level;

            internal int GetOrderTestId(M2MOrderTestDTO item) => item.TestId;

            internal int GetRequisitionTestLevel(RequisitionTestDTO item) => item.Level;

            internal int GetRequisitionTestId(RequisitionTestDTO item) => item.TestId;

            /// <summary>
            /// Builds a patient billing entry from a requisition link. BillingInformationId becomes
            /// Id, and Position keeps the payer order used by the position selectors.
            /// </summary>
            internal PatientBillingInformationDTO ToRequisitionBillingInformation(M2MBillingInformationRequisitionDTO item) => new PatientBillingInformationDTO
            {
                Id = item.BillingInformationId,
                BillTypeId = item.BillTypeId,
                PayerId = item.PayerId,
                ABNCheck = item.ABNCheck,
                Position = item.Position,
                Active = item.Active
            };

            /// <summary>
            /// Uses the same mapping as ToRequisitionBillingInformation, but starts from the
            /// order-side link record.
            /// </summary>
            internal PatientBillingInformationDTO ToOrderBillingInformation(M2MBillingInformationOrderDTO item) => new PatientBillingInformationDTO
            {
                Id = item.BillingInformationId,
                BillTypeId = item.BillTypeId,
                PayerId = item.PayerId,
                ABNCheck = item.ABNCheck,
                Position = item.Position,
                Active = item.Active
            };

            /// <summary>
            /// PayerId maps to Payer and OrderId to OrderRequisitionId, tying a test to its payer
            /// on the order.
            /// </summary>
            internal OrderRequisitionTestInfo ToOrderRequisitionTestInfo(OrderTestBillingInfoDTO item) => new OrderRequisitionTestInfo
            {
                Payer = item.PayerId,
                OrderRequisitionId = item.OrderId,
                TestId = item.TestId
            };

            /// <summary>
            /// Copies a requisition-side travel fee into the fees view model. RequisitionId is set
            /// and OrderId is left unset.
            /// </summary>
            internal TravelFeeVM ToRequisitionTravelFee2(M2MBillingTravelFeeRequisitionDTO item) => new TravelFeeVM
            {
                Id = item.Id,
                TravelFeeId = item.TravelFeeId,
                RequisitionId = item.RequisitionId,
                Name = item.Name,
                Code = item.Code,
                Type = item.Type,
                BillingUnits = item.BillingUnits,
                Active = item.Active
            };

            /// <summary>
            /// Order-side counterpart that sets OrderId. The assigned fields differ from
            /// ToRequisitionTravelFee2 in which link id is set.
            /// </summary>
            internal TravelFeeVM ToOrderTravelFee2(M2MBillingTravelFeeOrderDTO item) => new TravelFeeVM
            {
                Id = item.Id,
                TravelFeeId = item.TravelFeeId,
                OrderId = item.OrderId,
                Name = item.Name,
                Code = item.Code,
                BillingUnits = item.BillingUnits,
                Active = item.Active
            };

            internal int GetBillingInformationPosition(PatientBillingInformationDTO item) => item.Position;

            /// <summary>
            /// Maps a diagnosis DTO to its view model. The id, code, name and active flag are
            /// copied as they are.
            /// </summary>
            internal DiagnosisViewModel ToDiagnosisViewModel2(DiagnosisDTO item) => new DiagnosisViewModel
            {
                Id = item.Id,
                Code = item.Code,
                Name = item.Name,
                Active = item.Active
            };
        }
    }
}
