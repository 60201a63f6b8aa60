/*
 * Exports blank requisitions to a PDF file. The builder turns the source tests into line view
 * models. MultiplyLines repeats them for each requisition and carbon copy. ExportToPdfOptimized
 * hands that list to a report builder chosen by report type, builds the report and streams it to
 * the given path. Progress is reported in three consecutive bands: 1–32, 33–84 and 85–99.
 * Disposing the provider disposes the line models.
 */
using Aoe;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Settings.BlankRequisitions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Express.ViewModels.BlankRequisition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Express
{
	public class BlankRequisitionReportExportProvider<T> : IDisposable
	{
		private readonly ReportTypeEnum _reportType;
		private readonly ReportParams _reportParams;
		private readonly ISqlProviderService _sqlProvider;
		private readonly int _amount;
		private readonly int _currentAmount;
		private readonly int _carbonCopies;
		private readonly Dictionary<string, object> _oParams;
		private readonly BlankRequisitionBuilder _model;

		public BlankRequisitionReportExportProvider(
			IEnumerable<M2MBlankRequisitionSettingTest> items,
			ReportTypeEnum reportType,
			ReportParams reportParams,
			ISqlProviderService sqlProvider,
			int currentAmount,
			int amount = 1,
			int carbonCopies = 0,
			Dictionary<string, object> oParams = null)
		{
			_model = new BlankRequisitionBuilder(items, currentAmount);
			_reportType = reportType;
			_reportParams = reportParams;
			_sqlProvider = sqlProvider;
			_amount = amount;
			_currentAmount = currentAmount;
			_carbonCopies = carbonCopies;
			_oParams = oParams;
		}

		/// <summary>
		/// Adds _amount × (1 + _carbonCopies) batches of the lines. For example, _amount 2 and
		/// _carbonCopies 1 give four batches: a requisition and its copy, twice. Code continues
		/// numbering from _currentAmount, so with _currentAmount 10 the first requisition gets 11.
		/// A carbon copy's Order is i + amountCar.
		/// </summary>
		private IList<BlankRequisitionLinesViewModel> MultiplyLines(IProgress<BlankRequisitionProgress> progress)
		{
			var newList = new List<BlankRequisitionLinesViewModel>();
			for (var i = 1; i <= _amount; i++)
			{
				var listTempItems = _model.Lines.ToList();
				listTempItems.ForEach(x =>
				{
					x.Code = _currentAmount + i;
					x.Order = i;
				});
				newList.AddRange(listTempItems);
				for (var amountCar = 1; amountCar <= _carbonCopies; amountCar++)
				{
					var listTempItemsCar = _model.Lines.ToList();
					listTempItemsCar.ForEach(x =>
					{
						x.Code = _currentAmount + i;
						x.Order = i + amountCar;
					});
					newList.AddRange(listTempItemsCar);
				}
			}

			UpdateProgress(progress, "Allocating requisitions...", "Done.", 1, 33);
			return newList;
		}

		public void ExportToPdfOptimized(string path, IProgress<BlankRequisitionProgress> progress)
		{
			// The using declaration disposes the report builder when the export finishes.
			using var reportBuilder = new ReportBuilderExpressLocator().Resolve<BlankRequisitionLinesViewModel>(_reportType);
			// Owner parameters are optional and are added before configuration.
			if (_oParams is not null)
			{
				foreach (var kvp in _oParams)
					reportBuilder.AddOwnerParameter(kvp.Key, kvp.Value);
			}

			var list = MultiplyLines(progress);
			reportBuilder.ConfigureFor(list, _sqlProvider);
			reportBuilder.Build();

			var devExpressReport = reportBuilder.Report;
			UpdateProgress(progress, "Exporting to PDF...", "Just a moment.", 33, 85);
			new PdfStreamingExporter(devExpressReport, true).Export(path);
			UpdateProgress(progress, "Exporting to PDF...", "Done.", 85, 100);
		}

		/// <summary>
		/// Calls Report once for each integer in [start, end), so the range 33 to 85 sends 52
		/// reports. A null progress sends nothing.
		/// </summary>
		private void UpdateProgress(IProgress<BlankRequisitionProgress> progress, string caption, string description, int start, int end)
		{
			for (var process = start; process < end; process++)
			{
				if (progress == null)
					continue;
				var vm = new BlankRequisitionProgress
				{
					Caption = caption,
					Description = description
				};

				progress.Report(vm);
			}
		}

		/// <summary>
		/// Releases the line models held by the builder.
		/// </summary>
		public void Dispose()
		{
			_model.Dispose();
		}
	}
}
