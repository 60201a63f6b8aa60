/*
 * Handles transmitting and call-rule work for the order result grid. The transmit click looks up
 * the grid on the selected tab, gathers microbiology results matching its selected ids, and opens
 * a call-rule editor for their distinct call rules while a splash form is shown. The bar-item
 * helpers enable a grid's call-rule button only when the given results are non-empty and at least
 * one has call rules. TrySendTransmission builds report transmissions per destination inside one
 * unit of work, commits them, then shows each one. EnqueueTransmissionJob queues a transmission
 * for background sending, and reports failure by logging and returning false rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using ExpressGridEditEntity = LIS.Express.Core.ExpressGridEditEntity.ExpressGridEditEntity;

namespace App.Billing
{
	internal partial class OrderResultGrid
	{
		private void OnTransmitClick(object sender, ItemClickEventArgs e)
		{
			ClickState state = new ClickState();
			// A null grid means no result tab is active, so the click does nothing, before any
			// splash form is shown.
			ExpressGridEditEntity grid = this.GetActiveGrid();
			if (grid == null)
			{
				return;
			}
			// ResultIds must be set before the Where below, since the filter predicate on the same
			// state object reads them.
			state.ResultIds = grid.SelectedEntityIds.ToList();
			// Microbiology results come from every loaded order, not only from the active grid,
			// and are then narrowed to the selected ids.
			List<OrderMicrobiologyResultDTO> microbiologyResults = this.orders
				.SelectMany(DelegateCache.Instance.GetOrderMicrobiologyList)
				.Where(state.IsInMicrobiologyIds)
				.ToList();
			SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(256802), false, false, ParentFormState.Unlocked);
			List<int> callRuleIds = microbiologyResults
				.SelectMany(DelegateCache.Instance.GetMicrobiologyCallRules)
				.Select(DelegateCache.Instance.GetCallRuleKey)
				.Distinct()
				.ToList();
			// With no call rules there is nothing to edit, so the splash is closed here; every
			// return after the splash is shown closes it.
			if (!callRuleIds.Any())
			{
				SplashHelper.CloseSplash(true);
				return;
			}
			CallRuleEditor editor = new CallRuleEditor(callRuleIds);
			// Show is non-modal, so the grid reload and bar-item update run right after the editor
			// opens, not after it closes.
			editor.Show(this.ParentForm);
			grid.ReloadData();
			this.UpdateMicrobiologyBarItems(microbiologyResults);
			SplashHelper.CloseSplash(true);
		}

		private void UpdateOrderBarItems(ExpressGridEditEntity grid, IEnumerable<OrderResultDTO> results)
		{
			List<OrderResultDTO> resultList = results.ToList();
			int count = resultList.Count;
			bool hasCallRules = resultList.Any(DelegateCache.Instance.HasCallRuleList);
			// Both operands are plain bools, so the non-short-circuit & gives the same result as
			// &&.
			grid.SetBarItemEnabled(count > 0 & hasCallRules, new string[] { ResourceStrings.GetString2(256835) });
		}

		private void UpdateMicrobiologyBarItems(IEnumerable<OrderMicrobiologyResultDTO> results)
		{
			List<OrderMicrobiologyResultDTO> resultList = results.ToList();
			int count = resultList.Count;
			bool hasCallRules = resultList.Any(DelegateCache.Instance.HasMicrobiologyCallRuleList);
			this.microbiologyGrid.SetBarItemEnabled(count > 0 & hasCallRules, new string[] { ResourceStrings.GetString2(256835) });
		}

		/// <summary>
		/// Tab index 0 and any index above 6 map to no grid, which callers treat as nothing to act
		/// on.
		/// </summary>
		private ExpressGridEditEntity GetActiveGrid()
		{
			switch (this.resultTabs.SelectedTabPageIndex)
			{
				case 1:
					return this.generalResultsGrid;
				case 2:
					return this.microbiologyGrid;
				case 3:
					return this.toxicologyGrid;
				case 4:
					return this.standardTestsGrid;
				case 5:
					return this.pathologyGrid;
				case 6:
					return this.pendingResultsGrid;
				default:
					return null;
			}
		}

		private void SetBusyState(bool enabled)
		{
			BoolStateUpdater updater = new BoolStateUpdater();
			updater.Form = this;
			updater.Enabled = enabled;
			// Enabling is marshalled to the UI thread, so this can be called from a background
			// thread.
			this.InvokeOnUiThread3(updater.ApplyEnabled);
		}

		private bool TrySendTransmission(TransmissionFilter filter)
		{
			try
			{
				ReportTransmissionBuilder builder = new ReportTransmissionBuilder();
				using (IUnitOfWork unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
				{
					builder.Items = BuildTransmissionItems(unitOfWork, filter);
					TransmissionItems orderTestItems = BuildTransmissionItems2(unitOfWork, filter);
					// When neither builder yields items, nothing is inserted and the call still
					// counts as a success.
					if (builder.Items == null && orderTestItems == null)
					{
						return true;
					}
					IQueryable<Order> orderQuery = unitOfWork.GetRepository<Order>().GetById(filter.Orders, false, 1000);
					builder.Clients = orderQuery.Select(order => order.PatientClient).Distinct().ToList();
					builder.DestinationsById = unitOfWork.GetRepository<Destination>()
						.GetById(filter.Destinations.Select(DelegateCache.Instance.GetDestinationId).Where(DelegateCache.Instance.IsPositive), false, 1000)
						.ToDictionary(DelegateCache.Instance.GetDestinationKey);
					builder.CreationDate = unitOfWork.GetUTCServerTime();
					// One transmission is built per filter destination, all sharing the clients,
					// destination lookup and server creation time set above.
					List<ReportTransmission> transmissions = filter.Destinations.Select(builder.Build).ToList();
					foreach (ReportTransmission transmission in transmissions)
					{
						unitOfWork.Insert(transmission);
					}
					// Transmissions are shown only after the commit succeeds; any exception before
					// then is logged and returns false.
					unitOfWork.Commit(true);
					transmissions.ForEach(this.ShowTransmission);
					return true;
				}
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex, null);
				return false;
			}
		}

		private bool EnqueueTransmissionJob(ReportTransmission transmission)
		{
			try
			{
				HangfireScheduleClient client = GlobalConfiguration.Current.Services.Get<HangfireScheduleClient>();
				if (client == null)
				{
					// A missing scheduler is thrown into the catch below, so it is logged and
					// reported as false like any other failure.
					throw new InvalidOperationException(global::LIS.Properties.Resources.UnavailableSchedulingService);
				}
				InstantTransmissionJob job = new InstantTransmissionJob();
				// transmission.Id is read when the job is enqueued, so the transmission must
				// already carry its stored id.
				client.Enqueue(() => job.Execute(transmission.Id));
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex, null);
				return false;
			}
			return true;
		}

		private static TransmissionItems BuildTransmissionItems2(IUnitOfWork unitOfWork, TransmissionFilter filter)
		{
			// No selected results means no order-test items, so null lets the caller skip this
			// source.
			if (!filter.Results.Any())
			{
				return null;
			}
			IQueryable<M2MOrderTest> orderTestQuery = unitOfWork.GetRepository<M2MOrderTest>().GetById(filter.Results, false, 1000);
			List<M2MOrderTest> orderTests = orderTestQuery.Where(orderTest => (int)orderTest.Test.Type == 256).ToList();
			if (orderTests.Count == 0)
			{
				return null;
			}
			OrderTestTransmissionItems items = new OrderTestTransmissionItems(orderTests);
			// Pending results are always included, while the other test categories follow the
			// filter's flags.
			items.IncludePendingResults = true;
			items.IncludeStandardTests = filter.IncludeStandard;
			items.IncludeMicrobiologyTests = filter.IncludeMicrobiology;
			items.IncludeToxicologyTests = filter.IncludeToxicology;
			items.IncludePathologyTests = filter.IncludePathologyTest;
			items.Attention = filter.Attention;
			items.AttentionComment = filter.AttentionComment;
			return items;
		}
	}
}
