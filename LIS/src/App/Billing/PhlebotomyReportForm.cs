/*
 * Lets the user pick employees and, optionally, a date range, then builds a phlebotomy report and
 * shows it as a modal dialog. The constructor decides whether the date range is shown. When it is
 * hidden, the employee list takes over the footer's height. EnableReportList binds the list to
 * employee data with its sort order and grid columns. IsActionSuppressed flags an empty selection
 * or an incomplete visible date range. ExecuteAction loads the selected employees off the UI
 * thread and passes them, with the dates, to the report factory.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Messaging;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.LIS.Reports.Express.ReportConfig;

#endregion

namespace App.Billing
{
	internal partial class PhlebotomyReportForm : ReportParametersForm
	{
		/// <summary>
		/// Owner for the report dialog; when null, the form itself is used as owner.
		/// </summary>
		private Form _parentForm;

		public Dictionary<string, object> OtherParams { get; set; }

		private PhlebotomyReportForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// With isVisibleDisposition false, the list grows by the designer footer height, e.g. 340
		/// + 76 = 416, and the footer shrinks to 1 pixel.
		/// </summary>
		public PhlebotomyReportForm(bool isVisibleDisposition = false, Form parentForm = null)
			: this()
		{
			DateRangeFilter.Visible = isVisibleDisposition;
			DateRangeFilter.Caption = Labels.OrganizationIdKey;
			_parentForm = parentForm;
			if (!isVisibleDisposition)
			{
				// Must run before the footer height changes, because it reads the footer's current
				// height.
				reportList.Height = reportList.Height + footerPanel.Height;
				footerPanel.Height = 1;
			}
		}

		public override void EnableReportList()
		{
			base.EnableReportList();
			EmployeeRelation employeeRelation = new EmployeeRelation
			{
				ListIds = new List<int>()
			};
			reportList
				.SetSource<EmployeeDto, EmployeeDetailsForm>(employeeRelation, Labels.EmployeesKey,
					query => query
						.SortBy(columns => columns
								.AddEditableColumn(p => p.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)))
								.AddEditableColumn(p => p.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)))
								.AddEditableColumn(p => p.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()),
							DevExpress.Data.ColumnSortOrder.Descending)
						.ThenSortBy(columns => columns
								.AddEditableColumn(p => p.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)))
								.AddEditableColumn(p => p.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808)))
								.AddEditableColumn(p => p.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth()),
							DevExpress.Data.ColumnSortOrder.Descending))
				.Configure<EmployeeDto>(grid => grid
					.AddEditableColumn(p => p.LastName, c => c.WithCaption(ResourceStrings.GetString2(151852)))
					.AddEditableColumn(p => p.FirstName, c => c.WithCaption(ResourceStrings.GetString2(151808))));
			reportList.RefreshLayout();
		}

		protected override bool IsActionSuppressed()
		{
			// Errors from an earlier attempt are cleared first, so only the current problems are
			// shown.
			ClearFieldError(reportList);
			ClearFieldError(DateRangeFilter);
			bool result = false;
			// Both checks always run, so an empty selection and a missing date can be flagged
			// together rather than one at a time.
			if (!reportList.SelectedIdsView.Any())
			{
				SetFieldError(reportList, ReviewStage.Submitted, Resources.EmptySelectionEmployee, ErrorIconAlignment.MiddleRight);
				result = true;
			}

			// Dates are only required while the filter is visible; a hidden filter keeps its
			// designer default of null for both dates.
			if (DateRangeFilter.Visible && (!DateRangeFilter.StartDate.HasValue || !DateRangeFilter.EndDate.HasValue))
			{
				SetFieldError(DateRangeFilter, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				result = true;
			}

			return result;
		}

		protected override async void ExecuteAction()
		{
			// Only the two phlebotomy report types are handled; any other type returns before the
			// splash screen appears.
			if (CurrentReportType != ReportTypeEnum.PhlebotomyReportDetailed && CurrentReportType != ReportTypeEnum.PhlebotomyReport)
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(180835), false, false, ParentFormState.Locked);
			try
			{

				using (EmployeeService empServie = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeService>())
				{
					// Loads every employee and filters them by SelectedIds on a thread-pool
					// thread, keeping the UI responsive during the query.
					List<Employee> employees = await Task.Run(() => empServie.GetAllEntities()
							.Where(p => SelectedIds.Contains(p.Id))
							.ToList())
						;

					PhlebotomyReportConfig[] list = new PhlebotomyReportConfig[]
					{
						new PhlebotomyReportConfig()
						{
							Employees = employees,
							StarDate = DateRangeFilter.StartDate,
							EndDate = DateRangeFilter.EndDate
						}
					};
					using (var report = ReportFactory.Instance.CreateReport(list, CurrentReportType,
						CurrentReportFormat, null, null, null))
					{
						// Closes the splash before the modal report opens; the finally block
						// closes it again to cover exceptions thrown before this point.
						SplashHelper.CloseSplash(true);
						var dlgResult = WinFormsHelpers.ShowDialogTracked(report,
							         _parentForm ?? this);
					}
				}
			}
			finally
			{
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
