using System.Collections.Generic;
using System.Linq;
using LIS.Express.Forms.CustomerServices.Cases.Tabs;

namespace App.Billing
{
    internal partial class CaseEditForm : GridForm
    {
        /// <summary>
        /// Keeps the loaded case's share list in step with the employees selected on the
        /// additional info tab (an empty list when the form is reset), as the relation pickers do
        /// with their lists.
        /// </summary>
        private void OnShareChanged(CasesAdditionalInfoTab sender, IEnumerable<int> sharedEmployeeIds)
        {
            if (caseDto == null)
            {
                return;
            }

            caseDto.SharedEmployees = sharedEmployeeIds.ToList();
        }
    }
}
