using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;

namespace App.Billing
{
    internal partial class AdditionalFeesForm
    {
        /// <summary>
        /// Results audit item: shows the result audit entries of the orders of the selected
        /// results (the audit view ResultAuditDetailsForm opens for its selected orders).
        /// </summary>
        private void OnReorderClick(object sender, ItemClickEventArgs e)
        {
            List<int> orderIds = ResultData.GetSelectedRowObjects<PathologyResult2>().Select(result => result.OrderId).Distinct().ToList();
            if (!orderIds.Any())
                return;

            using ResultAuditFilterLink audit = new ResultAuditFilterLink(x => orderIds.Contains(x.OrderId));
            WinFormsHelpers.ShowDialogTracked(audit, this);
        }

        /// <summary>
        /// Multiple editing item (enabled for a single selected result): opens the pathology parts
        /// of the selected result.
        /// </summary>
        private void OnSaveClick(object sender, ItemClickEventArgs e) => EditCaseResultNotSignsy();
    }
}
