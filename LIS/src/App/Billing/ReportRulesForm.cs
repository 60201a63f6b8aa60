using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Rules;
using MIVITIX.Core.DataTransferObjects.Rules;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Reports / Report rules: the report rules (which report goes to which client, and when),
    /// all of them from the main menu, or only the given ones (the rules that use a custom report
    /// being removed). Edit opens the selected rule's client in ReportRuleEditor.
    /// </summary>
    internal class ReportRulesForm : ListViewForm<ReportRuleDTO>
    {
        private readonly IList<int> reportRuleIds;

        public ReportRulesForm(IList<int> reportRuleIds) : base("Report Rules")
        {
            this.reportRuleIds = reportRuleIds;
            AddColumn(nameof(ReportRuleDTO.Code), "Code");
            AddColumn(nameof(ReportRuleDTO.Name), "Name");
            AddColumn(nameof(ReportRuleDTO.ClientName), "Client");
            AddColumn(nameof(ReportRuleDTO.ReportType), "Report");
            AddColumn(nameof(ReportRuleDTO.LastNotificationDate), "Last Sent");
            AddColumn(nameof(ReportRuleDTO.StatusFormatted), "Status");
            actionButton.Text = "Edit";
            actionButton.Visible = true;
            actionButton.Click += EditRule;
        }

        protected override Task<List<ReportRuleDTO>> LoadRowsAsync()
        {
            return Task.Run(() =>
            {
                using (ReportRuleService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ReportRuleService>())
                {
                    IQueryable<ReportRuleDTO> rules = service.GetAll();
                    if (reportRuleIds != null)
                    {
                        List<int> ids = reportRuleIds.ToList();
                        rules = rules.Where(rule => ids.Contains(rule.Id));
                    }
                    return rules.OrderBy(rule => rule.Code).ToList();
                }
            });
        }

        private async void EditRule(object sender, EventArgs e)
        {
            if (FocusedRow == null)
            {
                return;
            }

            using (ReportRuleEditor editor = new ReportRuleEditor(FocusedRow.ClientId))
            {
                WinFormsHelpers.ShowDialogTracked(editor, this);
            }
            await ReloadAsync();
        }
    }
}
