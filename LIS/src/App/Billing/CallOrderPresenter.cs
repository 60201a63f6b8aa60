/*
 * Loads call orders and their results on background threads for two grid presenters, and starts a
 * result monitor that watches for result changes. The constructor subscribes to row selection on
 * both grids, creates the shared collections, and gets a unit of work from the globally configured
 * SQL provider service. LoadOrdersAsync looks up call orders by call number and, if any match,
 * builds resultCache, subscribes to its events, picks a connection string from the result-hub
 * options and starts monitoring. FindOrdersAsync projects the orders that match a caller-supplied
 * filter, together with their results, and hands them to TryPrepareOrders, which adds them to
 * pendingOrders. Both async methods catch and log exceptions instead of letting them reach the
 * awaiting caller.
 */
using ChangesMonitor = MIVITIX.Core.BusinessLogic.Archive.Audit.Changes.ChangesMonitor;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Rules.Calls.Results;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.LIS.ExpressBasicForm;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class CallOrderPresenter
	{
		private MIVITIX.Core.Domain.Data.EntityFramework.Services.ISqlProviderService sqlProviderService;
		protected IGridPresenter<CallOrderDTO> CallOrders;
		protected IGridPresenter<CallOrderResultDTO> CallOrderResults;
		private IList<CallOrderDTO> pendingOrders;
		private readonly ICollection<int> processedIds;
		private MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork;
		private readonly LockManager concurrencyService;
		private Dictionary<int, Task> pendingTasks;
		private OrderRequisitionForm2 resultCache;
		private Task runningTask;
		private CancellationTokenSource cancellation;
		private ActionStateChangedHandler ordersChangedHandler;
		private GridActionEventHandler refreshRequested;
		private string normalLabel;
		private string abnormalLabel;
		private readonly ScannerForm context;
		private bool isRunning;
		/// <summary>
		/// The same dictionary instance is passed to resultCache.SetOldResultsDic on each load, so
		/// entries persist across loads.
		/// </summary>
		private Dictionary<int, ChangesMonitor.ResultsChangesMonitor> changesMonitors = new Dictionary<int, ChangesMonitor.ResultsChangesMonitor>();

		/// <summary>
		/// The custom accessors store subscribers in the private delegate fields, so this class can
		/// invoke them directly.
		/// </summary>
		public event ActionStateChangedHandler OrdersChanged
		{
			add { ordersChangedHandler += value; }
			remove { ordersChangedHandler -= value; }
		}

		public event GridActionEventHandler ResultsChanged
		{
			add { refreshRequested += value; }
			remove { refreshRequested -= value; }
		}

		public CallOrderPresenter(
			ScannerForm contextArg, IGridPresenter<CallOrderDTO> mapGridArg, IGridPresenter<CallOrderResultDTO> callOrderResultGridArg)
		{
			this.context = contextArg;

			// A null argument for either grid throws here, before that grid's RowSelected handler
			// is attached.
			this.CallOrderResults = callOrderResultGridArg ?? throw new ArgumentNullException(AppMessages.CallGridResultsCannotBeNull);
			this.CallOrderResults.RowSelected += this.OnResultRowSelected;
			this.CallOrders = mapGridArg ?? throw new ArgumentNullException(AppMessages.CallGirdCannotBeNull);
			this.CallOrders.RowSelected += this.OnOrderRowSelected;
			pendingOrders = new List<CallOrderDTO>();
			this.pendingTasks = new Dictionary<int, Task>();
			this.cancellation = new CancellationTokenSource();
			processedIds = new HashSet<int>();

			// This unit of work is created once and reused: LoadOrdersAsync builds its call-order
			// query from it.
			sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
			unitOfWork = sqlProviderService.Create();
			concurrencyService = new LockManager();
		}

		public async Task LoadOrdersAsync(
		 List<string> callOrderIDs,
		 List<int> callOrderIDList = null,
		 List<int> orderIDList = null)
		{
			await Task.Run(() =>
			 {
				 try
				 {
					 // This clears the list that TryPrepareOrders appends to, even when the lookup
					 // below finds nothing.
					 pendingOrders.Clear();

					 var iunit = sqlProviderService.Create();
					 List<CallOrderDTO> callOrderDTOs = iunit.QueryObjects<CallOrderDTO>(
					   (from callOrderData in this.unitOfWork.All<MIVITIX.Core.Domain.Data.Entities.CallEntry.CallOrder>()
						where callOrderIDs.Contains(callOrderData.CallNumber)
						select new CallOrderDTO()
						{
							Id = callOrderData.Id,
							CallNumber = callOrderData.CallNumber
						}).ToList()).ToList();

					 // The null-conditional comparison is false for both null and empty results,
					 // so no cache is built and the previous resultCache is kept.
					 if (callOrderDTOs?.Count > 0)
					 {
						 resultCache = new OrderRequisitionForm2();
						 resultCache.ResultsChanged += CallOrderResultBackGround_ResultsChanged;
						 resultCache.ExceptionOccurred += CallOrderResultBackGround_ExceptionOccurred;
						 string connectionString = string.Empty;

						 // With the result hub disabled, connectionString stays empty and the
						 // StartMonitor call below is skipped. With it enabled, the server address
						 // depends on the default database: SRv uses ClientServer, and any other
						 // database uses ServerOC.
						 if (GlobalConfiguration.Current.Options.EnableResultHUB)
						 {
							 if (string.Equals(GlobalOptions.DefaultDatabase,
									 App.AppSpecific.Constants.SRvDatabase,
									 StringComparison.Ordinal))
							 {
								 resultCache.ResultsChanged += CallOrderResultBackGround_ResultsChanged1;

								 connectionString = concurrencyService.TryGetConnStringFromIPAddress(ServiceLocator.Current.Get<AppService>().ClientServer);
								 // The cast unboxes the extension action's return value. A null or
								 // non-bool result throws, and the catch block below logs it.
								 bool allowResultsChangeSRv = (bool)GlobalConfiguration.Current.Services.Get<ExtensibilityService>()
									 .RunAction("Raldafen.SampleRegistration.AutoResults", GlobalConfiguration.Current,
									 ServiceLocator.Current.Get<AppService>().ClientServer);

								 // When the action returns false, the monitor is started here and
								 // then again below, because connectionString is non-empty by
								 // then, unless the lookup returned a blank string.
								 if (allowResultsChangeSRv == false)
								 {
									 resultCache.StartMonitor(connectionString);
								 }
							 }
							 else
							 {
								 connectionString = concurrencyService.TryGetConnStringFromIPAddress(ServiceLocator.Current.Get<AppService>().ServerOC);
							 }
						 }

						 // The loaded orders and the shared monitor dictionary are handed over
						 // before the general StartMonitor call below.
						 resultCache.SetOldResultsDic(callOrderDTOs, changesMonitors);
						 if (string.IsNullOrWhiteSpace(connectionString) == false)
						 {
							 resultCache.StartMonitor(connectionString);
						 }
					 }
				 }
				 catch (Exception ex)
				 {
					 LISLogger.WriteErrorLog(ex);
				 }
			 });
		}

		public async Task FindOrdersAsync(
		 Expression<Func<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order, bool>> orderExpression,
		 int callOrderID = 0)
		{
			await Task.Run(() =>
			   {
				   try
				   {
					   // A fresh unit of work is created for each call, so this query does not
					   // depend on the shared unitOfWork field.
					   var iunit = this.sqlProviderService.Create();
					   // The query result is added to the pending orders through TryPrepareOrders.
					   List<CallOrderDTO> callOrderDTOs = iunit.QueryObjects<CallOrderDTO>(
						   (
						   from order in iunit.All<Order>().Where(orderExpression)
						   select new CallOrderDTO()
						   {
							   // slected row can't be null so can not used like, order.CallOrder.FirstOrDefault.Id
							   Id = order.CallOrder.Id,
							   FullName = order.CallOrder.FullName,
							   AccountID = order.CallOrder.AccountID,
							   AccountName = order.CallOrder.AccountName,
							   CallNumber = order.CallOrder.CallNumber,
							   Results = from result in order.CallOrder.Results
										 where result.IsFieldEntry == false && result.IsCalculated == false
										 select new CallOrderResultDTO()
										 {
											 // Field-entry and calculated results are excluded, so
											 // IsCalculated is always false here. A null
											 // TestTypeId becomes 0. The labels are read at query
											 // time, and TryPrepareOrders overwrites them anyway.
											 Id = result.Id,
											 Status = result.Status,
											 IsReflex = result.IsReflex,
											 Notes = result.Notes,
											 ResultCode = result.ResultCode,
											 IsActionable = result.IsActionable,
											 Description = result.Description,
											 RxNormalLabel = normalLabel,
											 RxAbnormalLabel = abnormalLabel,
											 IsPrintable = result.IsPrintable,
											 DataType = (MIVITIX.Core.Domain.Data.TestEntry.Tests.DataType)result.DataType,
											 Value = result.FormattedValue,
											 PreviousResult = (MIVITIX.Core.Domain.Data.Entities.Results.PreviousResultFlag)result.PreviousResult,
											 CalculatedResult = result.CalculatedResult,
											 IsCalculated = result.IsCalculated,
											 IsVerified = result.IsVerified,
											 DecForDisplay = result.DecForDisplay,
											 TestTypeId = result.TestTypeId == null ? 0 : (int)result.TestTypeId
										 }
						   }
						   ).ToList()).ToList();
					   TryPrepareOrders(callOrderDTOs, callOrderID);
				   }
				   catch (Exception ex)
				   {
					   LISLogger.WriteErrorLog(ex);
				   }
			  });
		}

		private bool TryPrepareOrders(
			IEnumerable<CallOrderDTO> iEnumerableOrd, int callOrderID = 0)
		{
			try
			{
				// Every result of every order receives the current label values, including orders
				// that are then skipped as pending.
				foreach (var item in iEnumerableOrd)
				{
					foreach (var result in item.Results)
					{
						result.RxNormalLabel = this.normalLabel;
						result.RxAbnormalLabel = this.abnormalLabel;
					}
				}

				// The sequence is enumerated a second time here. Orders that IsNotPending rejects
				// are dropped without being logged.
				var callOrders = iEnumerableOrd.Where(this.IsNotPending);
				foreach (var callOrder in callOrders)
				{
					this.pendingOrders.Add(callOrder);
				}
				// This returns true even when no order was added. False means only that an
				// exception was logged, and FindOrdersAsync ignores the return value.
				return true;
			}
			catch (Exception ex)
			{
				LISLogger.WriteErrorLog(ex);
				return false;
			}
		}
	}
}
