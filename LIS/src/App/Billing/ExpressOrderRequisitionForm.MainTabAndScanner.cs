/*
 * Builds the requisition main-tab transfer object from the form's current state, and handles
 * teardown and scanner device events. BuildRequisitionMainTab reads the header, combo boxes,
 * physician list, tests tree and billing control at call time, producing one test DTO per tree
 * test plus specimen DTOs from the tree's checked records. Dispose releases child controls only
 * when disposing is true, but clears the shared collections on either path before calling the
 * base. Scanner and plug-and-play events always reach the base handler first, then go on to the
 * documents view or the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Labels;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums.ReferenceLab;
using MIVITIX.LIS.Zebra.Scanners;
using MIVITIX.LIS.Zebra.Scanners.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace App.Billing
{
    internal partial class ExpressOrderRequisitionForm : ScannerForm, IGridSelectionHost, IDisposable
    {
        #region Helpers
        /// <summary>
        /// Priority calls ToString on EditValue directly, so the priority combo must hold a value.
        /// An empty clinical info combo yields default(ClinicalInfo), and Physicians takes the
        /// selected row handles of the physician list.
        /// </summary>
        private RequisitionMainTabDTO BuildRequisitionMainTab()
        {
            var mainInfo = new RequisitionMainTabDTO
            {
                Active = true,
                Priority = priorityComboBox.EditValue.ToString().ToUpper().Trim(),
                Status = requisitionHeader.GetRequisitionStatus(),
                Fasting = clinicalInfoComboBox.EditValue != null ? clinicalInfoComboBox.EditValue.ToString().StringToValue<ClinicalInfo>() : default(ClinicalInfo),
                ClientId = requisitionHeader.GetClientId(),
                PatientId = patientId,
                BillingType = requisitionHeader.GetBillingType(),
                SendNotification = urgentCheckBox.Checked,
                PatientFirstName = requisitionHeader.GetPatientFirstName().Trim(),
                PatientLastName = requisitionHeader.GetPatientLastName().Trim(),
                PatientPrimaryPhysicianId = requisitionHeader.GetPrimaryPhysicianId(),
                Physicians = physicianList.SelectedRowHandles.ToList()
            };

            // CollectionDate is assigned only when busyState holds a value; otherwise the DTO
            // keeps its own default.
            if (busyState.Value != null)
            {
                mainInfo.CollectionDate = busyState.Value.Value;
            }

            var testDtos = new List<RequisitionTestDTO>();
            var tests = testsTree.GetTests();
            foreach (var test in tests)
            {
                var testDto = new RequisitionTestDTO
                {
                    Id = test.Id,
                    Active = true,
                    CanceledComments = test.CancelledComments,
                    Cancelled = test.Cancelled,
                    CancelledDate = test.CancelledDate,
                    ConfirmatoryMedicationOwnerId = test.ConfirmatoryMedicationIdOwner,
                    EnteredManually = test.EnteredManually,
                    Level = test.Level,
                    TestId = test.Id,
                    ParentTestId = null,
                    TestName = test.TestName
                };

                // The reference-lab billing type comes from a ready billing control when one
                // exists, otherwise from the tree test. If the control's OrderRequisitionTestInfo
                // is null, the tree value is used too. If that list exists but has no entry for
                // the test, the type stays unset: with tests 5 and 7 and info listing only 5, test
                // 7 gets no billing type.
                if (billingControl != null &&
                    billingControl.IsReady())
                {
                    // GetBillingInfo is called again for every test in the loop.
                    var info = billingControl.GetBillingInfo();
                    if (info.OrderRequisitionTestInfo == null)
                    {
                        testDto.ReferenceLabBillingType = test.BillingType;
                    }
                    else
                    {
                        var testOrderBillingTypeInfo 
                            = info.OrderRequisitionTestInfo.FirstOrDefault(_ => _.TestId == testDto.TestId);
                        if (testOrderBillingTypeInfo != null)
                        {
                            testDto.ReferenceLabBillingType = testOrderBillingTypeInfo.BillingType;
                        }
                    }
                }
                else
                {
                    testDto.ReferenceLabBillingType = test.BillingType;
                }

                // RequisitionId is set only when the form already has a requisition id.
                if (requisitionId.HasValue)
                {
                    testDto.RequisitionId = requisitionId.Value;
                }

                // A ParentId of zero or less marks a top-level test, so ParentTestId stays null.
                if (test.ParentId > 0)
                {
                    testDto.ParentTestId = test.ParentId;
                }

                if (test.DocumentIds != null)
                {
                    testDto.Documents = test.DocumentIds.ToList();
                }

                if (test.TreeOrderingPhysicianInfo != null)
                {
                    testDto.PhysicianId = test.TreeOrderingPhysicianInfo.Id;
                }

                testDtos.Add(testDto);
            }

            mainInfo.TestsDto = testDtos;
            // Specimens come only from checked tree records, each mapped through the cached
            // ToSpecimenDto delegate.
            mainInfo.SpecimensDto = testsTree
                .GetCheckedRecords()
                .Select<SpecimenTypeLine, RequisitionSpecimenDTO>(DelegateCache.Instance.ToSpecimenDto)
                .ToList();

            // Each getter is called twice, and the property is overwritten only when the result is
            // non-null, so a null keeps the DTO's default.
            if (requisitionHeader.GetCancellationReasons() != null)
            {
                mainInfo.CancellationReasons = requisitionHeader.GetCancellationReasons();
            }

            if (testsTree.GetCheckedIds() != null)
            {
                mainInfo.CollectionSitesIds = testsTree.GetCheckedIds();
            }

            return mainInfo;
        }        
        #endregion

        /// <summary>
        /// When disposing is false, the child controls are skipped, but activeRequisitions and
        /// labelTestGroups are still cleared and nulled.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                billingControl?.Dispose();
                orderingSection?.Dispose();
                billingSection?.Dispose();
                attachmentSection?.Dispose();
                documentsView?.Dispose();
                documentsSection?.Dispose();
            }

            activeRequisitions?.Clear();
            activeRequisitions = null;
            labelTestGroups?.Clear();
            labelTestGroups = null;

            base.Dispose(disposing);
        }

        protected override void OnBarcodeScanned(BarCode barCode)
        {
            // The base handler sees every scan, including scans with empty data, which are then
            // kept from the documents view.
            base.OnBarcodeScanned(barCode);

            if (string.IsNullOrEmpty(barCode.Data))
            {
                return;
            }

            documentsView?.OnBarcode(barCode);
        }

        protected override void OnPnPEvent(PnPEventType eventType, string eventData)
        {
            // The closure carries the form and the event arguments, so the callback that runs
            // later on the UI thread can call NotifyPnPEvent with them.
            var closure = new PnPEventClosure
            {
                Owner = this,
                EventType = eventType,
                EventData = eventData
            };

            base.OnPnPEvent(closure.EventType, closure.EventData);

            // Detached events get only base processing and no UI-thread notification.
            if (closure.EventType == PnPEventType.Detached)
            {
                return;
            }

            InvokeOnUiThread3(new Action(closure.NotifyPnPEvent));
        }
    }
}
