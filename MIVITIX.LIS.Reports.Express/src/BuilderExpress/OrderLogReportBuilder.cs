/*
 * Builds the order log report for DevExpress from a list of order ids, and only for the OrderList
 * and OrderLogReport report types. ConfigureForGeneric loads the matching orders and maps each one
 * to an OrderLogViewModel. It then fills each model's root-test text in a second pass. It adds the
 * From and To dates, read from the owner parameters, and passes the models to the report as its
 * data source. GetReport and GetReportFaxVersion give the normal and fax layouts that the base
 * builder fills.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using MIVITIX.LIS.Reports.Express.Extensions;
using MIVITIX.LIS.Reports.Express.Utils;
using MIVITIX.LIS.Reports.Express.ViewModels.Log;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// Описания базового генератора для отчета-журнала заказов для DevExpress
    /// </summary>
    public class OrderLogReportBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="type">тип отчета</param>
        /// <param name="format">формат отчета</param>
        public OrderLogReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // The constructor throws for any other report type, so this one builder serves exactly
            // these two report types.
            if (type != ReportTypeEnum.OrderList && type != ReportTypeEnum.OrderLogReport)
            {
                throw new InvalidOperationException();
            }

            this.unitOfWork = this.context;
        }

        /// <summary>
        /// Конфигурация - добавление описания данных, передаваемых в отчет
        /// </summary>
        /// <param name="items">выбранные элементы</param>
        protected override void ConfigureForGeneric(IList<int> items)
        {
            // Only orders whose Id is in items are kept. Ids with no matching order drop out
            // silently, and an id listed twice still gives one order.
            var orders = this.context.GetRepository<Order>().GetAll()
                    .Where(x => items.Contains(x.Id))
                    .ToList();
            // The cancellation reason is filled only for a cancelled order that has at least one
            // reason, and then only the first reason is used. Every other order gets an empty
            // string.
            var ordersViewModel = orders.Select(x =>
                new OrderLogViewModel
                {
                    Id = x.Id,
                    ClientCode = x.ClientCode(),
                    ClientName = x.ClientName(),
                    ClientAddress = x.ClientAddress(),
                    CollectionDate = x.CollectionDate.ToShortDateUtc(),
                    OrderDate = x.OrderDate.ToShortDateUtc(),
                    CodeValue = x.CodeValue,
                    PatientFullName = x.PatientFullName(),
                    PatientCode = x.PatientCode(),
                    PatientDob = x.PatientDOB().ToShortDate(),
                    PatientRoomAndBed = x.PatientRoomAndBed(),
                    UnitName = x.PatientUnit?.Name ?? string.Empty,
                    ReportComment = x.ReportComment,
                    StatusValue = x.Status.GetCategoryStatusOrder(),
                    CancellationReason = x.Status == OrderStatus.Cancelled &&
                        x.CancellationReasons != null && x.CancellationReasons.Any() ?
                    x.CancellationReasons.First().Name : string.Empty
                }).ToList();
            foreach (var order in orders)
            {
                // Collects the ids of every test on the order. The query is lazy, so it runs again
                // for each Contains call below.
                var tests = order.Tests.Select(x => x.Test).Select(x => x.Id);
                // Single expects exactly one view model per order id. This holds because both
                // lists come from the same query result.
                var model = ordersViewModel.Single(x => x.Id == order.Id);
                // Joins the short names of the order's non-cancelled level-0 tests, each followed
                // by "; ". For example, tests A and B give "A; B; ", and an order with no such
                // test gives an empty string.
                model.RootTestsDisplay = order.Tests.Where(x => tests.Contains(x.TestId)
                    && x.Level == 0 && !x.Cancelled).Aggregate(string.Empty, (text, t) => text + t.Test.ShortName + "; ");
            }

            // When the owner has no From or To date, null is passed as the parameter value instead
            // of a formatted date.
            var from = this.AddParameter(Reports.DefinitionsExpressReport.OrderLog.Foot.ParameterFrom, this.GetFromParameter()?.ToShortDateString());
            var to = this.AddParameter(Reports.DefinitionsExpressReport.OrderLog.Foot.ParameterTo, this.GetToParameter()?.ToShortDateString());

            // The data source is added only after RootTestsDisplay has been set on every model.
            this.AddDataSource(ordersViewModel);
        }

        /// <summary>
        /// Получить отчет
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new OrderLog();
        }

        /// <summary>
        /// Получить отчет для факса
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new OrderLogFax();
        }

        /// <summary>
        /// Получить дату, с которой были искомые заказы, полученные в бланке
        /// </summary>
        /// <returns>Дата, с которой искались заказы</returns>
        private DateTime? GetFromParameter()
        {
            // The cast with as gives null when the parameter is missing or is not a DateTime.
            return this.GetOwnerParameter(Reports.DefinitionsExpressReport.OrderLog.Foot.ParameterFrom) as DateTime?;
        }

        /// <summary>
        /// Получить дату, до которой были искомые заказы, полученные в бланке
        /// </summary>
        /// <returns>Дата, до которой искались заказы</returns>
        private DateTime? GetToParameter()
        {
            return this.GetOwnerParameter(Reports.DefinitionsExpressReport.OrderLog.Foot.ParameterTo) as DateTime?;
        }
    }
}
