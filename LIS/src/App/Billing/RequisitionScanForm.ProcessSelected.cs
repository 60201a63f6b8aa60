/*
 * Keeps the scan form's in-memory requisition list and fee grid in step with order processing, and
 * checks for a scanner when the form loads. ReturnToPendingSuccessCallback fetches requisitions
 * and payer alerts off the UI thread for orders not yet listed, builds RequisitionSummary rows
 * into this.items, then clears the grid's selection and refreshes it. ProcessSelectedRequisitions
 * hands the ids of the selected grid rows to ProcessIdsAsync. Each of these paths shows a locked
 * splash form first and closes it when its work ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.LIS.Core.Extensions.Schedulers;

namespace App.Billing
{
	internal partial class RequisitionScanForm : ScannerForm, ISelectionTracker
	{
		/// <summary>
		/// Only ids absent from items are fetched, so repeated ids add no rows; with items holding
		/// 5 and 7 and input 5, 8, 9, only 8 and 9 are loaded.
		/// </summary>
		private async System.Threading.Tasks.Task ReturnToPendingSuccessCallback(System.Collections.Generic.IReadOnlyCollection<int> patientOrderIds)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(394411), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
			var existingPatientOrderIds = this.items.Select(x => x.Id).ToList();
			var requisitionPatientOrderIdsToAdd = patientOrderIds.Except(existingPatientOrderIds).ToList();
			// With nothing new, the selection is cleared and the buttons are reset as for zero
			// selected rows before returning without calling any service.
			if (!requisitionPatientOrderIdsToAdd.Any())
			{
				this.feeGrid.SelectCollectionContainerAll(false);
				this.feeGrid.RefreshGrid();
				this.UpdateButtonStates(this, new SelectedRowsEventArgs(0));
				SplashHelper.CloseSplash(true);
				return;
			}

			using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions.RequisitionService>())
			{
				// Task.Run keeps the service call and the ToList materialization off the UI
				// thread.
				var requisitions = await System.Threading.Tasks.Task.Run(() => service.GetRequisitionToOrder(requisitionPatientOrderIdsToAdd).ToList());
				var requisitionIds = requisitions.Select(x => x.Id).Distinct().ToList();

				using (var patientService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients.PatientServices>())
				{
					// Alerts are requested once for the distinct patient ids, and each requisition
					// then takes the ones whose PatientId matches its own.
					var patientBillingInfo = await System.Threading.Tasks.Task.Run(() => patientService.GetPayerAlertsByPatient(requisitions.Select(x => x.PatientId).Distinct().ToList()));

					foreach (var requisition in requisitions)
					{
						var patientOrder = new RequisitionSummary()
						{
							Id = requisition.Id,
							Code = requisition.Code,
							Priority = requisition.Priority,
							CollectionDate = requisition.CollectionDate,
							FirstName = requisition.FirstName,
							LastName = requisition.LastName,
							PatientCode = requisition.PatientCode,
							PatientId = requisition.PatientId,
							BirthDate = requisition.BirthDate,
							Client = requisition.Client,
							Unit = requisition.Unit,
							Room = requisition.Room,
							Bed = requisition.Bed,
							OrderEntryAlert = requisition.OrderEntryAlert,
							PatientOrderEntryAlert = requisition.PatientOrderEntryAlert,
							ClientOrderEntryAlert = requisition.ClientOrderEntryAlert,
							Tests = requisition.Tests,
							HasUnansweredAoes = requisition.HasUnansweredAoes,
							HasABN = requisition.HasABN,
							InactiveTests = requisition.InactiveTests,
							Status = requisition.Status,
							ABNStatus = requisition.ABNStatus,
							BillingInfoType = requisition.BillingInfoType,
							RequisitionStatusJob = requisition.RequisitionStatusJob,
							PayerAlertComments = patientBillingInfo.Where(x => x.PatientId == requisition.PatientId).Select(DelegateCache.Instance.GetPayerOrderEntryAlert).ToList(),
							Active = true
						};

						// Rows are appended to items, which the grid reads when refreshed below.
						this.items.Add(patientOrder);
					}

					this.feeGrid.SelectCollectionContainerAll(false);
					this.feeGrid.RefreshGrid();
					SplashHelper.CloseSplash(true);
				}
			}
		}

		private async void ProcessSelectedRequisitions()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
			// ToList takes a snapshot of the selected rows, so the ids reflect the selection at
			// this moment.
			var selectedIds = this.feeGrid.GetSelectedRowObjects<RequisitionSummary>().ToList().Select(x => x.Id);
			await this.ProcessIdsAsync(selectedIds);
			SplashHelper.CloseSplash(true);
		}

		protected override async void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The designer skips input hooking and the scanner check.
			if (WinFormsHelpers.IsInDesignMode(this))
			{
				return;
			}

			this.HookInputControls(this);

			// The scanner query runs on the SingleThreadTaskScheduler instance.
			var scannerConnected = await System.Threading.Tasks.Task<bool>.Factory.StartNew(MIVITIX.LIS.Zebra.Scanners.Services.ScannerService.Default.IsAnyScannerConnected, MIVITIX.LIS.Core.Extensions.Schedulers.SingleThreadTaskScheduler.Instance);
			// The continuation after the await may not be on the UI thread, so the grid's scanner
			// status is marshalled back before it touches the form.
			this.InvokeOnUiThread3(() =>
			{
				// A connected scanner sets Ascending and otherwise Descending.
				this.feeGrid.ReportOptions = scannerConnected ? SortOrder2.Ascending : SortOrder2.Descending;
			});
		}
	}
}
