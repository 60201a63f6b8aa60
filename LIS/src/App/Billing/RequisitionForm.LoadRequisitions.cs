/*
 * Loads requisition search results into the form, attaches documents to the selected requisitions
 * through a picker dialog, and opens the orders of the first selected row's patient. A refresh
 * applies the row filter on the UI thread, awaits the search, then swaps in the results and
 * schedules a grid refresh. Attaching opens a document service and a requisition service on a
 * shared session object, and they stay open until the dialog and any save finish. A splash form
 * covers each background step and is closed before every dialog.
 */
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Documents;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace App.Billing {
	internal partial class RequisitionForm : ScannerForm {
		private async Task<IList<RequisitionSearchDTO>> LoadRequisitionsAsync(IList<int> requisitionIds) {
			return await RunSearchAsync(requisitionIds);
		}
		/// <summary>
		/// The context object carries the ids and the results between the two UI-thread steps, so
		/// the filter is applied before the search and the results are replaced after it.
		/// </summary>
		private async void RefreshRequisitions(IList<int> ids) {
			LoadRequisitionsContext context = new LoadRequisitionsContext();
			context.Form = this;
			context.SelectedIds = ids;
			InvokeOnUiThread3(new Action(context.ApplyRowFilter));
			context.Results = await LoadRequisitionsAsync(context.SelectedIds);
			InvokeOnUiThread3(new Action(context.ReplaceResults));
			ScheduleGridRefresh();
		}
		private async void AttachDocuments() {
			RequisitionGridModel gridModel = new RequisitionGridModel();
			gridModel.SelectedIds = dataSource.GetRowIds().ToList();
			// With no rows, the method returns before any splash form or service is created.
			if (!gridModel.SelectedIds.Any()) {
				return;
			}
			bool single = gridModel.SelectedIds.Count() == 1;
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			AttachmentSession session = new AttachmentSession();
			session.GridModel = gridModel;
			// Both services are disposed only when these blocks exit, after the background tasks
			// that use them have been awaited.
			using (session.Documents = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>()) {
				using (session.RequisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>()) {
					using (DocumentPickerForm picker = new DocumentPickerForm()) {
						// With one requisition, the picker is first filled from that requisition's
						// documents; with several, it opens without loaded data.
						if (single) {
							AttachDocumentsContext context = new AttachDocumentsContext();
							context.Context = session;
							context.RequisitionId = context.Context.GridModel.SelectedIds.First();
							context.DocumentIds = await Task.Run(new Func<List<int>>(context.Context.GetDocumentIdsForRequisitions));
							List<DocumentPickerDTO> documents = await Task.Run(new Func<List<DocumentPickerDTO>>(context.LoadDocumentPickers));
							picker.LoadDataByIds(documents);
							// The splash is closed first so that it does not sit over the modal
							// picker.
							SplashHelper.CloseSplash(true);
							if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK) {
								RequisitionDocumentSaver saver = new RequisitionDocumentSaver { Loader = context };
								SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);
								// Every id left in the picker is handed to the saver, not only the
								// newly picked ones.
								saver.DocumentIds = picker.GetAllPickerIds();
								await Task.Run(new Action(saver.ApplyRequisitionDocuments));
								SplashHelper.CloseSplash(true);
							}
						} else {
							SplashHelper.CloseSplash(true);
							if (WinFormsHelpers.ShowDialogTracked(picker, this) == DialogResult.OK) {
								RequisitionDocumentAdder adder = new RequisitionDocumentAdder { Context = session };
								SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);
								// Here the picked ids are passed to the adder for all selected
								// requisitions in one call.
								adder.DocumentIds = picker.GetAllPickerIds().ToList();
								await Task.Run(new Action(adder.AddDocuments));
								SplashHelper.CloseSplash(true);
							}
						}
					}
				}
			}
		}
		private async void ShowPatientOrders() {
			// FirstOrDefault gives 0 when there are no rows, and the check below treats 0 as
			// having no patient.
			int selectedId = dataSource.GetRows().Select(new Func<RequisitionSearchDTO, int>(DelegateCache.Instance.GetPatientIdForSort)).FirstOrDefault();
			if (selectedId == 0 || !PatientValidation.ValidatePatientById(selectedId)) {
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			// The form is created and its orders are loaded while the splash is showing, and it is
			// disposed once its dialog closes.
			using (SelectPatientForm selection = await SelectPatientForm.CreateAsync()) {
				await selection.InitializeOrdersAsync(selectedId);
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(selection, this);
			}
		}
	}
}
