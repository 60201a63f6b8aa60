using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.DataExpress.Stadistic;
using MIVITIX.LIS.Reports.Express.DefinitionsExpress;
using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
	/// <summary>
	/// Описания базового генератора для отчета - статистика по объему выполненных исследований
	/// </summary>
	public class OrderVolumeReportBuilder : ReportBuilderExpress<int>
    {
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="type">тип отчета</param>
		/// <param name="format">формат отчета</param>
		public OrderVolumeReportBuilder(ReportTypeEnum type, ReportFormat format)
			: base(type, format)
		{
			// The builder serves only the order volume report; any other type is rejected at
			// construction.
			if (type != ReportTypeEnum.OrderVolume)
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
			// The volume rows are built from the selected ids with the builder's data context and
			// bound as a list.
			var list = this.AddDataSource(new OrderVolumeManager(items, this.context).ToList());
		}

		/// <summary>
		/// Получить отчет
		/// </summary>
		/// <returns>описание отчета</returns>
		protected override DevExpress.XtraReports.UI.XtraReport GetReport()
		{
			return new OrderVolume();
		}

		/// <summary>
		/// Получить отчет для факса
		/// </summary>
		/// <returns>описание отчета</returns>
		protected override DevExpress.XtraReports.UI.XtraReport GetReportFaxVersion()
		{
			// The fax version uses the same layout as the printed report.
			return new OrderVolume();
		}
	}
}
