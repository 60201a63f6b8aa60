/*
 * Saves microbiology results by mapping grid models to DTOs and running the service save on a
 * background thread, logging any exception and returning false. Also opens a history dialog for
 * the first selected result's patient and test, with a splash form shown while the dialog is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Automapper;
using MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing;

partial class MicrobiologyResultsGrid
{
	private async Task<bool> SaveResultsAsync(IEnumerable<MicrobiologyResultModel> items)
	{
		// An empty input counts as success, so no service is created.
		var list = items.ToList(); if (!list.Any()) return true;

		try
		{
			var context = new ResultImportContext();
			using (context.ResultServices = ProviderService.Create<MicrobiologyResultServices>())
			{
				context.Results = LISMapper.Instance.Mapper.Map<IEnumerable<MicrobiologyResultModel>, IEnumerable<MicrobiologyResultTestDTO>>(list);
				// The await sits inside the using, so the services stay alive until the background
				// save finishes.
				await Task.Run(context.SaveResults);
			}
		}
		catch (Exception exception)
		{
			LISLogger.WriteErrorLog(exception);
			return false;
		}

		return true;
	}

	private async void ShowTestHistory()
	{
		var context = new FirstTestContext();
		context.Order = ResultData.GetSelectedRowObjects<EditableResult>().FirstOrDefault();

		if (context.Order is null) return;

		// No matching order or a null patient id ends the method without showing anything.
		var order = OrderDataSource.SingleOrDefault(context.MatchesOrder)?.PatientId;

		if (order is null) return;

		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Locked);

		using var historyForm = OrderResultGridConfigurator.CreateForHistory(order.Value, context.Order.TestId, default);
		historyForm.Text = ResourceStrings.GetString2(110665);
		historyForm.ButtonEnabled = false;

		// The splash covers only building the form and is closed before the modal dialog opens.
		SplashHelper.CloseSplash(true);

		WinFormsHelpers.ShowDialogTracked(historyForm, this);
	}
}
