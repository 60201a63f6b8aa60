/*
 * Intercepts the report designer's Save and Save As commands and stores the open report's layout
 * through a CustomReportService under the given report id. The layout is serialized to XML in
 * memory, uploaded on a worker thread while a splash form locks the designer window, and the panel
 * is marked saved only if the upload returns without throwing.
 */
using DevExpress.XtraReports.UserDesigner;

using MIVITIX.Core.BusinessLogic.Services.Reports;
using MIVITIX.LIS.Environment;

using System;
using System.IO;
using System.Threading.Tasks;

namespace App.Billing
{
	internal class ReportSaveHandler : ICommandHandler
	{
		public event Action<int> SaveProgressed;

		private readonly XRDesignPanel _designPanel;
		private readonly string        _reportName;
		private readonly int           _reportId;

		public ReportSaveHandler(XRDesignPanel designPanel, string reportName, int reportId)
		{
			this._designPanel = designPanel;
			this._reportName  = reportName;
			this._reportId    = reportId;
		}

		/// <summary>
		/// Returns before the save finishes, since CompleteCommand is async void; command and args
		/// are ignored.
		/// </summary>
		public void HandleCommand(ReportCommand command, object[] args) => CompleteCommand();

		public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
		{
			// Only the two save commands stop the handler chain, and every other command is passed
			// on.
			useNextHandler = command != ReportCommand.SaveFile && command != ReportCommand.SaveFileAs;

			return command == ReportCommand.SaveFile || command == ReportCommand.SaveFileAs;
		}

		private async void CompleteCommand()
		{
			SplashHelper.ShowSplashForm(_designPanel.FindForm(), true, true, ResourceStrings.GetString2(390558), ResourceStrings.GetString2(390585), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

			try
			{
				var context = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>();
				using var service = context.Create<CustomReportService>();

				using var stream = new MemoryStream();

				// The layout is written on the calling thread, and ToArray copies it before the
				// worker thread uses it.
				_designPanel.Report.SaveLayoutToXml(stream);
				await Task.Run(() => service.UpdateReportBinary(_reportId, stream.ToArray()));

				_designPanel.ReportState = DevExpress.XtraReports.UserDesigner.ReportState.Saved;
			}
			finally
			{
				// Runs even when the upload throws, so the designer window is unlocked either way.
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
