/*
 * Part of the insurance invoice form. It loads the active modifiers through a service from the
 * global provider and forwards row-selection events. It resets the invoice and charge lists by
 * reapplying their filters and clearing selections, and reports the current selection of both
 * lists to separate row-selected handlers.
 */
using MIVITIX.LIS.Environment;
using System.Linq;
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Inventory;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using LIS.Express.Core;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using DevExpress.XtraEditors;
using System.IO;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MIVITIX.LIS.Drive;
using DevExpress.XtraGrid.Columns;
using MIVITIX.LIS.ExpressBasicForm;
using MIVITIX.Core.Shared.Enums;
using AutoMapper;
using DevExpress.XtraPivotGrid;
using MIVITIX.LIS.Reports.Core;
using DevExpress.Data;
using MIVITIX.Core.Shared.Enums.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Reports.Express;
using MIVITIX.Core.BusinessLogic;
using DevExpress.XtraCharts;

namespace App.Billing
{
	partial class InsuranceInvoiceForm : ScannerForm
	{
		private void LoadModifiers()
		{
			// The service sits in a using block, so it is disposed when the block ends; ToList
			// reads all active modifiers while it is still open.
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>())
			{
				// Replaces the whole modifiers list rather than adding to it, so calling this
				// again does not duplicate entries.
				modifiers = service.GetActives().ToList();
			}
		}


		#region Events

		private void HandleRowSelected(object sender, StatusEventArgs statusEventArgs)
		{
			ApplyTravelFee(statusEventArgs);
		}
		private void RefreshAll()
		{
			ReorderInvoiceCharges();
		}
		private void ResetInvoiceSelection()
		{
			// Reapplies the invoice filter and refreshes the grid before unselecting the rows; the
			// charge grid is then both unselected and emptied.
			invoiceInsurances.AddFilters(new[] { invoiceFilter });
			RefreshGrid(false);
			invoiceGrid.UnSelectAllRow();
			chargeGrid.UnSelectAllRow();
			chargeGrid.Clear();
		}
		private void ResetChargeSelection()
		{
			chargeInsuranceRules.AddFilters(new[] { chargeFilter });
			chargeGrid.SaveLayout(false);
			chargeGrid.UnSelectAllRow();
		}
		private void RaiseSelectionChanged()
		{
			// Each list reports its own selected count and rows through its own handler,
			// OnRowSelected for invoices and OnRowSelected2 for charges, with null as the first
			// event argument.
			int invoiceCount = invoiceInsurances.GetSelectedCount();
			IEnumerable<InvoiceInsuranceDTO> invoices = invoiceInsurances.GetRows();
			OnRowSelected(invoiceInsurances.GetGridView(), new RowselectedEventArgs(null, invoiceCount, invoices));

			int chargeCount = chargeInsuranceRules.GetSelectedCount();
			IEnumerable<ChargeInsuranceDTO> charges = chargeInsuranceRules.GetRows();
			OnRowSelected2(chargeInsuranceRules.GetGridView(), new RowselectedEventArgs(null, chargeCount, charges));
		}

		#endregion
	}


}
