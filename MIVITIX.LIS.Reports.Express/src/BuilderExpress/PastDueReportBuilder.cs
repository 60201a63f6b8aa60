using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.Billing;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// Описания базового генератора для отчета о просроченных платежах
    /// </summary>
    public class PastDueReportBuilder : ReportBuilderExpress<Transaction>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="type">тип отчета</param>
        /// <param name="format">формат отчета</param>
        public PastDueReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // The builder serves only the past due report; any other type is rejected at
            // construction.
            if (type != ReportTypeEnum.Pastdue)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Конфигурация - добавление описания данных, передаваемых в отчет
        /// </summary>
        /// <param name="items">выбранные элементы</param>
		protected override void ConfigureForGeneric(IList<Transaction> items)
        {
            // Footer label texts come from settings under the same keys the report parameters use.
            var labeladdress = this.AddParameter(Reports.Billing.PastDue.Footer.StaticLabeln, Settings.GetValue(Reports.Billing.PastDue.Footer.StaticLabeln));
            var laboratorytext = this.AddParameter(Reports.Billing.PastDue.Footer.StaticLabTextd, Settings.GetValue(Reports.Billing.PastDue.Footer.StaticLabTextd));
            // The balance rows are bound under a named data source, so the report must refer to
            // them by that name.
            var balance = this.AddDataSource(Reports.DefinitionsExpressReport.PastDueInsurance.Balance, new PastdueManager(items).ToList());
        }

        /// <summary>
        /// Получить отчет
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new PastDueInsurance();
        }

        /// <summary>
        /// Получить отчет для факса
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            // The fax version uses the same layout as the printed report.
            return new PastDueInsurance();
        }
    }
}
