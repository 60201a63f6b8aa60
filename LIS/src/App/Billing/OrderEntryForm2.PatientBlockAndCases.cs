/*
 * Runs bulk actions on the orders selected in the grid: opening result release, blocking patients,
 * restoring waived charges, linking cases and editing a charge order. Each action reads the
 * selection through GetSelectedOrders and shows a splash over the grid while slow work runs. The
 * splash is closed before any modal dialog so the dialog is not covered. Blocking and
 * waived-charge restoration run on a worker thread through Task.Run, using small objects that
 * carry the inputs captured on the UI thread.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
	internal partial class OrderEntryForm2 : GridForm
	{
		private async void ShowOrders()
		{
			IEnumerable<int> enumerable = from x in GetSelectedOrders().ToList()
				select x.Id;
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			// The splash stays up only while the form loads. It is closed before the dialog is
			// shown, and the view is refreshed after the dialog closes, whatever its result.
			using (ResultReleaseForm2 releaseForm = await ResultReleaseForm2.OpenAsync(enumerable))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(releaseForm, reportGrid.Options);
				RefreshView();
			}
		}

		private async void BlockPatients()
		{
			PatientBlockRequest request = new PatientBlockRequest();
			// Distinct means a patient with several selected orders is blocked once. An empty
			// selection returns before any splash appears.
			request.PatientIds = GetSelectedOrders().Select((OrderViewDTO x) => x.PatientId).Distinct().ToList();
			if (!request.PatientIds.Any())
			{
				return;
			}
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			using (CommentDialog commentDialog = new CommentDialog
			{
				Text = ResourceStrings.GetString2(273680)
			})
			{
				commentDialog.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
				commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));
				// Closed before the comment prompt. Cancelling the prompt returns without blocking
				// anyone.
				SplashHelper.CloseSplash(true);
				if (WinFormsHelpers.ShowDialogTracked(commentDialog, reportGrid.Options) != DialogResult.OK)
				{
					return;
				}
				request.BlockComment = commentDialog.GetFormattedText();
			}
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			// The service is stored on the request before the worker runs and is disposed only
			// after the awaited block finishes.
			using (request.Patients = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
			{
				await Task.Run(request.BlockSelectedPatients);
			}
			SplashHelper.CloseSplash(true);
		}

		private async void RestoreWaivedChargesForSelection()
		{
			RestoreWaivedChargesContext context = new RestoreWaivedChargesContext();
			List<OrderViewDTO> list = GetSelectedOrders().ToList();
			// The query reads the list copied above, so later changes to the grid selection do not
			// change these ids.
			context.orderIds = from x in list
				select x.Id;
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			await Task.Run(context.RestoreWaivedCharges);
			SplashHelper.CloseSplash(true);
			RefreshView();
		}

		private async void LinkOrderCases()
		{
			List<OrderViewDTO> list = GetSelectedOrders().ToList();
			if (!list.Any())
			{
				return;
			}
			IEnumerable<int> enumerable = from x in list
				select x.Id;
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			await CaseLinkHelpers.LinkOrderCasesAsync(reportGrid.Options, enumerable.ToArray());
			SplashHelper.CloseSplash(true);
		}

		private async void EditOrder()
		{
			// Only the first selected order is edited, and the list is refreshed only when the
			// form reports unsaved changes.
			OrderViewDTO orderViewDTO = GetSelectedOrders().FirstOrDefault();
			if (orderViewDTO == null)
			{
				return;
			}
			SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
			using (ChargeOrderForm chargeOrderForm = await ChargeOrderForm.CreateAsync(orderViewDTO.Id, true))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(chargeOrderForm, reportGrid.Options);
				if (chargeOrderForm.HasUnsavedChanges)
				{
					RefreshView();
				}
			}
		}

		/// <summary>
		/// Blocks the selected orders' patients and attaches the block comment to each of them,
		/// stamped with the current time, the signed-in user and the order list location.
		/// </summary>
		private sealed class PatientBlockRequest
		{
			public List<int> PatientIds;
			public string BlockComment;
			/// <summary>
			/// Must be set before BlockSelectedPatients is called; BlockPatients sets it in its
			/// using block.
			/// </summary>
			public PatientService Patients;

			internal void BlockSelectedPatients()
			{
				// One comment object is built and passed with the whole id list, and its time is
				// taken when the worker thread runs.
				Patients.BlockPatients(PatientIds, new MIVITIX.Core.DataTransferObjects.Common.Comments.PatientInternalCommentDTO
				{
					Origin = MIVITIX.Core.Shared.Enums.LocationType.MultiplesOrders,
					Date = System.DateTime.Now,
					EmployeeId = UserAuthenticator.CurrentUserId,
					Text = BlockComment
				});
			}
		}
	}
}
