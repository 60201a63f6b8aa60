/*
 * Supplies the requisition form's reusable lambdas as members of one shared DelegateCache
 * instance: grid-column callbacks for the physician lookup, plus small selectors, predicates,
 * formatters and DTO-to-view-model converters for specimens, tests, the test tree, requisition
 * tests, the blank requisition picker and billing. The three column callbacks are stored in static
 * delegate fields the first time the physician query is configured, so later configurations reuse
 * the same delegate objects. Callers pass the other members as method groups, for example to LINQ
 * filters, orderings or projections. The mappers change no shared state; each reads its argument
 * and returns a new value.
 */
#region +using directives...

using System;
using System.Linq;
using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

#endregion +using directives...

namespace App.Billing
{
    /// <summary>
    /// ExpressOrderRequisitionForm
    /// </summary>
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// DelegateCache
        /// </summary>
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Filled lazily by ConfigurePhysicianQuery through the ??= pattern, binding the
            /// handler methods of Instance; they stay null until the first call.
            /// </summary>
            public static Action<GridColumnBuilder2<PhysicianDTO, bool>> PhysicianActiveSetter;
            public static Action<GridColumnBuilder2<PhysicianDTO, int>> PhysicianIdSetter;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> PhysicianNpiSetter;
            public static Func<RequisitionTestDTO, bool> RequisitionTestIsActive;
            public static Func<Test, TestLabelTestGroupDTO> TestToLabelGroupDto;
            /// <summary>
            /// Single shared instance whose methods back the cached delegates, so every cached
            /// delegate targets this same object.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            #region Physician's Picker...

            /// <summary>
            /// ConfigurePhysicianQuery
            /// </summary>
            /// <param name="binder">binder</param>
            internal void ConfigurePhysicianQuery(LookUpGridBinder<Physician, PhysicianDTO> binder)
            {
                // Loads Physician entities projected to PhysicianDTO through the outer form's
                // ProjectPhysicians. The same resource key is passed as the fourth LoadData
                // argument and as the value member, while a different key names the displayed
                // member.
                LookUpGridBinder<Physician, PhysicianDTO> configuredBinder = binder
                    .LoadData(ExpressOrderRequisitionForm.ProjectPhysicians, null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514));

