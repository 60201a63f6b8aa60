/*
 * Shows a document picker dialog for a set of document or order ids and marks the chosen items as
 * printed, with a splash screen covering each load and save. Both methods follow the same order:
 * show the splash, load data on a worker thread, close the splash, and show the picker modally.
 * Only when the dialog returns OK do they reopen the splash, save through a service on a worker
 * thread, and close it again. The services and the form are disposed when each method ends,
 * through using declarations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Common;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.BusinessLogic.Services.Results;
using MIVITIX.LIS.Environment;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.Documents;

namespace LIS.Express.Helpers
{
	public static partial class ExpressDocumentHelper
	{
		public static async void DisplayChooseDocument(IEnumerable<int> documentIds, Form owner)
		{
			var documentList = documentIds.ToList();

			// An empty input returns before any splash is shown, so nothing is left open.
			if (!documentList.Any())
				return;

			bool single = documentList.Count == 1;

			SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

			using var documentService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DocumentService>();
			using var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>();
			using var form = new DocumentPickerForm();

			// A single id takes the branch that loads that document's printing data into the
			// picker before it is shown.
			if (single)
			{
				var documentId = documentList.First();

				var printingDocuments = await Task.Run(() => requisitionService.GetPrintingRequisitions(documentId));

				var dtos = await Task.Run(() => documentService.GetPrintingDocuments(documentId));

				form.SetSourceData(dtos);

				// The splash closes before the modal dialog opens, so a cancelled dialog returns
				// with no splash left on screen.
				SplashHelper.CloseSplash(true);

				if (WinFormsHelpers.ShowDialogTracked(form, owner) != DialogResult.OK)
					return;

				SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

				// The ids picked in the dialog are what gets passed to the save call.
				var settings = form.GetAllPickerIds();

				await Task.Run(() => requisitionService.SetRequisitionPrinted(settings));

				SplashHelper.CloseSplash(true);
			}
			else
			{
				SplashHelper.CloseSplash(true);

				if (WinFormsHelpers.ShowDialogTracked(form, owner) != DialogResult.OK)
					return;

				SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Unlocked);

				var settings = form.GetAllPickerIds().ToList();

				await Task.Run(() => requisitionService.SetRequisitionPrinted(settings));

				SplashHelper.CloseSplash(true);
			}
		}

		public static async Task DisplayReportResult(IEnumerable<int> orderIds, Form owner)
		{
			var orderList = orderIds.ToList();

			bool single = orderList.Count == 1;

			using var resultService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultService>();

			// With one order id, the list itself is loaded into the picker; with several ids, an
			// empty sequence is loaded instead.
			var ids = single ? await Task.Run(() => orderList) : Enumerable.Empty<int>();

			SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391333), false, false, ParentFormState.Unlocked);

			using var form = new DocumentPickerForm();

			await form.SetSourceData(ids);

			SplashHelper.CloseSplash(true);

			WinFormsHelpers.ShowDialogTracked(form, owner);

			if (form.DialogResult != DialogResult.OK)
				return;

			// For a single order, this picker selection replaces ids and is what gets saved below.
			ids = form.GetAllPickerIds().ToList();

			SplashHelper.ShowSplashForm(owner, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(391368), false, false, ParentFormState.Unlocked);

			// With several orders, the picker selection is not passed on, and every order id from
			// the input is marked printed.
			if (single)
				await Task.Run(() => resultService.SetPrinted(ids));
			else
				await Task.Run(() => resultService.SetPrinted(orderList.ToList()));

			SplashHelper.CloseSplash(true);
		}
	}
}
