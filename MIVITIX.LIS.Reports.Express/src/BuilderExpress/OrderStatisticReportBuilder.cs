using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// Описания базового генератора для отчета статистики заказов
    /// </summary>
    public class OrderStatisticReportBuilder : ReportBuilderExpress<StatisticalOrderDTO>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="type">тип отчета</param>
        /// <param name="format">формат отчета</param>
        public OrderStatisticReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // The builder serves only the order statistic report; any other type is rejected at
            // construction.
            if (type != ReportTypeEnum.OrderStatistic && type != ReportTypeEnum.StatisticsReport)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Конфигурация - добавление описания данных, передаваемых в отчет
        /// </summary>
        /// <param name="items">выбранные элементы</param>
        protected override void ConfigureForGeneric(IList<StatisticalOrderDTO> items)
        {
            // The shown period spans the earliest to the latest order date; with no items both
            // ends fall back to the current date, so the header always has a value.
            var from = !items.Any() ? DateTime.Now : items.Min(x => x.OrderDate);
            var to = items.Any() ? items.Max(x => x.OrderDate) : DateTime.Now;
            var fromp = this.AddParameter("FromDate", from.ToShortDate());
            var top = this.AddParameter("ToDate", to.ToShortDate());
            // The items are copied into a new list before being bound as the data source.
            this.AddDataSource(items.ToList());
        }

        /// <summary>
        /// Получить отчет
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new StatisticResultBlank();
        }

        /// <summary>
        /// Получить отчет для факса
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            // The fax version uses the same layout as the printed report.
            return new StatisticResultBlank();
        }
    }
}