                // Adds five columns in order: Id, NPI, LastName, FirstName, Active. Only Id, NPI
                // and Active get a configuration callback; each callback is created once and then
                // read from its static field on later calls.
                configuredBinder
                    .AddCustomColumn<int>(physician => physician.Id, PhysicianIdSetter ?? (PhysicianIdSetter = Instance.HandlePhysicianId), null, null, null)
                    .AddCustomColumn<string>(physician => physician.NPI, PhysicianNpiSetter ?? (PhysicianNpiSetter = Instance.HandlePhysicianNpi), null, null, null)
                    .AddCustomColumn<string>(physician => physician.LastName, null, null, null, null)
                    .AddCustomColumn<string>(physician => physician.FirstName, null, null, null, null)
                    .AddCustomColumn<bool>(physician => physician.Active, PhysicianActiveSetter ?? (PhysicianActiveSetter = Instance.HandlePhysicianActive), null, null, null);
            }

            /// <summary>
            /// HandlePhysicianId
            /// </summary>
            /// <param name="column">column</param>
            internal void HandlePhysicianId(GridColumnBuilder2<PhysicianDTO, int> column)
            {
                // The Id column stays in the grid's data but is not shown.
                column.WithVisible(false);
            }

            /// <summary>
            /// HandlePhysicianNpi
            /// </summary>
            /// <param name="column">column</param>
            internal void HandlePhysicianNpi(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                // Gives the NPI column a localized caption and sizes it to its content.
                column.WithCaption(ResourceStrings.GetString2(270165)).FitToBestWidth();
            }

            /// <summary>
            /// HandlePhysicianActive
            /// </summary>
            /// <param name="column">column</param>
            internal void HandlePhysicianActive(GridColumnBuilder2<PhysicianDTO, bool> column)
            {
                // Hidden and also removed from column customization, so a user cannot bring the
                // Active column back into view.
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// OrderPhysiciansByName
            /// </summary>
            /// <param name="grid">grid</param>
            internal void OrderPhysiciansByName(GridBuilder3<PhysicianDTO> grid)
            {
                // Adds FirstName and then LastName as editable columns on the physician grid.
                grid
                    .AddEditableColumn<string>(physician => physician.FirstName, null, null, null, null)
                    .AddEditableColumn<string>(physician => physician.LastName, null, null, null, null);
            }

            #endregion Physician's Picker...

            #region Specimens...

            /// <summary>
            /// Copies a requisition specimen into a grid line. The line's Id is the specimen type
            /// id, while the requisition specimen's own Id goes to M2MId, so the two keys stay
            /// separate; Automatic becomes AddedByTest.
            /// </summary>
            internal SpecimenTypeLine ToSpecimenLine(RequisitionSpecimenDTO specimen)
            {
                return new SpecimenTypeLine()
                {
                    Active = specimen.Active,
                    AddedByTest = specimen.Automatic,
                    Amount = specimen.Amount,
                    Code = specimen.Code,
                    M2MId = specimen.Id,
                    Id = specimen.SpecimenTypeId,
                    Name = specimen.Name,
                };
            }

            /// <summary>
            /// Used as a filter that keeps only the specimens the user added by hand, i.e. lines
            /// whose AddedByTest is false.
            /// </summary>
            internal bool IsNotAddedByTest(SpecimenTypeLine specimen) => !specimen.AddedByTest;

            internal SpecimenType GetSpecimenType(LabelTestGroup labelTestGroup) => labelTestGroup.SpecimenType;

            /// <summary>
            /// Copies the identifying and display fields of a Test entity into a new DTO; the
            /// entity itself is not kept.
            /// </summary>
            internal TestLabelTestGroupDTO ToTestLabelTestGroupDto(Test test)
            {
                return new TestLabelTestGroupDTO()
                {
                    Id = test.Id,
                    Code = test.Code,
                    Name = test.Name,
                    AbbreviatedName = test.AbbreviatedName,
                    Active = test.Active,
                };
            }

            #endregion Specimens...

            #region Tests...

            /// <summary>
            /// Returns the definition Id unchanged; SelectRequisitionEntityId below returns the
            /// same value.
            /// </summary>
            internal int SelectEntityId(TestDefinition definition) => definition.Id;

            internal int SelectRequisitionEntityId(TestDefinition definition) => definition.Id;

            /// <summary>
            /// True when ChildrenIds yields no elements, e.g. a single test with no panel members.
            /// </summary>
            internal bool HasNoChildTests(TestOrderRequisitionDTO test) => !test.ChildrenIds.Any();

            /// <summary>
            /// Builds the display text as code, then a localized separator, then name.
            /// </summary>
            internal string FormatTestCodeName(TestOrderRequisitionDTO test) => test.Code + ResourceStrings.GetString2(112334) + test.Name;

            /// <summary>
            /// Both a null alert and an empty alert count as no alert.
            /// </summary>
            internal bool HasOrderEntryAlert(TestOrderRequisitionDTO test) => !string.IsNullOrEmpty(test.OrderEntryAlert);

            /// <summary>
            /// True for every test type except Calculated and Reflex.
            /// </summary>
            internal bool IsOrderableTestType(TestOrderRequisitionDTO test) => test.Type != TestType.Calculated && test.Type != TestType.Reflex;

            /// <summary>
            /// Checks the same pair of types as IsOrderableTestType, excluding Calculated and
            /// Reflex.
            /// </summary>
            internal bool IsNeitherEightNorSixteen(TestOrderRequisitionDTO test) => test.Type != TestType.Calculated && test.Type != TestType.Reflex;

            /// <summary>
            /// True only for the Calculated test type.
            /// </summary>
            internal bool IsTestTypeEight(TestOrderRequisitionDTO test) => test.Type == TestType.Calculated;

            internal bool IsNotNullTestOrder(TestOrderRequisitionDTO test) => !(test is null);

            internal bool IsNotNullOrder(TestOrderRequisitionDTO test) => !(test is null);

            /// <summary>
            /// Joins two strings with a localized separator between them; neither part is trimmed
            /// or checked for null.
            /// </summary>
            internal string JoinWithSeparator(string first, string second) => first + ResourceStrings.GetString2(145930) + second;

            #endregion Tests...

            #region Tests Tree...

            /// <summary>
            /// Level 0 marks a top-level node in the test tree.
            /// </summary>
            internal bool IsRootTreeTest(TreeTestInfo test) => test.Level == 0;

            internal int SelectTreeTestId(TreeTestInfo test) => test.Id;

            /// <summary>
            /// True only for the Reflex test type.
            /// </summary>
            internal bool IsTestTypeSixteen(TreeTestInfo test) => test.TestType == TestType.Reflex;

            internal int SelectTreeTestKey(TreeTestInfo test) => test.Id;

            /// <summary>
            /// Inverts TestActive, so it selects tests that are no longer active.
            /// </summary>
            internal bool IsTreeTestInactive(TreeTestInfo test) => !test.TestActive;

            /// <summary>
            /// Builds the label as test name, a localized text, the code, then a closing localized
            /// text.
            /// </summary>
            internal string FormatTreeTestLabel(TreeTestInfo test) => test.TestName + ResourceStrings.GetString2(399550) + test.Code + ResourceStrings.GetString2(105926);

            internal int SelectTreeTestIdentifier(TreeTestInfo test) => test.Id;

            internal int SelectPhysicianInfoId(TreeOrderingPhysicianInfo physician) => physician.Id;

            internal int SelectTreeTestNumber(TreeTestInfo test) => test.Id;

            /// <summary>
            /// Groups made by GroupBy hold at least one item, so this is true only for keys with
            /// two or more tests, for example one test id that appears on three tree rows.
            /// </summary>
            internal bool HasMultipleGroupItems(IGrouping<int, TreeTestInfo> group) => group.Count() != 1;

            /// <summary>
            /// Reads HasAOEs straight from the tree node.
            /// </summary>
            internal bool HasAoeQuestions(TreeTestInfo test) => test.HasAOEs;

            /// <summary>
            /// HasAbnWaiver and HasAbnNotice both read the same HasABN flag.
            /// </summary>
            internal bool HasAbnWaiver(TreeTestInfo test) => test.HasABN;

            internal bool HasAbnNotice(TreeTestInfo test) => test.HasABN;

            internal int SelectTreeTestRowId(TreeTestInfo test) => test.Id;

            #endregion Tests Tree...

            #region Requisition Tests...

            /// <summary>
            /// True for requisition tests whose test is no longer active.
            /// </summary>
            internal bool IsRequisitionTestInactive(RequisitionTestDTO test) => !test.TestActive;

            /// <summary>
            /// Level 0 identifies top-level requisition tests; IsTopLevelRequisitionTest performs
            /// the same check.
            /// </summary>
            internal bool IsRootRequisitionTest(RequisitionTestDTO test) => test.Level == 0;

            internal string GetRequisitionTestName(RequisitionTestDTO test) => test.TestName;

            internal bool IsTopLevelRequisitionTest(RequisitionTestDTO test) => test.Level == 0;

            internal string GetRequisitionTestTitle(RequisitionTestDTO test) => test.TestName;

            internal int SelectRequisitionTestLevel(RequisitionTestDTO test) => test.Level;

            /// <summary>
            /// Returns TestId, the id of the referenced test, not an id of the requisition row.
            /// </summary>
            internal int SelectRequisitionTestId(RequisitionTestDTO test) => test.TestId;

            #endregion Requisition Tests...

            #region Blank Requisition Picker...

            /// <summary>
            /// Copies only Id, Code and Name; the picker's check and selection flags keep their
            /// defaults.
            /// </summary>
            internal BlankRequisitionTestPickedInfo ToBlankRequisitionPick(TestOrderRequisitionDTO test)
            {
                return new BlankRequisitionTestPickedInfo()
                {
                    Id = test.Id,
                    Code = test.Code,
                    Name = test.Name,
                };
            }

            /// <summary>
            /// True for a pick that is checked but not yet selected, so only newly checked tests
            /// pass; a test that is both checked and selected is skipped.
            /// </summary>
            internal bool IsPendingSelection(BlankRequisitionTestPickedInfo test) => test.CheckState && !test.IsSelected;

            internal int SelectPickedTestId(BlankRequisitionTestPickedInfo test) => test.Id;

            #endregion Blank Requisition Picker...

            #region Billing...

            /// <summary>
            /// Position orders the billing entries; SelectBillingPositionValue returns the same
            /// value.
            /// </summary>
            internal int SelectBillingPosition(PatientBillingInformationDTO billingInformation) => billingInformation.Position;

            internal int SelectBillingPositionValue(PatientBillingInformationDTO billingInformation) => billingInformation.Position;

            /// <summary>
            /// The new DTO's Id is the BillingInformationId from the requisition link, so it refers
            /// to the billing information itself; only ABNCheck and Position are copied with it.
            /// </summary>
            internal PatientBillingInformationDTO ToPatientBillingInformation(M2MBillingInformationRequisitionDTO billingInformation)
            {
                return new PatientBillingInformationDTO()
                {
                    Id = billingInformation.BillingInformationId,
                    ABNCheck = billingInformation.ABNCheck,
                    Position = billingInformation.Position,
                };
            }

            /// <summary>
            /// Maps PayerId to Payer and RequisitionId to OrderRequisitionId, keeping TestId so
            /// each entry pairs one test on one requisition with its payer.
            /// </summary>
            internal OrderRequisitionTestInfo ToOrderRequisitionTestInfo(RequisitionTestBillingInfoDTO billingInfo)
            {
                return new OrderRequisitionTestInfo()
                {
                    Payer = billingInfo.PayerId,
                    OrderRequisitionId = billingInfo.RequisitionId,
                    TestId = billingInfo.TestId,
                };
            }

            /// <summary>
            /// Keeps both the record's own Id and the TravelFeeId as separate values, along with
            /// the requisition id, display fields, billing units and active flag.
            /// </summary>
            internal TravelFeeVM ToTravelFeeViewModel(M2MBillingTravelFeeRequisitionDTO travelFee)
            {
                return new TravelFeeVM()
                {
                    Id = travelFee.Id,
                    TravelFeeId = travelFee.TravelFeeId,
                    RequisitionId = travelFee.RequisitionId,
                    Name = travelFee.Name,
                    Code = travelFee.Code,
                    Type = travelFee.Type,
                    BillingUnits = travelFee.BillingUnits,
                    Active = travelFee.Active,
                };
            }

            #endregion Billing...
        }
    }
}
