/*
 * Sets up the requisition form's physician lookup and physician name grids, turns an order
 * specimen into a specimen line, and loads the active tests from the test service. A single shared
 * instance supplies the handler methods. BuildPhysicianQuery stores three of those handlers in
 * static delegate fields on first use and reuses them on later calls, so every call hands the grid
 * builders the same delegate objects. The static fields and the Instance singleton belong to the
 * nested type rather than to any form object, so all forms share them.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrdersRequisitions;
    using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
    using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
    using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
    using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using MIVITIX.Core.DataTransferObjects.Common.Labels;
    using MIVITIX.Core.DataTransferObjects.Common.Medications;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
    using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
    using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
    using MIVITIX.LIS.Environment;
    using LIS.Express.Controls.ExpressBlankRequisitionTestPicker.ViewModels;
    using LIS.Express.Controls.ExpressOrderRequisitionFeesControl.ViewModels;
    using LIS.Express.Controls.ExpressOrderRequisitionInvoicePreview.ViewModels;
    using LIS.Express.Controls.ExpressTestsTree.ViewModels;
    using LIS.Express.Controls.OrderRequisitionAdditionalOptions.ViewModels;
    using LIS.Forms.LorreDorIntegr.ViewModel;
    using Physician = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Physician;
    using LabelTestGroup = MIVITIX.Core.Domain.Data.Entities.Common.Labels.LabelTestGroup;
    using SpecimenType = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens.SpecimenType;
    using Test = MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.Test;
    using OrderInternalComment = MIVITIX.Core.Domain.Data.Entities.Common.Comments.OrderInternalComment;

    internal partial class OrderRequisitionForm2
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each field starts null and caches one delegate once it is assigned, by the pattern
            /// field ?? (field = handler). Of all these fields, the code here assigns only the
            /// three physician column fields, in BuildPhysicianQuery.
            /// </summary>
            public static Action<GridColumnBuilder2<PhysicianDTO, int>> OrderPhysiciansById;
            public static Action<GridColumnBuilder2<PhysicianDTO, string>> OrderPhysiciansByNpi;
            public static Action<GridColumnBuilder2<PhysicianDTO, bool>> OrderPhysiciansByActive;
            public static Action<LookUpGridBinder<Physician, PhysicianDTO>> ApplyPhysicianProjection;
            public static Action<GridBuilder3<PhysicianDTO>> OrderPhysiciansByName;
            public static Func<OrderSpecimenDTO, SpecimenTypeLine> ToSpecimenInfo;
            public static Func<List<TestOrderRequisitionDTO>> LoadRequisitionTests;
            public static Func<List<LabelTestGroup>> LoadLabelTestGroups;
            public static Func<List<TestReferenceLabDTO>> LoadReferenceLabTests;
            public static Func<TestDefinition, int> GetTestSortOrder;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderActive;
            public static Func<TestOrderRequisitionDTO, string> GetTestOrderName;
            public static Func<TestDefinition, int> GetTestGroupOrder;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderBillable;
            public static Func<LabelTestGroup, SpecimenType> GetGroupSpecimenType;
            public static Func<Test, TestLabelTestGroupDTO> ToTestLabelGroup;
            public static Func<TreeTestInfo, bool> IsTreeTestSelected;
            public static Func<TreeTestInfo, int> GetTreeTestOrder;
            public static Func<TreeTestInfo, bool> IsTreeTestVisible;
            public static Func<TreeTestInfo, int> GetTreeTestIndex;
            public static Func<RequisitionTestDTO, bool> IsRequisitionTestActive;
            public static Func<RequisitionSpecimenDTO, OrderSpecimenDTO> ToOrderSpecimen;
            public static Func<TreeTestInfo, bool> HasTreeTestResult;
            public static Func<TreeTestInfo, string> GetTreeTestTitle;
            public static Func<string, string, string> CombineStrings;
            public static Func<ChargeViewModel, bool> IsChargeIncluded;
            public static Func<ChargeViewModel, bool> IsChargeBillable;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderPriced;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderReportable;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderInvoiced;
            public static Func<SpecimenTypeLine, bool> IsSpecimenActive;
            public static Func<TreeTestInfo, int> GetTreeTestCount;
            public static Func<TreeOrderingPhysicianInfo, int> GetPhysicianOrder;
            public static Func<TreeTestInfo, bool> IsTreeTestOrdered;
            public static Func<TreeTestInfo, int> GetTreeTestPriority;
            public static Func<TreeTestInfo, int> GetTreeTestRank;
            public static Func<IGrouping<int, TreeTestInfo>, bool> IsTreeTestGroupValid;
            public static Func<TreeTestInfo, bool> IsTreeTestRequired;
            public static Func<SpecimenTypeLine, OrderSpecimenDTO> ToOrderSpecimenDto2;
            public static Func<SpecimenTypeLine, RequisitionSpecimenDTO> ToRequisitionSpecimen;
            public static Func<M2MOrderTestDTO, bool> IsM2MTestActive;
            public static Func<M2MOrderTestDTO, string> GetM2MTestName;
            public static Func<M2MOrderTestDTO, bool> IsM2MTestBilled;
            public static Func<M2MOrderTestDTO, string> GetM2MTestCode;
            public static Func<PatientBillingInformationDTO, int> GetPatientBillingId;
            public static Func<TreeTestInfo, bool> IsTreeTestBillable;
            public static Func<PatientBillingInformationDTO, int> GetPatientBillingOrder;
            public static Func<TreeTestInfo, bool> IsTreeTestPending;
            public static Func<TreeTestInfo, int> GetTreeTestSequence;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderSelected;
            public static Func<TestOrderRequisitionDTO, BlankRequisitionTestPickedInfo> ToBlankRequisitionTest;
            public static Func<BlankRequisitionTestPickedInfo, bool> IsBlankTestPicked;
            public static Func<BlankRequisitionTestPickedInfo, int> GetBlankTestOrder;
            public static Func<TestOrderRequisitionDTO, bool> IsTestOrderFlagged;
            public static Func<M2MOrderTestDTO, int> GetM2MTestOrder;
            public static Func<M2MOrderTestDTO, int> GetM2MTestSequence;
            public static Func<RequisitionTestDTO, int> GetRequisitionTestOrder;
            public static Func<RequisitionTestDTO, int> GetRequisitionTestSequence;
            public static Func<M2MBillingInformationRequisitionDTO, PatientBillingInformationDTO> ToPatientBillingFromRequisition;
            public static Func<M2MBillingInformationOrderDTO, PatientBillingInformationDTO> ToPatientBillingFromOrder;
            public static Func<OrderTestBillingInfoDTO, OrderRequisitionTestInfo> ToOrderRequisitionTestInfo2;
            public static Func<M2MBillingTravelFeeRequisitionDTO, TravelFeeVM> ToRequisitionTravelFee;
            public static Func<M2MBillingTravelFeeOrderDTO, TravelFeeVM> ToOrderTravelFee;
            public static Func<PatientBillingInformationDTO, int> GetPatientBillingCount;
            public static Func<DiagnosisDTO, DiagnosisViewModel> ToDiagnosisViewModel;
            public static Func<M2MAditionalFeeCptCodeDTO, M2MAditionalFeeCptCodeDTO> CloneCptFeeLink;
            public static Func<AditionalFeeDTO, AditionalFeeDTO> CloneAdditionalFee;
            public static Func<RequisitionInternalCommentDTO, OrderInternalComment> ToRequisitionComment;
            public static Func<OrderInternalCommentDTO, OrderInternalComment> ToOrderComment;
            public static Func<RequisitionMedicationDTO, SubTabAdditionalOptionsMedicationVM> ToRequisitionMedicationVM2;
            public static Func<OrderMedicationDTO, SubTabAdditionalOptionsMedicationVM> ToOrderMedicationVM;

            /// <summary>
            /// Static readonly, so it is created once when the type initializes. It is the target
            /// object that the cached delegates bind to, so they never need a new object for each
            /// call.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Configures a physician lookup binder in two stages. The first stage chains its data
            /// source and its display and value members. The second stage adds five columns,
            /// reusing cached delegates for the columns that need setup.
            /// </summary>
            internal void BuildPhysicianQuery(LookUpGridBinder<Physician, PhysicianDTO> binder)
            {
                // LoadData projects the Physician query into PhysicianDTO rows through
                // SelectPhysicianDtos. The fourth LoadData argument and the value member both get
                // the string for the same resource key. Each builder call returns the binder,
                // which is why the calls can be chained.
                LookUpGridBinder<Physician, PhysicianDTO> lookUp = binder
                    .LoadData(new Func<IQueryable<Physician>, IQueryable<PhysicianDTO>>(OrderRequisitionForm2.SelectPhysicianDtos), null, null, ResourceStrings.GetString2(82514))
                    .WithDisplayMember(ResourceStrings.GetString2(160931))
                    .WithValueMember(ResourceStrings.GetString2(82514));

                // Columns are added in this order: Id, NPI, last name, first name, Active. Only
                // Id, NPI and Active get a setup delegate; the two name columns pass null and keep
                // the defaults. On the first call each ?? stores its delegate in the static field,
                // and later calls reuse that stored delegate.
                lookUp
                    .AddCustomColumn<int>(x => x.Id, OrderPhysiciansById ?? (OrderPhysiciansById = Instance.SetPhysicianIdOrder), null, null, null)
                    .AddCustomColumn<string>(x => x.NPI, OrderPhysiciansByNpi ?? (OrderPhysiciansByNpi = Instance.SetPhysicianNpiOrder), null, null, null)
                    .AddCustomColumn<string>(x => x.LastName, null, null, null, null)
                    .AddCustomColumn<string>(x => x.FirstName, null, null, null, null)
                    .AddCustomColumn<bool>(x => x.Active, OrderPhysiciansByActive ?? (OrderPhysiciansByActive = Instance.SetPhysicianActiveOrder), null, null, null);
            }

            /// <summary>
            /// Hides the Id column. Being hidden is the only setting applied to it.
            /// </summary>
            internal void SetPhysicianIdOrder(GridColumnBuilder2<PhysicianDTO, int> column)
            {
                column.WithVisible(false);
            }

            internal void SetPhysicianNpiOrder(GridColumnBuilder2<PhysicianDTO, string> column)
            {
                // Takes the caption from a resource string and fits the column width to its
                // content.
                column.WithCaption(ResourceStrings.GetString2(270165)).FitToBestWidth();
            }

            internal void SetPhysicianActiveOrder(GridColumnBuilder2<PhysicianDTO, bool> column)
            {
                // Hides the Active column and also removes it from column customization. The Id
                // column, by contrast, is only hidden.
                column.WithVisible(false).HideFromCustomization();
            }

            /// <summary>
            /// Adds editable First name and Last name columns in that order. The lookup grid in
            /// BuildPhysicianQuery lists them the other way round, last name first.
            /// </summary>
            internal void BuildPhysicianNameQuery(GridBuilder3<PhysicianDTO> builder)
            {
                builder
                    .AddEditableColumn<string>(x => x.FirstName, null, null, null, null)
                    .AddEditableColumn<string>(x => x.LastName, null, null, null, null);
            }

            /// <summary>
            /// Maps an order specimen onto a new specimen line, copying each value once. A null
            /// specimen throws at the first property read.
            /// </summary>
            internal SpecimenTypeLine CreateSpecimenInfo(OrderSpecimenDTO specimen)
            {
                // Two different ids go into the line. M2MId takes the specimen row's own Id, while
                // Id takes SpecimenTypeId. Automatic becomes AddedByTest, and Ammount, as spelled
                // on the DTO, becomes Amount.
                return new SpecimenTypeLine
                {
                    Active = specimen.Active,
                    AddedByTest = specimen.Automatic,
                    Amount = specimen.Ammount,
                    Code = specimen.Code,
                    M2MId = specimen.Id,
                    Id = specimen.SpecimenTypeId,
                    Name = specimen.Name
                };
            }

            /// <summary>
            /// Returns the active tests as a new list built from the test service's GetActive
            /// result.
            /// </summary>
            internal List<TestOrderRequisitionDTO> GetActiveRequisitionTests()
            {
                // The service comes from the provider service in the global configuration's
                // service registry. The using block disposes the service when the method returns,
                // including when GetActive throws.
                using (TestService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TestService>())
                {
                    // ToList runs the query and copies the results before the service is disposed.
                    // Without it, the caller would get a sequence that might still need the closed
                    // service.
                    return service.GetActive().ToList();
                }
            }
        }
    }
}
