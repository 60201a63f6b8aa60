/*
 * Syncs physician selection changes into the order model, switches the submit, charge and invoice
 * buttons together, and builds the order and requisition DTOs that the form saves. Both builders
 * read the same header fields, combos, physician selection, tests and checked specimen records
 * from orderModel, so their output reflects whatever the model holds when they are called. They
 * differ in dates, status, where the per-test billing type comes from, and how ScheduleTimes is
 * set.
 */
using LIS.Express.Controls.ExpressOrderRequisitionBillingControl.ViewModels;
using LIS.Express.Controls.ExpressTestsTree.ViewModels;
using LIS.Forms.LorreDorIntegr.ViewModel;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class OrderRequisitionForm2 : ScannerForm, IGridSelectionHost, IDisposable
    {
        /// <summary>
        /// Handles a selection-change event. Each Added id is looked up in the current selection;
        /// ids with no matching PhysicianDTO are skipped. Matches go to the model in one
        /// SetPhysicians call, made only when at least one matched. Each Removed id is then removed
        /// on its own.
        /// </summary>
        private void ApplyPhysicianChanges(object sender, CollectionChangedEventArgs collectionChangedEventArgs)
        {
            List<PhysicianDTO> physicianInfos = physicianSelection.SelectedItems.Cast<PhysicianDTO>().ToList();

            List<TreeOrderingPhysicianInfo> addedPhysicians = new List<TreeOrderingPhysicianInfo>();

            foreach (var id in collectionChangedEventArgs.Added)
            {
                var physician = physicianInfos.FirstOrDefault(p => p.Id == id);
                if (physician != null)
                {
                    addedPhysicians.Add(new TreeOrderingPhysicianInfo
                    {
                        Id = physician.Id,
                        Active = physician.Active,
                        FirstName = physician.FirstName,
                        LastName = physician.LastName
                    });
                }
            }

            if (addedPhysicians.Any())
            {
                orderModel.SetPhysicians(addedPhysicians);
            }

            foreach (int id in collectionChangedEventArgs.Removed)
            {
                orderModel.RemovePhysician(id);
            }

            // When the selection ends up empty, every physician still in the model is removed,
            // including any the event did not list as Removed.
            if (!physicianInfos.Any())
            {
                // The ids are copied with ToList first, so RemovePhysician runs over a fixed list
                // rather than over the sequence returned by GetPhysicians.
                foreach (int id in orderModel.GetPhysicians().Select(p => p.Id).ToList())
                {
                    orderModel.RemovePhysician(id);
                }
            }
        }

        private bool HasSelectedTests()
        {
            // Returns true only when at least one test in the model passes
            // DelegateCache.Instance.HasAoeQuestions; an empty test list gives false.
            return orderModel.GetTests().Any(DelegateCache.Instance.HasAoeQuestions);
        }

        private void DisableSubmitButtons()
        {
            // isDirty decides which submit button is touched: alternateButton when dirty,
            // addOrderButton otherwise. The other button keeps its state.
            if (isDirty)
            {
                alternateButton.Enabled = false;
            }
            else
            {
                addOrderButton.Enabled = false;
            }
            requisitionHeader.DisableChargeButton();
            // The invoice button is changed only when the billing control exists and reports
            // IsReady.
            if (billingControl != null && billingControl.IsReady())
            {
                billingControl.DisableInvoiceButton();
            }
        }

        /// <summary>
        /// Reverses DisableSubmitButtons, with the same isDirty choice of button. The invoice
        /// button is refreshed and then set from the header's current billing status.
        /// </summary>
        private void EnableSubmitButtons()
        {
            if (isDirty)
            {
                alternateButton.Enabled = true;
            }
            else
            {
                addOrderButton.Enabled = true;
            }
            requisitionHeader.EnableChargeButton();
            if (billingControl != null && billingControl.IsReady())
            {
                billingControl.RefreshInvoiceButton();
                billingControl.UpdateInvoiceButton(requisitionHeader.GetBillingStatus());
            }
        }

        /// <summary>
        /// Builds the order DTO. Priority is the combo value upper-cased and trimmed, so " stat"
        /// becomes "STAT".
        /// </summary>
        private OrderMainTabDTO BuildOrderDto()
        {
            OrderMainTabDTO orderDto = new OrderMainTabDTO
            {
                Priority = priorityCombo.EditValue.ToString().ToUpper().Trim(),
                Status = requisitionHeader.GetOrderStatus(),
                BillingStatus = requisitionHeader.GetBillingStatus(),
                CollectionDate = collectionDateValue?.Value
            };
            // OrderDate and ReceivedDate are set only when an order date is present. ReceivedDate
            // comes from firstTimestamp and stays null when that is null.
            if (orderDateValue.Value.HasValue)
            {
                orderDto.OrderDate = orderDateValue.Value.Value;
                orderDto.ReceivedDate = firstTimestamp?.Value;
            }
            // With no clinical-info value, Fasting falls back to ClinicalInfo.Unknown.
            orderDto.Fasting = clinicalInfoCombo.EditValue != null ? EnumHelper.StringToValue<ClinicalInfo>(clinicalInfoCombo.EditValue.ToString()) : ClinicalInfo.Unknown;
            orderDto.ClientId = requisitionHeader.GetClientId();
            orderDto.PatientId = patientId;
            orderDto.BillingType = requisitionHeader.GetBillingType();
            orderDto.PatientFirstName = requisitionHeader.GetPatientFirstName().Trim();
            orderDto.PatientLastName = requisitionHeader.GetPatientLastName().Trim();
            orderDto.PatientPrimaryPhysicianId = requisitionHeader.GetPrimaryPhysicianId();
            // Physicians are taken from the selection's row handles, not from the PhysicianDTO ids
            // used in ApplyPhysicianChanges.
            orderDto.Physicians = physicianSelection.SelectedRowHandles.ToList();
            orderDto.Active = true;
            orderDto.ReactivationRuleApplied = reactivationRuleApplied;
            orderDto.ScheduleTimes = loadCount;
            orderDto.RelatedEntryId = requisitionId;

            // The test list is read once and reused for every test DTO.
            IEnumerable<TreeTestInfo> testsToSave = orderModel.GetTests().ToList();

            orderDto.TestsDto = testsToSave.Select(t =>
            {
                M2MOrderTestDTO testDto = new M2MOrderTestDTO()
                {
                    Id = t.Id,
                    CanceledComments = t.CancelledComments,
                    EnteredManually = t.EnteredManually,
                    Cancelled = t.Cancelled,
                    CancelledDate = t.CancelledDate,
                    Active = true,
                    Level = t.Level,
                    TestId = t.Id,
                    TestName = t.TestName,
                    ConfirmatoryMedicationOwnerId = t.ConfirmatoryMedicationIdOwner,
                    PlacerOrderNumber = t.PlacerOrderNumber
                };
                // Per-test billing type comes from the tree value when the billing control is
                // missing or not ready, or when it has no grid test info. Otherwise it comes from
                // the grid row whose TestId matches the test.
                if (billingControl == null || !billingControl.IsReady())
                {
                    testDto.ReferenceLabBillingType = t.BillingType;
                }
                else
                {
                    TabBillingInfo billingInfo = billingControl.GetBillingInfo();
                    if (billingInfo.OrderRequisitionTestInfo == null)
                    {
                        testDto.ReferenceLabBillingType = t.BillingType;
                    }
                    else
                    {
                        // Billing type is matched by comparing the grid row's TestId with the
                        // test's Id. When no row matches, ReferenceLabBillingType keeps its
                        // default instead of falling back to the tree value.
                        OrderRequisitionTestInfo testInfo = billingInfo.OrderRequisitionTestInfo.FirstOrDefault(b => b.TestId == t.Id);
                        if (testInfo != null)
                        {
                            testDto.ReferenceLabBillingType = testInfo.BillingType;
                        }
                    }
                }
                // OrderId is set only when the form already has an order id; otherwise the DTO
                // keeps its default.
                if (orderId.HasValue)
                {
                    testDto.OrderId = orderId.Value;
                }
                // A ParentId of zero or less is stored as null. For example, 0 becomes null and 17
                // stays 17.
                testDto.ParentTestId = t.ParentId > 0 ? t.ParentId : null;
                testDto.Documents = t.DocumentIds?.ToList();
                testDto.PhysicianId = t.TreeOrderingPhysicianInfo?.Id;
                return testDto;
            }).ToList();

            // Each checked record becomes a specimen DTO through the cached delegate. The Select
            // is lazy and runs at the ToList on the next line.
            IEnumerable<OrderSpecimenDTO> specimenDto = orderModel.GetCheckedRecords().Select(DelegateCache.Instance.ToOrderSpecimenDtoFromItem);
            orderDto.SpecimensDto = specimenDto.ToList();

            // Cancellation reasons and collection site ids are assigned only when non-null, so a
            // null leaves the DTO's default in place.
            if (requisitionHeader.GetCancellationReasons() != null)
            {
                orderDto.CancellationReasons = requisitionHeader.GetCancellationReasons();
            }
            if (orderModel.GetCheckedIds() != null)
            {
                orderDto.CollectionSitesIds = orderModel.GetCheckedIds();
            }
            return orderDto;
        }

        /// <summary>
        /// Builds the requisition DTO. The collection date is fixed at one day from local now, the
        /// status is Requisition, notifications are off and ReactivationRuleApplied is 1.
        /// ScheduleTimes is the passed sequence plus one, so 2 gives 3. Billing type always comes
        /// from the tree; the billing grid is not consulted.
        /// </summary>
        private RequisitionMainTabDTO BuildRequisitionDto(int screeningHoursSequence)
        {
            RequisitionMainTabDTO requisitionDto = new RequisitionMainTabDTO()
            {
                Active = true,
                Priority = priorityCombo.EditValue.ToString().ToUpper().Trim(),
                CollectionDate = DateTime.Now.AddDays(1),
                Status = RequisitionStatus.Requisition,
                Fasting = clinicalInfoCombo.EditValue != null ? EnumHelper.StringToValue<ClinicalInfo>(clinicalInfoCombo.EditValue.ToString()) : ClinicalInfo.Unknown,
                ClientId = requisitionHeader.GetClientId(),
                PatientId = patientId,
                BillingType = requisitionHeader.GetBillingType(),
                SendNotification = false,
                PatientFirstName = requisitionHeader.GetPatientFirstName().Trim(),
                PatientLastName = requisitionHeader.GetPatientLastName().Trim(),
                PatientPrimaryPhysicianId = requisitionHeader.GetPrimaryPhysicianId(),
                Physicians = physicianSelection.SelectedRowHandles.ToList(),
                ReactivationRuleApplied = 1,
                ScheduleTimes = screeningHoursSequence + 1,
            };
            IEnumerable<TreeTestInfo> testsToSave = orderModel.GetTests().ToList();

            requisitionDto.TestsDto = testsToSave.Select(t =>
            {
                // Cancelled tests get the current UTC time as CancelledDate, not the test's own
                // CancelledDate that the order DTO uses. Tests that are not cancelled get null.
                RequisitionTestDTO testDto = new RequisitionTestDTO()
                {
                    Id = t.Id,
                    Active = true,
                    CanceledComments = t.CancelledComments,
                    Cancelled = t.Cancelled,
                    CancelledDate = t.Cancelled ? DateTime.UtcNow : null,
                    ConfirmatoryMedicationOwnerId = t.ConfirmatoryMedicationIdOwner,
                    EnteredManually = t.EnteredManually,
                    Level = t.Level,
                    ReferenceLabBillingType = t.BillingType,
                    TestId = t.Id
                };
                // RequisitionId is set only when the form has a requisition id.
                if (requisitionId.HasValue)
                {
                    testDto.RequisitionId = requisitionId.Value;
                }
                // Uses the same rule as the order DTO: a ParentId of zero or less is stored as
                // null.
                testDto.ParentTestId = t.ParentId > 0 ? t.ParentId : null;
                testDto.Documents = t.DocumentIds?.ToList();
                testDto.PhysicianId = t.TreeOrderingPhysicianInfo?.Id;
                return testDto;
            }).ToList();

            // Specimens use the requisition mapping delegate rather than the order one. No
            // cancellation reasons are copied into a requisition.
            IEnumerable<RequisitionSpecimenDTO> specimenDto = orderModel.GetCheckedRecords().Select(DelegateCache.Instance.ToRequisitionSpecimenDto);

            requisitionDto.SpecimensDto = specimenDto.ToList();
            // Collection site ids are assigned only when GetCheckedIds returns non-null.
            if (orderModel.GetCheckedIds() != null)
            {
                requisitionDto.CollectionSitesIds = orderModel.GetCheckedIds();
            }
            return requisitionDto;
        }
    }
}
