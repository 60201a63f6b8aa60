using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Billing
{
    /// <summary>
    /// One row of the EDI billing log summary: a bill type and the number of claims sent for it
    /// among the selected log entries.
    /// </summary>
    internal class SummaryViewModel
    {
        public string BillType { get; set; }
        public int Claims { get; set; }
    }

    /// <summary>
    /// The EDI billing log's Summary window (EdiBillingLogForm.barSummary_Click): lists the claims
    /// per bill type that the log form counted for its selection.
    /// </summary>
    internal class SummaryForm : ListViewForm<SummaryViewModel>
    {
        private readonly List<SummaryViewModel> rows;

        public SummaryForm(List<SummaryViewModel> rows) : base("Summary")
        {
            this.rows = rows;
            AddColumn(nameof(SummaryViewModel.BillType), "Bill Type");
            AddColumn(nameof(SummaryViewModel.Claims), "Claims");
        }

        protected override Task<List<SummaryViewModel>> LoadRowsAsync()
        {
            return Task.FromResult(rows);
        }
    }
}
