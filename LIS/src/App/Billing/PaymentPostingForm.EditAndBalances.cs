/*
 * Handles the payment grid's edit workflow and derives per-row money figures from grid cells.
 * OnCellValueChanged and ValidateCellValue check an entered amount against CalculateBalance and
 * carry the resulting credit to the selected rows with the same patient. BeginEdit sets the shared
 * isBusy flag, which raises the validation cap and stops LoadData from clearing the inputs. The
 * Calculate helpers read decimal cells from one row, combine them and clamp any negative result to
 * zero. LoadData refetches invoice data for the visible rows and rebuilds the grid under a splash
 * screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class PaymentPostingForm : ScannerForm
	{
		private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// The context carries the patient id and the computed credit to the matching selected
			// rows.
			CellChangeContext context = new CellChangeContext();
			GridView view = (GridView)sender;
			decimal available = (decimal)view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335819));
			decimal previous = (decimal)view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335850));
			context.PatientId = (int)view.GetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335875));
			// The credit is the available amount plus the prior amount minus the new value:
			// available 100, previous 30 and a new value of 50 give 80, while a new value of 150
			// gives -20 and is rejected.
			context.Credit = available + previous - (decimal)e.Value;
			if (context.Credit < 0m)
			{
				MessageDialogs.ShowMessage(ResourceStrings.GetString2(335894), ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
				view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335963), previous);
				return;
			}
			// The balance is recalculated before the previous-value cell is overwritten, so it
			// reflects the row as it stands after this edit.
			view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(334801), CalculateBalance(view, e.RowHandle));
			view.SetRowCellValue(e.RowHandle, ResourceStrings.GetString2(335850), e.Value);
			// Only selected rows for which MatchesPatient holds receive ApplyCredit; the layout is
			// saved afterwards.
			patients.GetSelectedRows3().Where(context.MatchesPatient).ToList().ForEach(context.ApplyCredit);
			patients.SaveLayout();
		}

		/// <summary>
		/// Returns a default QueryOptions when the value is accepted; on rejection it sets
		/// IsEnabled to false and puts a message in SearchText.
		/// </summary>
		private QueryOptions ValidateCellValue(object sender, int rowHandle, string fieldName, object value)
		{
			GridView view = (GridView)sender;
			QueryOptions result = new QueryOptions();
			// A value that is not a boxed decimal makes this cast throw.
			decimal amount = (decimal)value;
			decimal previous = (decimal)view.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335850));
			if (amount < 0m)
			{
				result.IsEnabled = false;
				result.SearchText = ResourceStrings.GetString2(335711);
				return result;
			}
			decimal maximum;
			// While a row is being edited, isBusy is set and the row's previous amount is added
			// back to the cap: a balance of 40 with previous 60 allows up to 100.
			if (isBusy)
			{
				decimal balance = CalculateBalance(view, rowHandle);
				maximum = balance + previous;
			}
			else
			{
				maximum = CalculateBalance(view, rowHandle);
			}
			if (amount > maximum)
			{
				result.IsEnabled = false;
				result.SearchText = ResourceStrings.GetString2(335999);
				return result;
			}
			return result;
		}

		/// <summary>
		/// Switches the form into edit mode for one row: it records the handle and append mode,
		/// sets isBusy and then locks the controls.
		/// </summary>
		private void BeginEdit(int rowHandle, bool appendMode = false)
		{
			isBusy = true;
			addButton.Visible = false;
			saveButton.Text = ResourceStrings.GetString2(109761);
			editRowHandle = rowHandle;
			isAppendMode = appendMode;
			LockControls();
		}

		private void ApplyTransactionType(PaymentPatientInfoDTO info)
		{
			// Any transaction type other than the three listed throws, so new types need a case
			// here.
			switch (info.TransactionType)
			{
			case BillingTransactionType.OperatingRoomFinal:
			case BillingTransactionType.AmbulanceFinal:
				patients.SetBarItemVisibility(BarItemVisibility.Never, new string[] { ResourceStrings.GetString2(336090), ResourceStrings.GetString2(336131) });
				patients.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(169894)).OptionsColumn.AllowFocus = false;
				patients.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335963)).OptionsColumn.AllowFocus = false;
				break;
			case BillingTransactionType.SimpleInvoice:
				patients.SetBarItemVisibility(BarItemVisibility.Never, new string[] { ResourceStrings.GetString2(336090) });
				amountEdit.Visible = false;
				addCommentButton.Visible = false;
				patients.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335483)).OptionsColumn.AllowFocus = false;
				patients.GetGridView().Columns.ColumnByFieldName(ResourceStrings.GetString2(335963)).OptionsColumn.AllowFocus = false;
				break;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Runs the invoice query on the thread pool; the query object holds the id list it was
		/// built with.
		/// </summary>
		private Task<IList<PaymentPatientDTO>> GetInvoicesAsync(IList<int> invoiceIds)
		{
			return Task.Run<IList<PaymentPatientDTO>>(new InvoicesInfoQuery { InvoiceIds = invoiceIds }.QueryInvoicesInfo);
		}

		/// <summary>
		/// Like GetInvoicesAsync, this runs a query object's method on the thread pool, here with
		/// the invoice code.
		/// </summary>
		private Task<int> CountMatchesAsync(string invoiceCode)
		{
			return Task.Run<int>(new CountLoader { InvoiceCode = invoiceCode }.QueryInvoiceId);
		}

		/// <summary>
		/// The row's balance is the remaining patient share minus the share and its VAT, both
		/// payment columns, and the value and offer discount. For example, 500 - (100+15) - (50+20)
		/// - (30+10) = 275.
		/// </summary>
		private decimal CalculateBalance(GridView grid, int rowHandle)
		{
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal patientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335483));
			decimal patientShareVat = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335498));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal share = patientShare + patientShareVat;
			decimal deductions = value + offerDiscount;
			decimal balance = remainPatientShare - share - paid - deductions;
			// For decimals this tests for a negative balance, so an overdrawn row reports 0 rather
			// than a negative amount.
			if (!(balance >= 0m))
			{
				return 0m;
			}
			return balance;
		}

		/// <summary>
		/// Same as CalculateBalance but without the patient share and VAT: 500 - (30+10) - (50+20)
		/// = 400, clamped at zero.
		/// </summary>
		private decimal CalculateRemaining(GridView grid, int rowHandle)
		{
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal deductions = value + offerDiscount;
			decimal remaining = remainPatientShare - deductions - paid;
			if (!(remaining >= 0m))
			{
				return 0m;
			}
			return remaining;
		}

		/// <summary>
		/// Subtracts the settled column and the deductions from the remaining patient share,
		/// ignoring the payment columns, and clamps the result at zero.
		/// </summary>
		private decimal CalculateCredit(GridView grid, int rowHandle)
		{
			decimal settled = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335671));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal deductions = value + offerDiscount;
			decimal credit = remainPatientShare - settled - deductions;
			if (!(credit >= 0m))
			{
				return 0m;
			}
			return credit;
		}

		/// <summary>
		/// This is the opposite sign of the other helpers, so it is nonzero only when payments,
		/// settlement and deductions exceed the remaining share: 70 + 400 + 40 - 500 = 10.
		/// </summary>
		private decimal CalculateAmountDue(GridView grid, int rowHandle)
		{
			decimal settled = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335671));
			decimal value = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(335963));
			decimal offerDiscount = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336179));
			decimal payment = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169894));
			decimal paymentLeft = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(336162));
			decimal remainPatientShare = (decimal)grid.GetRowCellValue(rowHandle, ResourceStrings.GetString2(169692));
			decimal paid = paymentLeft + payment;
			decimal deductions = value + offerDiscount;
			decimal amountDue = paid + settled + deductions - remainPatientShare;
			if (!(amountDue >= 0m))
			{
				return 0m;
			}
			return amountDue;
		}

		private void LockControls()
		{
			// Hides the listed columns and disables saving and commenting while a row is in edit
			// mode.
			patients.SetColumnsVisibility(false, new string[] { ResourceStrings.GetString2(336206), ResourceStrings.GetString2(336131), ResourceStrings.GetString2(336090), ResourceStrings.GetString2(336237), ResourceStrings.GetString2(336288), ResourceStrings.GetString2(336337), ResourceStrings.GetString2(336390), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(210336) });
			saveButton.Enabled = false;
			addCommentButton.Enabled = false;
		}

		private void ResetInputs()
		{
			ResetPaymentFields();
			checkNumberEdit.ClearText();
			cardNumberEdit.ClearText();
			cardHolderEdit.ClearText();
			securityCodeEdit.ClearText();
			// Index 1 of the payment type group is the default selection after a reset.
			paymentTypeGroup.SelectedIndex = 1;
		}

		private void LoadData()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// A new service instance is created from the provider service on each load.
			PaymentPatientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PaymentPatientService>();
			IEnumerable<PaymentPatientDTO> visibleRows = patients.GetVisibleRows();
			// Invoice info is fetched for the claim record ids of the rows that are visible at
			// this moment, before the grid is filtered.
			IList<PaymentPatientDTO> invoicesInfo = service.GetInvoicesInfo(visibleRows.Select(CachedDelegates.Instance.GetClaimRecordId).ToList());
			patients.FilterRows(CachedDelegates.Instance.IsActiveRecord);
			// The rows are filtered by IsActiveRecord first, and then the fetched invoice rows are
			// added and the layout is reset.
			patients.AddRange(invoicesInfo);
			patients.ResetLayout();
			// In edit mode the inputs are kept, so a reload does not discard the amounts being
			// edited.
			if (!isBusy)
			{
				ResetInputs();
			}
			SplashHelper.CloseSplash(true);
		}
	}
}
