/*
 * Lets the user search pathology orders, pick a bounded set of them, and load their pathology
 * results and result groups. Each load creates a service for that call only, and materializes the
 * query before the service is disposed. Picked orders are kept in orderList and the pathology rows
 * in pathologyOrders. The selection methods only work after ResetSelection and OnShown2 have
 * created those lists. Grid actions are switched on or off according to how many results are
 * selected.
 */
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LinqKit;
using LIS.Automapper;
using LIS.Express.Controls.ExpressDate;
using LIS.Express.Forms.Orders;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ReportConfig.Preview;

namespace App.Billing
{
    internal partial class AdditionalFeesForm : ResultEntryForm3
    {
        /// <summary>
        /// Picked orders, in pick order. ResetSelection replaces it with an empty list,
        /// IsOrderSelectable adds to it and CanEditOrder removes from it.
        /// </summary>
        private BindingList<AdditionalFeeItem> orderList;
        /// <summary>
        /// Created empty in OnShown2; CanEditResult removes rows from it.
        /// </summary>
        private BindingList<PathologyResult2> pathologyOrders;
        /// <summary>
        /// Created empty in OnShown2.
        /// </summary>
        private BindingList<PathologyReportItem> resultItems;
        protected override void OpenCases(object sender, ItemClickEventArgs e)
        {
            // Only the first selected result is used, even when several rows are selected.
            ResultOrderMatcher selection = new ResultOrderMatcher();
            selection.Result = ResultData.GetSelectedRowObjects<EditableResult>().FirstOrDefault();
            if (selection.Result == null)
                return;

            // SingleOrDefault throws if more than one order matches the result. If no order
            // matches, the patient id is null and the method returns.
            int? patientId = OrderDataSource.SingleOrDefault(selection.MatchesOrder)?.PatientId;
            if (!patientId.HasValue)
                return;

            // The splash covers the time spent building the history grid. It is closed before the
            // modal dialog opens so that it does not stay on screen during the dialog.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(212721), false, false, ParentFormState.Unlocked);

            using OrderResultGridConfigurator history = OrderResultGridConfigurator.CreateForHistory(patientId.Value, selection.Result.TestId, default(TimeSpan));
            // The using declaration disposes the history form once ShowDialogTracked returns.
            history.Text = ResourceStrings.GetString2(110920);
            history.ButtonEnabled = false;
            SplashHelper.CloseSplash(true);
            WinFormsHelpers.ShowDialogTracked(history, this);
        }

        protected override void OnGridSelectionChangedAsync(object sender, SelectedRowsEventArgs e)
        {
            base.OnGridSelectionChangedAsync(sender, e);
        }

        protected override void OnResultsSelectionChanged(object sender, SelectedRowsEventArgs e)
        {
            base.OnResultsSelectionChanged(sender, e);
        }

        private void AddReport(object sender, ValueChangedEventArgs e)
        {
            // Single throws unless exactly one PathologyResult2 row is selected, so the report is
            // added to that row only.
            PathologyResult2 result = ResultData.GetSelectedRowObjects<PathologyResult2>().Single();
            result.Reports.Add(e.Change);
        }

        protected override void ResetSelection()
        {
            orderList = new BindingList<AdditionalFeeItem>();
        }

        protected override void ConfigureLoaders()
        {
            // Order rows are AdditionalFeeItem objects, so IsOrderSelectable and CanEditOrder cast
            // orders to that type.
            OrderData.CreateEngine<AdditionalFeeItem>(BuildColumns);
            OrderData.FilterPanelVisible = true;
            OrderData.SearchPanelVisible = false;
            OrderData.ShowRowIndicator = true;
            OrderData.HeaderPanelVisible = true;
            OrderData.TertiaryButtonVisible = true;
            OrderData.SecondaryButtonVisible = true;
            OrderData.ExportRequested += OnGridSelectionChangedAsync;
            OrderData.AddDataRefreshedHandler(ExportReportForSelection);
        }

        protected override bool IsOrderSelectable(PatientOrder order)
        {
            // Rejects an order that is already picked, and rejects any order once the preference
            // cap is reached. With a cap of 5 and 5 orders picked, a sixth order returns false.
            if (orderList.Contains(order) || orderList.Count >= Preferences.PathologyMaxAllowedOrdersResultEntry)
                return false;

            // The index is the count before the add, so the first picked order gets 0 and the
            // second gets 1.
            if (order is IPositioned positioned)
                positioned.Index = orderList.Count;

            orderList.Add(order as AdditionalFeeItem);
            return true;
        }

