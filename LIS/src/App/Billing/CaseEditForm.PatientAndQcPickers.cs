/*
 * Lets the user change which patients, physicians, QC controls or QC lots are linked to the case
 * selected in the form, each through a modal picker. Every picker returns at once when no case is
 * selected. Otherwise it shows a loading splash while the dialog is prepared and hides the form's
 * buttons during the dialog. On OK it shows a saving splash, writes the picked ids on a
 * thread-pool task, then updates the matching button's count. The physician and QC pickers pass
 * the form and ids to a small nested state object whose method calls the case service, and they
 * also replace the matching id list in caseDto.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.ViewModels.Physicians;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.QC.QCControls;
using MIVITIX.Core.DataTransferObjects.QC.QCLots;
using MIVITIX.LIS.Environment;
using Property = LIS.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class CaseEditForm : GridForm
	{
		#region Relation Pickers

		/// <summary>
		/// Picks the patients and saves the selection.
		/// </summary>
		private async void PickPatients()
		{
			var pickContext = new PatientPickContext();
			pickContext.Owner = this;
			// With no case selected there is nothing to link to, and the method returns before any
			// splash is shown, so no splash is left open.
			if (!SelectedId.HasValue)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// The service is stored on the pick context, which the background load uses and the
			// save context receives through Loader; since the save is awaited inside this using
			// block, the service is disposed only after the dialog and any save have finished.
			using (pickContext.patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
			{
				// Loading runs on a thread-pool task so the UI thread stays free for the splash;
				// the await resumes on the UI thread before the picker form is created and bound.
				List<PatientPickerDTO> patients = await Task.Run(new Func<List<PatientPickerDTO>>(pickContext.GetPatientPickers));
				using (var picker = new PatientPickerForm())
				{
					picker.BindPatientIdsAsync(patients);
					SetButtonsVisibility(false);
					// The loading splash closes only after the picker is bound and the buttons are
					// hidden, right before the modal dialog opens.
					SplashHelper.CloseSplash(true);
					if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK)
					{
						var saveContext = new PatientSaveContext();
						saveContext.Loader = pickContext;
						SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Property.Resources.SavingChanges, false, false, ParentFormState.Locked);
						saveContext.PatientIds = picker.GetPatientIds();
						await Task.Run(new Action(saveContext.SavePatients));
						// The count comes from the ids that were saved, so picking 3 patients
						// shows 3 on the button; this line is reached only if SavePatients did not
						// throw.
						patientButton.SelectedAmount = saveContext.PatientIds.Count;
						SplashHelper.CloseSplash(true);
					}
					SetButtonsVisibility(true);
				}
			}
		}

		/// <summary>
		/// Picks the physicians and saves the selection.
		/// </summary>
		private async void PickPhysiciansForQCLot()
		{
			var updateState = new PhysicianUpdateState();
			updateState.Owner = this;
			if (!SelectedId.HasValue)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			using (var searchForm = new RelationSearchForm())
			{
				// ToList copies the current ids, so the search dialog starts from the case's
				// existing physicians without changing caseDto before the user confirms.
				List<int> physicianList = caseDto.Physicians.ToList();
				IRelationDiagram selection = searchForm.ShowSearchDialog<PhysicianDTO, PhysicianGlassDTO, ContactFilterBuilder>(physicianList, ResourceStrings.GetString2(18080), SortDelegateCache.Instance.ApplyPhysicianSorting, false);
				SplashHelper.CloseSplash(true);
				SetButtonsVisibility(false);
				if (WinFormsHelpers.ShowDialogTracked(searchForm, this) == DialogResult.OK)
				{
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Property.Resources.SavingChanges, false, false, ParentFormState.Locked);
					updateState.Ids = selection.GetSelectedIds().ToList();
					await Task.Run(new Action(updateState.UpdateCasePhysicians));
					physicianButton.SelectedAmount = updateState.Ids.Count;
					// caseDto is replaced only after the save task completes, so the form's copy
					// keeps the old ids if the save throws.
					caseDto.Physicians = updateState.Ids;
					SplashHelper.CloseSplash(true);
				}
				SetButtonsVisibility(true);
			}
		}

		/// <summary>
		/// Picks the qc controls and saves the selection.
		/// </summary>
		private async void PickQCControlsForQCLot()
		{
			var updateState = new QcControlUpdateState();
			updateState.Owner = this;
			if (!SelectedId.HasValue)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			using (var relationDialog = new RelationDialog())
			{
				// The relation carries the selected case id and a copy of its current control ids
				// as the preselection for the browser.
				var relation = new QcControlRelation
				{
					Id = SelectedId.Value,
					ListIds = caseDto.QCControls.ToList()
				};
				IRelationEngine selection = relationDialog.ShowBrowserForSource<QCControlDTO, QCControlEditor>(relation, ResourceStrings.GetString2(147595), SortDelegateCache.Instance.ApplyQcControlSort, false);
				SplashHelper.CloseSplash(true);
				SetButtonsVisibility(false);
				if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == DialogResult.OK)
				{
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Property.Resources.SavingChanges, false, false, ParentFormState.Locked);
					// GetIds returns an array, which is why the count below uses Length rather
					// than Count.
					updateState.Ids = selection.GetIds();
					await Task.Run(new Action(updateState.UpdateCaseQcControl));
					controlsButton.SelectedAmount = updateState.Ids.Length;
					caseDto.QCControls = updateState.Ids;
					SplashHelper.CloseSplash(true);
				}
				SetButtonsVisibility(true);
			}
		}

		/// <summary>
		/// Picks the qc lots and saves the selection.
		/// </summary>
		private async void PickQCLotsForQCControl()
		{
			var updateState = new QcLotUpdateState();
			updateState.Owner = this;
			if (!SelectedId.HasValue)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			using (var relationDialog = new RelationDialog())
			{
				// Same shape as the control relation, preselecting the lots already on the case.
				var relation = new QcLotRelation
				{
					Id = SelectedId.Value,
					ListIds = caseDto.QCLots.ToList()
				};
				IRelationEngine selection = relationDialog.ShowBrowserForSource<QCLotDTO, QcLotEditForm>(relation, ResourceStrings.GetString2(16924), SortDelegateCache.Instance.OrderLotsByCodeDescending, false);
				SplashHelper.CloseSplash(true);
				SetButtonsVisibility(false);
				if (WinFormsHelpers.ShowDialogTracked(relationDialog, this) == DialogResult.OK)
				{
					SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Property.Resources.SavingChanges, false, false, ParentFormState.Locked);
					updateState.Ids = selection.GetIds();
					await Task.Run(new Action(updateState.UpdateCaseQcLot));
					lotButton.SelectedAmount = updateState.Ids.Length;
					caseDto.QCLots = updateState.Ids;
					SplashHelper.CloseSplash(true);
				}
				SetButtonsVisibility(true);
			}
		}

		#endregion

		// State of the three pickers above, written like SalesmanDialogState in CaseEditForm.DialogStates.cs:
		// the picked ids are saved for the selected case.
		private sealed class PhysicianUpdateState
		{
			/// <summary>
			/// Owner and Ids are set by the picker before Task.Run, and the worker reaches the
			/// form's caseService and SelectedId through Owner.
			/// </summary>
			public CaseEditForm Owner;
			public List<int> Ids;

			internal void UpdateCasePhysicians()
			{
				// SelectedId.Value is read when the task runs, not when the dialog closed, and
				// throws InvalidOperationException if the selection is empty by then.
				Owner.caseService.UpdateCasePhysicians(Owner.SelectedId.Value, Ids);
			}
		}

		/// <summary>
		/// Works like PhysicianUpdateState but holds an array of ids, matching what
		/// IRelationEngine.GetIds returns.
		/// </summary>
		private sealed class QcControlUpdateState
		{
			public CaseEditForm Owner;
			public int[] Ids;

			internal void UpdateCaseQcControl()
			{
				Owner.caseService.UpdateCaseQCControl(Owner.SelectedId.Value, Ids);
			}
		}

		private sealed class QcLotUpdateState
		{
			public CaseEditForm Owner;
			public int[] Ids;

			internal void UpdateCaseQcLot()
			{
				// Writes the lot ids for the case that is selected when the task runs.
				Owner.caseService.UpdateCaseQCLot(Owner.SelectedId.Value, Ids);
			}
		}
	}
}
