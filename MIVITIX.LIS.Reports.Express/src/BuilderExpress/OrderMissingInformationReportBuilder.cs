/*
 * Builds the missing-information report for a list of ids, and only for the MissingInformation
 * report type. ConfigureForGeneric first adds two footer parameters whose values come from
 * Settings under the same keys. It then opens a MissingInformationServices instance through the
 * global provider service and adds its basic missing-information results for the ids as the data
 * source. GetReport and GetReportFaxVersion return the normal and fax layouts.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress.Fax;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// Описания базового генератора для отчета о недостающей информации
    /// </summary>
    public class OrderMissingInformationReportBuilder : ReportBuilderExpress<int>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="type">тип отчета</param>
        /// <param name="format">формат отчета</param>
        public OrderMissingInformationReportBuilder(ReportTypeEnum type, ReportFormat format)
            : base(type, format)
        {
            // Any other report type throws, so this builder cannot be created for an unrelated
            // report.
            if (type != ReportTypeEnum.MissingInformation)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Конфигурация - добавление описания данных, передаваемых в отчет
        /// </summary>
        /// <param name="items">выбранные элементы</param>
        protected override void ConfigureForGeneric(IList<int> items)
        {
            // Each footer parameter uses its key both as the parameter name and as the Settings
            // lookup key.
            var mr = this.AddParameter(Reports.Billing.MissingInformation.Foot.StaticTextResult, Settings.GetValue(Reports.Billing.MissingInformation.Foot.StaticTextResult));
            var othersName = this.AddParameter(Reports.Billing.MissingInformation.Foot.StaticDemographicInfoOthers, Settings.GetValue(Reports.Billing.MissingInformation.Foot.StaticDemographicInfoOthers));

            // The service comes from the global provider, and the using block disposes it once the
            // data has been read.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>()
                .Create<MissingInformationServices>())
            {
                // ToList reads all results while the service is still open, so the data source
                // does not depend on a disposed service.
                var result = service.GetBasicMissingInformation(items).ToList();
                this.AddDataSource(result);
            }
        }

        /// <summary>
        /// Получить отчет
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReport()
        {
            return new MissingInformation();
        }

        /// <summary>
        /// Получить отчет для факса
        /// </summary>
        /// <returns>описание отчета</returns>
        protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
        {
            return new MissingInformationFax();
        }
    }
}