        protected override ICollection<PatientOrder> FindOrders(Expression<Func<PatientOrder, bool>> predicate)
        {
            // The caller's predicate is combined with LinqKit And, so orders with UndoCancelled
            // status are never returned.
            Expression<Func<PatientOrder, bool>> expression = predicate
                                                        .And(item => item.Status != OrderStatus.UndoCancelled);

            // The PatientOrder predicate is mapped to an OrderResultDTO expression because the
            // service filters DTO rows.
            Expression<Func<OrderResultDTO, bool>> filter = LISMapper.Instance.Mapper.Map
                <Expression<Func<PatientOrder, bool>>, Expression<Func<OrderResultDTO, bool>>>(expression);


            using IOrderServices api = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
            // ToList runs the query before the using declaration disposes api. The rows are
            // projected to AdditionalFeeItem and only then cast back to PatientOrder.
            return api
                .GetOrderResultsFromView(filter).ProjectTo<AdditionalFeeItem>(LISMapper.Instance.ConfigurationProvider).ToList()
                .Cast<PatientOrder>().ToList();
        }

        protected override void ConfigureResultView()
        {
            // The results grid allows multiple selection and is read-only. Rows are styled
            // according to IsResultLocked.
            GridEditor2<PathologyResult2> editor = ResultData
                .CreateEngine<PathologyResult2>(ConfigureTestGrid)
                .WithMultiSelect(true)
                .WithEditable(false);
            editor.WithRowStyle(IsResultLocked, null);
            base.ConfigureResultView();
        }

        protected override void BindPreviewConfigs(IReadOnlyCollection<EditableResult> results)
        {
            base.BindPreviewConfigs(results);
        }

        protected override IEnumerable<EditableResult> GetTestResultDtos(IEnumerable<int> testIds)
        {
            using IResultServices resultServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ResultPathologyServices>();
            // Hl7 and Manual results are filtered out. The list is materialized before
            // resultServices is disposed.
            List<PathologyResult2> results = resultServices
                .GetResultByOrderId(testIds,
                    item => item.ResultType != ResultType.Hl7
                            && item.ResultType != ResultType.Manual)
                .Cast<ResultPathologyDTO>()
                .AsQueryable()
                .ProjectTo<PathologyResult2>(LISMapper.Instance.ConfigurationProvider)
                .ToList();
            // UpdateCheckSum runs on each result right after loading, before any user change.
            results.ForEach(result => result.UpdateCheckSum());
            return results;
        }

        protected override void OnShown2()
        {
            this.pathologyOrders = new BindingList<PathologyResult2>();
            this.resultItems = new BindingList<PathologyReportItem>();
        }

        protected override void UpdateActionStates(IEnumerable<EditableResult> rows)
        {
            // Cast throws if any row is not a PathologyResult2.
            List<PathologyResult2> results = rows.Cast<PathologyResult2>().ToList();
            base.UpdateActionStates(results);

            int count = results.Count;
            results.Any(IsOrderLocked);
            bool isSingle = count == 1;
            // These actions are enabled only when exactly one result is selected. With two results
            // selected, all three are disabled.
            ResultData.SetExportOptions(count == 1, new[] { editItemName });
            ResultData.SetExportOptions(isSingle, new[] { emptyResultText, auditItemName });
        }

        protected override void OnResultsLoaded(object sender, IEnumerable<OrderResultBase> e)
        {
            base.OnResultsLoaded(sender, e);
        }

        protected override List<OrderResultBase> CreateResultGroups(IEnumerable<int> orderIds)
        {
            // The service lasts only for this call; the first ToList runs the projection before
            // disposal.
            using var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderServices>();
            return orderServices
                .GetOrderResults(orderIds)
                .ProjectTo<OrderResultModel>(LISMapper.Instance.ConfigurationProvider)
                .ToList()
                .Cast<OrderResultBase>()
                .ToList();
        }

        protected override bool CanEditOrder(PatientOrder order)
        {
            // Removes the order from orderList and returns whether it was there.
            return orderList.Remove(order as AdditionalFeeItem);
        }

        protected override bool CanEditResult(EditableResult test)
        {
            // Removes the row from pathologyOrders and returns whether it was there.
            return pathologyOrders.Remove(test as PathologyResult2);
        }

        protected override OrderEntryForm2 CreateDefaultSearchCriteria()
        {
            // The range runs from midnight 90 days before today to 23:59 today.
            DateTimeArgs dateArgs = new DateTimeArgs
            {
                OrderDateConfiguration = new DateRangeSelectorConfiguration
                {
                    StartDate = DateTime.Today - TimeSpan.FromDays(90d),
                    EndDate = DateTime.Today + TimeSpan.FromHours(23d) + TimeSpan.FromMinutes(59d)
                }
            };

            // The bitwise complements show every status except UndoCancelled, and check every
            // status except Cancelled. The search is limited to pathology tests, by accession or
            // patient.
            return new OrderEntryForm2(
                new OrderStatusArgs
                {
                    Visible = ~OrderStatus.UndoCancelled,
                    Checked = ~OrderStatus.Cancelled
                },
                BillingStatus.All,
                BillingType.All,
                TestType.Pathology,
                OrderSearchFilter.Accession | OrderSearchFilter.Patient,
                false,
                dateArgs,
                ResourceStrings.GetString2(238701),
                null,
                PermissionFlags2.ReadOnly | PermissionFlags2.WriteOnly,
                null);
        }
    }
}
