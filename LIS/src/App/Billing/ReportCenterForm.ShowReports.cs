/*
 * Opens each report's options dialog for the report center and fills the default-reports grid.
 * Each Show or Perform method follows the same order: show a splash with a resource-string
 * caption, build the dialog, copy this form's shared reportType, reportFormat and ExtraValues into
 * it, close the splash, then show it modally through WinFormsHelpers.ShowDialogTracked with this
 * form as owner. The splash is closed only after the dialog is built and configured, so setup time
 * stays behind it. Each dialog is disposed after its modal call returns, through using or
 * try/finally. GetReportTitle derives the caption that several dialogs receive from the same
 * reportType and reportFormat.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Reports.DefaultReport;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.ReportCenter;
namespace App.Billing {
	internal partial class ReportCenterForm : ScannerForm {
		/// <summary>
		/// Passes ExtraValues as OtherParams together with reportType. No report format is given to
		/// this dialog.
		/// </summary>
		private void PerformReportRelatedOperations()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (PhlebotomyReportForm form = new PhlebotomyReportForm(true, null)
				{
					CurrentReportType = reportType,
					OtherParams = ExtraValues
				})
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(form, this);
				}
			}
		
		/// <summary>
		/// status defaults to All and goes to the constructor together with a fixed
		/// RequisitionStatus.Pending. Refresh runs after kind, format and params are set and before
		/// the splash closes.
		/// </summary>
		private void ShowRequisitionReport(RequisitionStatus status = RequisitionStatus.All)
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (ClientGlassSorter form = new ClientGlassSorter(GetReportTitle(), status, RequisitionStatus.Pending))
				{
					form.ReportKind = reportType;
					form.OutputFormat = reportFormat;
					form.ReportParams = ExtraValues;
					form.Refresh();
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(form, this);
				}
			}
		
		private void PerformReportRelatedOperationsForBillingStatistics()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (ReferenceLabSelectionForm Form = new ReferenceLabSelectionForm())
				{
					Form.CurrentReportType = reportType;
					Form.CurrentReportFormat = reportFormat;
					Form.ExtraParameters = ExtraValues;
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(Form, this);
				}
			}
		
		/// <summary>
		/// isPrinterProperties goes straight to the PatientReportForm constructor. Only type and
		/// format are passed; ExtraValues is not.
		/// </summary>
		private void PerformReportRelatedOperationsForIpRevenue(bool isPrinterProperties=false)
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (PatientReportForm Form = new PatientReportForm(isPrinterProperties))
				{
					Form.SelectedReportType = reportType;
					Form.SelectedFormat = reportFormat;
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(Form, this);
				}
			}
		
		/// <summary>
		/// showDateRange goes to the picker's constructor and showTransactionFilter sets
		/// TransactionFilterVisible. This variant passes no ExtraValues;
		/// ShowReportPickerWithParameters is the one that does.
		/// </summary>
		private void ShowReportPicker(bool showDateRange=true, bool showTransactionFilter=false)
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (ReportPickerForm f = new ReportPickerForm(showDateRange)
				{
					CurrentReportType = reportType,
					CurrentReportFormat = reportFormat,
					TransactionFilterVisible = showTransactionFilter
				})
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(f, this);
				}
			}
		
		/// <summary>
		/// Same picker with the date range on, the transaction filter hidden, client validation off
		/// and date validation on, plus ExtraValues.
		/// </summary>
		private void ShowReportPickerWithParameters()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (ReportPickerForm f = new ReportPickerForm(true)
				{
					CurrentReportType = reportType,
					CurrentReportFormat = reportFormat,
					OtherReportParams = ExtraValues,
					TransactionFilterVisible=false,
					ClientValidationRequired=false,
					dateValidationRequired=true
				})
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(f, this);
				}
			}
		
		/// <summary>
		/// Does not show the dialog itself. The configured form is passed as a GridForm to
		/// PerformReportRelatedReportOperationRelatedToOrdering, which writes type, format and
		/// params again into form.Content and then shows it.
		/// </summary>
		private void ShowOrderEntrySortReport()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (OrderEntrySortHelpers f = new OrderEntrySortHelpers())
				{
					f.ReportKind = reportType;
					f.OutputFormat = reportFormat;
					f.ReportParams = ExtraValues;
					f.Text = GetReportTitle();
					SplashHelper.CloseSplash(true);
					// Passing None makes the helper fall back to reportType.
					PerformReportRelatedReportOperationRelatedToOrdering(f, ReportTypeEnum.None);
				}
			}
		
		/// <summary>
		/// Because the method is async void, callers cannot await it. It returns to them at the
		/// first incomplete await, and the dialog opens only after CreateAsync finishes. No type,
		/// format or params are handed to this dialog.
		/// </summary>
		private async void ShowSalesCommissionReport()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (SalesCommissionReportForm optionsForm = await SalesCommissionReportForm.CreateAsync())
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(optionsForm, this);
				}
			}
		
		private void ShowConsolidatedReport()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (ConsolidatedReportForm optionsForm = new ConsolidatedReportForm { CurrentReportType = reportType })
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(optionsForm, this);
				}
			}
		
		private void ShowMissingInformationReport()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (MissingInformationForm optionsForm = new MissingInformationForm(){ReportFormat=reportFormat})
				{
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(optionsForm, this);
				}
			}
		
		private void ShowCumulativeReport()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (CumulativeReportForm form = new CumulativeReportForm(){ CurrentReportType = reportType, ReportFormat = reportFormat })
				{
					form.SetExtraParameters(ExtraValues);
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(form, this);
				}
			}
		
		/// <summary>
		/// The filter parameters feed the OrderEntryForm2 constructor, and status is used for both
		/// the visible and the checked states.
		/// </summary>
		private void ShowOrderEntryReport(
			OrderStatus status = OrderStatus.All,
			BillingStatus billingStatus = BillingStatus.All,
			TestType testType = TestType.All,
			OrderSearchFilter SearchFilter = OrderSearchFilter.NOSelectedDateFilter,
			bool includeInactiveTests = false,
			ReportTypeEnum overrideReportType = ReportTypeEnum.None,
			string[] selectedTestNames = null)
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				using (OrderEntryForm2 f = new OrderEntryForm2(
					new LIS.Express.Forms.Orders.OrderStatusArgs { Visible = status, Checked = status },
					billingStatus,
					BillingType.Client,
					testType,
					SearchFilter,
					includeInactiveTests,
					null,
					GetReportTitle(),
					selectedTestNames,
					PermissionFlags2.FullAccess,
					null))
				{
					// A non-None overrideReportType replaces reportType for the grid only. The
					// title passed above still comes from GetReportTitle, which reads reportType.
					f.ReportKind = overrideReportType != ReportTypeEnum.None ? overrideReportType : reportType;
					f.OutputFormat = reportFormat;
					f.ReportParams = ExtraValues;
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(f, this);
				}
			}
		
		/// <summary>
		/// Uses try/finally in place of using, so Dispose also runs when a setup step throws.
		/// </summary>
		private void ShowCollectionLetters()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				CollectionLettersForm collectionLettersForm = new CollectionLettersForm(null)
				{
					OutputFormat = reportFormat,
					ReportKind = reportType
				};
				try
				{
					// ApplyReportParams receives ExtraValues before ReportParams is assigned the
					// same collection.
					collectionLettersForm.ApplyReportParams(ExtraValues);
					collectionLettersForm.ReportParams = ExtraValues;
					collectionLettersForm.Text = GetReportTitle();
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(collectionLettersForm, this);
				}
				finally
				{
					collectionLettersForm.Dispose();

				}
				
			}
		
		/// <summary>
		/// Writes the settings into form.Content rather than onto the form. It closes the splash
		/// itself, so the caller must already have shown one.
		/// </summary>
		private void PerformReportRelatedReportOperationRelatedToOrdering(GridForm form, ReportTypeEnum overrideReportType = ReportTypeEnum.None)
			{
				form.Content.ReportType = overrideReportType != ReportTypeEnum.None ? overrideReportType : reportType;
				form.Content.Format = reportFormat;
				form.Content.otherReportparams = ExtraValues;
				form.Refresh();
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(form, this);
			}
		
		private void ShowReportSelection()
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				// ExtraValues goes in through the constructor. Only reportType is set afterwards,
				// and no format is passed.
				using (ReportSelectionForm form = new ReportSelectionForm(ExtraValues))
				{
					form.ReportType = reportType;
					SplashHelper.CloseSplash(true);
					WinFormsHelpers.ShowDialogTracked(form, this);
				}
			}
		
		/// <summary>
		/// Worked cases: CustomReport with Detailed or with Summary each return a fixed resource
		/// string. Any other type with Summary returns a prefix, the enum's text and a suffix.
		/// Every remaining combination, including CustomReport with another format, uses a
		/// different prefix with the same suffix.
		/// </summary>
		private string GetReportTitle()
			{
				if (reportType == ReportTypeEnum.CustomReport)
				{
					if (reportFormat == ReportFormat.Detailed)
					{
						return ResourceStrings.GetString2(175608);
					}
				}
				if (reportType == ReportTypeEnum.CustomReport && reportFormat == ReportFormat.Summary)
				{
					return ResourceStrings.GetString2(175691);
				}
				if (reportFormat == ReportFormat.Summary)
				{
					return ResourceStrings.GetString2(175782) + EnumHelper.ValueToString<ReportTypeEnum>(reportType, false) + ResourceStrings.GetString2(108106);
				}
				return ResourceStrings.GetString2(108071) + EnumHelper.ValueToString<ReportTypeEnum>(reportType, false) + ResourceStrings.GetString2(108106);
			}
		
		/// <summary>
		/// Mutates the list in place. For each ReportDefaultCategory value with no entry, it
		/// appends a placeholder with an empty name and position 0. Existing entries, including
		/// duplicates, are left untouched. For example, a list covering one category gains one
		/// placeholder per other enum value.
		/// </summary>
		private void SetDefaultReports(IList<DefaultReportDTO> list)
			{
				foreach(ReportDefaultCategory categoryType in Enum.GetValues(typeof(ReportDefaultCategory)))
				{
					if(list.FirstOrDefault(x=>x.Category==categoryType)==null)
					{
						var o = new DefaultReportDTO();
						o.Category = categoryType;
						o.DisplayName = string.Empty;
						o.Position = 0;
						list.Add(o);
					}
				}
			}
		
		/// <summary>
		/// Rebinds the grid to a freshly fetched list on every call.
		/// </summary>
		private void LoadDefaultReportsGrid()
			{
				List<DefaultReportDTO> list = MIVITIX.LIS.Reports.Express.ViewModels.ReportCenter.DefaultReports.GetList();
				// Appends one Ungrouped placeholder without checking whether GetList already
				// returned an Ungrouped entry.
				var o = new DefaultReportDTO();
				o.Category = ReportDefaultCategory.Ungrouped;
				o.DisplayName = string.Empty;
				o.Position = 0;
				list.Add(o);
				defaultReportGrid.DataSource = list;
			}
		
		/// <summary>
		/// Each change notification rebuilds and rebinds the whole grid.
		/// </summary>
		private void OnDefaultReportsChanged(object sender, EventArgs e)
			{
				LoadDefaultReportsGrid();
			}
	}
}
