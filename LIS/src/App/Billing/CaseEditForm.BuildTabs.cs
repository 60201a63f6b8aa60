using System.Windows.Forms;
using DevExpress.XtraTab;
using LIS.Express.Forms.CustomerServices.Cases.Tabs;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;

namespace App.Billing
{
    internal partial class CaseEditForm
    {
        /// <summary>
        /// A newly added case gets its relations stored, then the new-case notification is sent.
        /// </summary>
        private async void ProcessCaseAsync(Case case0)
        {
            UpdateCaseRelations(case0);

            await SendCaseNotificationAsync(case0.Id, CaseNotificationType.New);
        }

        /// <summary>
        /// Creates the additional-info tab and docks it into the given page, the way the client
        /// form builds its additional-info tab.
        /// </summary>
        private CasesAdditionalInfoTab BuildAdditionalInfoTab(XtraTabPage page)
        {
            tabControl.BeginInit();
            var tab = new CasesAdditionalInfoTab { Dock = DockStyle.Fill };
            page.Controls.Add(tab);
            tabControl.EndInit();
            return tab;
        }

        /// <summary>
        /// Creates the comments tab and docks it into the given page.
        /// </summary>
        private CaseCommentsTab BuildCommentsTab(XtraTabPage page)
        {
            tabControl.BeginInit();
            var tab = new CaseCommentsTab { Dock = DockStyle.Fill };
            page.Controls.Add(tab);
            tabControl.EndInit();
            return tab;
        }
    }
}
