using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
	/// <summary>
	/// Report dialog of the report center for the client reports (ReportCenterForm.ShowReportPicker): the
	/// clients in the list, an optional date range and an optional transaction type in the footer. Confirm
	/// checks what the caller requires (ClientValidationRequired, dateValidationRequired) and builds the
	/// report over the chosen clients with the dates, the transaction type and OtherReportParams as report
	/// parameters.
	/// </summary>
	internal class ReportPickerForm : ReportParametersForm
	{
		public bool ClientValidationRequired = true;

		public bool dateValidationRequired;

		private readonly DateRangeSelector dateRange;

		private readonly ComboBoxEdit transactionFilter;

		public ReportPickerForm(bool showDateRange)
		{
			dateRange = new DateRangeSelector { Dock = DockStyle.Top, Visible = showDateRange };
			transactionFilter = new ComboBoxEdit { Dock = DockStyle.Top, Visible = false };
			transactionFilter.Properties.Items.Add(string.Empty);
			foreach (BillingTransactionType type in Enum.GetValues(typeof(BillingTransactionType)))
			{
				transactionFilter.Properties.Items.Add(type);
			}
			footerPanel.Controls.Add(transactionFilter);
			footerPanel.Controls.Add(dateRange);
			// A date range that is shown must be filled in.
			dateValidationRequired = showDateRange;
		}

		public Dictionary<string, object> OtherReportParams { get; set; }

		public bool TransactionFilterVisible
		{
			get => transactionFilter.Visible;
			set => transactionFilter.Visible = value;
		}

		public override void EnableReportList()
		{
			base.EnableReportList();
			reportList.SetSource<ClientSummary, ClientEditForm>(new ClientRelation { ListIds = new List<int>() }, ResourceStrings.GetString2(17756),
					query => query.SortBy(columns => columns
							.AddEditableColumn(c => c.Code)
							.AddEditableColumn(c => c.Name)
							.AddEditableColumn(c => c.ActiveDisplay, c => c.WithCaption(ResourceStrings.GetString2(13842))),
						DevExpress.Data.ColumnSortOrder.Descending))
				.Configure<ClientSummary>(grid => grid
					.AddEditableColumn(c => c.Code)
					.AddEditableColumn(c => c.Name));
			reportList.RefreshLayout();
		}

		protected override bool IsActionSuppressed()
		{
			ClearFieldError(reportList);
			ClearFieldError(dateRange);
			bool result = false;
			if (ClientValidationRequired && !reportList.SelectedIdsView.Any())
			{
				SetFieldError(reportList, ReviewStage.Submitted, Resources.EmptySelectionClient, ErrorIconAlignment.MiddleRight);
				result = true;
			}

			if (dateValidationRequired && (!dateRange.StartDate.HasValue || !dateRange.EndDate.HasValue))
			{
				SetFieldError(dateRange, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				result = true;
			}

			return result;
		}

		protected override void ExecuteAction()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			var parameters = new Dictionary<string, object>();
			if (dateRange.Visible)
			{
				parameters["StartDate"] = dateRange.StartDate;
				parameters["EndDate"] = dateRange.EndDate;
			}

			if (TransactionFilterVisible && transactionFilter.SelectedItem is BillingTransactionType transactionType)
			{
				parameters["TransactionType"] = transactionType;
			}

			OtherReportParams?.ToList().ForEach(item => parameters[item.Key] = item.Value);
			using (var report = ReportFactory.Instance.CreateReport<int>(SelectedIds.ToList(), CurrentReportType, CurrentReportFormat, null, null, parameters))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(report, this);
			}
		}
	}
}
