/*
 * Handles two actions on the requisitions selected in the fee grid. Editing opens a patient dialog
 * for the selected rows' billing patients and re-saves their fees when it reports changes.
 * Converting takes one requisition and stops if it is already an order. Otherwise it opens the
 * order form and, only after an update, marks the requisition done, removes it and processes its
 * id.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
namespace App.Billing
{
    internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
    {
        public async void OnEditPatientsClick(global::System.Object sender, global::System.EventArgs args)
        {
            // Distinct collapses rows that share a billing patient, so each patient appears once
            // in the filter.
            List<int> patientIds = feeGrid.GetSelectedRowObjects<RequisitionSummary>().Select(DelegateCache.Instance.GetBillingPatientId).Distinct().ToList();
            Expression<Func<Patient, bool>> filter = patient => patientIds.Contains(patient.Id);
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(162808), false, false, ParentFormState.Locked);
            using (PatientForm patientForm = new PatientForm(filter))
            {
                // The splash covers only the construction of the filtered PatientForm and is
                // closed before the modal dialog opens.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                // The fees are saved for the selected requisition ids, not for the patient ids.
                if (patientForm.Updated)
                    await SaveFeesAsync(feeGrid.SelectedIds.Distinct().ToList());
            }
        }

        public async void OnConvertToOrderClick(global::System.Object sender, global::System.EventArgs args)
        {
            string fullTextSQL = default;
            // With no selection FirstOrDefault gives 0, which the check below rejects; with
            // several selected rows only the first distinct id is converted.
            int requisitionId = feeGrid.SelectedIds.Distinct().FirstOrDefault();
            if (requisitionId > 0)
            {
                using (var requisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    if (requisitionService.IsConvertedRequisition(requisitionId, out fullTextSQL))
                    {
                        MessageDialogs.ShowMessage(() => global::LIS.Properties.Resources.RequisitionAlreadyOrder, ReviewStage.Approved, MessageBoxButtons.OK, "", this, fullTextSQL);
                        return;
                    }
                    // The order form component is created on first use and kept for later clicks.
                    if (dataComponent == null)
                        dataComponent = new OrderRequisitionForm2();
                    await dataComponent.OpenOrderForm(requisitionId, null);
                    // If the order form reports no update, the requisition stays unchanged.
                    if (!dataComponent.Updated)
                        return;
                    requisitionService.SetRequisitionAsDone(requisitionId, LocationType.ClientService, UserAuthenticator.CurrentUserId.Value);
                    List<int> requisitionIds = new List<int>();
                    requisitionIds.Add(requisitionId);
                    RemoveRequisitionIds(requisitionIds);
                    await ProcessIdsAsync(requisitionIds);
                }
            }
        }
    }
}
