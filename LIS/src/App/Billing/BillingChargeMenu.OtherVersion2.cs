// Another version's members of BillingChargeMenu: they use InvoiceClientPatientDTO.PatientInfo (IsNewborn), which exists nowhere; nothing in the program calls them (LoadChargesFor only from BillingChargeMenu.OtherVersion.cs, itself out of the build). Out of the build (README).
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using Enums = MIVITIX.Core.DataTransferObjects.Billing.Enums;

namespace App.Billing
{
    internal partial class BillingChargeMenu : ScannerForm
    {
        private List<InvoiceClientPatientDTO> FilterUnbilledInvoices(List<InvoiceClientPatientDTO> transactions)
        {
            if (!transactions.Any())
            {
                return transactions;
            }

            // Newborn invoices are dropped. An empty input is returned as the same list instance,
            // not a copy.
            return transactions.Where(i => !i.PatientInfo.IsNewborn).ToList();
        }

        private void LoadChargesFor(IEnumerable<InvoiceClientPatientDTO> transactionForSummarize)
        {
            if (transactionForSummarize == null)
            {
                return;
            }

            // Charges of newborn invoices are left out of the charge grid.
            var patientChargesForSummarize = transactionForSummarize.Where(transaction => !transaction.PatientInfo.IsNewborn).SelectMany(tran => tran.Charges).ToList();

            chargeSource.BindRows(patientChargesForSummarize);
            // The current status filter is applied after binding, so a new charge list keeps the
            // chosen status filter.
            chargeSource.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });

            var statusField = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(c => c.Status);
            var text = BillingChargeStatus.Posted.ToString().ToUpper();
            // The sort expression puts the upper-cased Posted status first, so posted charges list
            // above the others.
            var sortExpression = ResourceStrings.GetString2(263271) + statusField + ResourceStrings.GetString2(338740) + text + ResourceStrings.GetString2(329880);
            chargeSource.SortBy(statusField, sortExpression);

            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
        }
    }
}
