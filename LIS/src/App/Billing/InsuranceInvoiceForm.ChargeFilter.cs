using System.Linq;
using System.Threading.Tasks;

namespace App.Billing {
	internal partial class InsuranceInvoiceForm : ScannerForm {
		/// <summary>
		/// True when the user has narrowed the invoice to single charges: some of its charges are
		/// selected in the charge grid.
		/// </summary>
		private Task<bool> HasChargeFilter(int invoiceId) {
			var selectedChargeIds = chargeGrid.SelectedEntityIds.ToList();
			return Task.FromResult(selectedChargeIds.Any() && invoiceInsurances.GetRows()
				.Any(x => x.Id == invoiceId && x.Charges.Any()));
		}

		/// <summary>True when the charge row is selected in the charge grid.</summary>
		private bool IsChargeSelected(MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.ChargeInsuranceDTO charge) {
			return chargeGrid.SelectedEntityIds.Contains(charge.Id);
		}
	}
}
