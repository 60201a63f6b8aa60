/*
 * Button handlers that let the user edit the orders behind the invoices in this form, then rerun
 * billing rules. Each handler shows a splash screen and opens an OrderSelectionHelper editor with
 * invoice or charge ids. Only when that editor returns true does the handler show the splash
 * again, await RunRulesAsync with the invoice ids and the flag true, and close the splash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
	partial class InvoiceForm2
	{
		private async void EditSensitivitiesButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409043), false, true, ParentFormState.Unlocked);
			// The ids are captured before the editor opens, so RunRulesAsync later works on these
			// same invoices even if the grid rows change while the dialog is up.
			int[] selectedInvoiceIds = invoices.GetRowIds().ToArray();
			// Flattens the charges of every invoice row and keeps only SensitivityPanel charges.
			// For example, two invoices holding charge 5 (a panel) and charge 9 (another type)
			// give [5]. Unlike the other editors, this one gets charge ids, not invoice ids, and
			// an empty list is still passed.
			List<int> sensitivityChargeIds = (from charge in
				(from invoice in invoices.GetRows()
				from selectedCharge in invoice.Charges
				where selectedCharge.ChargeType == BillingCharge.SensitivityPanel
				select selectedCharge)
			select charge.ChargeId).ToList();
			// The rules rerun only when the editor reports true.
			if (OrderSelectionHelper.EditSensitivitySelection(this, sensitivityChargeIds))
			{
				// The splash is shown again with no second message and false in place of the
				// earlier last true, and it covers the rules run.
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				await RunRulesAsync(selectedInvoiceIds, true);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void EditOrganismsButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409092), false, true, ParentFormState.Unlocked);
			int[] selectedInvoiceIds = invoices.GetRowIds().ToArray();
			// Organisms are edited by invoice id, the same way as procedures and order tests
			// below.
			if (OrderSelectionHelper.EditOrganismSelection(this, selectedInvoiceIds))
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				await RunRulesAsync(selectedInvoiceIds, true);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void EditProceduresButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409133), false, true, ParentFormState.Unlocked);
			int[] selectedInvoiceIds = invoices.GetRowIds().ToArray();
			if (OrderSelectionHelper.EditProcedureSelection(this, selectedInvoiceIds))
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				await RunRulesAsync(selectedInvoiceIds, true);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void EditOrderTestsButton_Click(object sender, EventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(409176), false, true, ParentFormState.Unlocked);
			int[] selectedInvoiceIds = invoices.GetRowIds().ToArray();
			if (OrderSelectionHelper.EditOrderTestSelection(this, selectedInvoiceIds))
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				await RunRulesAsync(selectedInvoiceIds, true);
				SplashHelper.CloseSplash(true);
			}
		}

		private async void EditChargeButton_Click(object sender, EventArgs e)
		{
			// Only the first charge row is edited. First throws InvalidOperationException when the
			// charges grid has no rows.
			ChargeClientPatientDTO chargeClientPatientDTO = charges.GetRows().First();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Unlocked);
			bool editConfirmed = false;
			// Dispatches on charge type to the matching by-id editor, and each editor receives
			// only the ChargeId.
			switch (chargeClientPatientDTO.ChargeType)
			{
			case BillingCharge.OrderEntry:
				editConfirmed = OrderSelectionHelper.EditOrderEntryById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.AdditionalFee:
				editConfirmed = OrderSelectionHelper.EditAdditionalFeeById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.Procedure:
				editConfirmed = OrderSelectionHelper.EditProcedureById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.Record:
				editConfirmed = OrderSelectionHelper.EditRecordById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.Organism:
				editConfirmed = OrderSelectionHelper.EditOrganismById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.Sensitivity:
				editConfirmed = OrderSelectionHelper.EditSensitivityById(this, chargeClientPatientDTO.ChargeId);
				break;
			case BillingCharge.Identifier:
				editConfirmed = OrderSelectionHelper.EditIdentifierById(this, chargeClientPatientDTO.ChargeId);
				break;
			// Any other type, such as SensitivityPanel, has no editor here. The splash closes,
			// editConfirmed stays false, and no rules run.
			default:
				SplashHelper.CloseSplash(true);
				break;
			}
			if (editConfirmed)
			{
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
				// Rules rerun for the InvoiceId of every invoice row, taken from the row objects
				// rather than from GetRowIds.
				await RunRulesAsync(invoices.GetRows().Select((InvoiceClientPatientDTO invoice) => invoice.InvoiceId).ToArray(), true);
				SplashHelper.CloseSplash(true);
			}
		}
	}
}
