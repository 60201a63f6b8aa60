/*
 * Handles clicks on cells of the transaction grid and opens billing accounts. A click on a
 * PaymentMethod cell holding a PaymentMethod value, or on a patient name or order cell showing one
 * of two placeholder texts, unwraps the row's TransactionSearchDTO and passes it to a handler
 * chosen by transaction type. The account opener shows a splash, chooses a form by bill-to kind,
 * and closes the splash before a dialog opens or when nothing opens.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using static MIVITIX.Core.Shared.Enums.BillingType;
using static MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType;

namespace App.Billing
{
	internal partial class TransactionFilters : GridForm
	{
		/// <summary>
		/// A null transaction does nothing. Each awaited per-type handler is followed by a grid
		/// refresh. Void only refreshes, and an unlisted type throws before any refresh.
		/// </summary>
		private async Task FetchTransactionsAsync(TransactionSearchDTO transaction)
		{
			if (transaction != null)
			{
				switch (transaction.Type)
				{
					case Draft:
						this.ReconcileTransaction(transaction);
						// Returns instead of breaking, so a Draft skips the grid refresh that the
						// other handled types get.
						return;
					case Payment:
						await this.PostTransactionAsync(transaction);
						break;
					case GuarantorPayment:
						await this.ArchiveTransactionAsync(transaction); 
						break;
					case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InvoiceCharge:
						await this.AuditTransactionAsync(transaction);
						break;
					case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Invoice:
						await this.ValidateTransactionAsync(transaction);
						break;
					case InvoicePayment:
						await this.SaveTransactionAsync(transaction);
						break;
					case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Individual:
						await this.HandleTransactionAsync(transaction);
						break;
					case MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.Void:
						// do nothing
						break;
					default:
						throw new ArgumentOutOfRangeException();
				}

				this.RefreshGrid();
			}
		}

		/// <summary>
		/// The two checks are independent but cannot both match, because they test different column
		/// names. Being async void, an exception from an awaited handler is not returned to the
		/// grid's caller.
		/// </summary>
		private async void OnTransactionRowCellClick(RowCellClickEventArgs e)
		{
			if (e.Column.FieldName == nameof(TransactionSearchDTO.PaymentMethod) &&
				e.CellValue is PaymentMethod)
			{
				// The async grid hands back a thread-safe proxy, and OriginalRow yields the
				// underlying object. The `as` cast gives null for any other row type, which
				// FetchTransactionsAsync then ignores.
				var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)this.reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
				await this.FetchTransactionsAsync(transaction);
			}

			if (e.Column.FieldName == nameof(TransactionSearchDTO.PatientFirstName) ||
				e.Column.FieldName == nameof(TransactionSearchDTO.PatientLastName) ||
				e.Column.FieldName == nameof(TransactionSearchDTO.Order))
			{
				if (!string.IsNullOrEmpty(e.CellValue as string))
				{
					var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)this.reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
					// The cell text is compared exactly with two placeholder resource strings. The
					// invoice placeholder reconciles and the payment placeholder posts. Any other
					// non-empty text does nothing.
					if (((string)e.CellValue).Equals(Resources.EmptyInvoiceFieldText))
					{
						this.ReconcileTransaction(transaction);
					}
					else if (((string)e.CellValue).Equals(Resources.EmptyPaymentFieldText)
					)
					{
						await this.PostTransactionAsync(transaction);
					}
				}
			}
		}

		private async Task OpenBillingAccountAsync(TransactionSearchDTO transaction)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(333293), false, false, ParentFormState.Locked);
			switch (transaction.BillTo)
			{
				case MIVITIX.Core.Shared.Enums.BillingType.Insurance:
				{
					using (var transactionService = this.providerService.Create<TransactionService>())
					{
						using (var orderService = this.providerService.Create<OrderService>())
						{
							// Both service lookups run on the thread pool so the form stays
							// responsive. The two services stay alive until the patient dialog has
							// closed.
							int? orderId = await Task.Run(() => transactionService.GetRelatedOrderByTransactionId(transaction.Id));

							// With no related order, no patient can be found, so the splash is
							// closed and nothing opens.
							if (!orderId.HasValue)
							{
								SplashHelper.CloseSplash(true);
								return;
							}

							var patientId = await Task.Run(() => orderService.GetPatientId(orderId.Value));

							AccountManagementPatientForm patientForm = new AccountManagementPatientForm(patientId);
							try
							{
								// The splash is closed before the modal dialog is shown, so it is
								// not left over the dialog. The finally block then disposes the
								// form once the dialog returns.
								SplashHelper.CloseSplash(true);

								DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(patientForm, this);
							}
							finally
							{
								if (patientForm != null)
								{
									((IDisposable) patientForm).Dispose();
								}
							}
						}
					}

					break;
				}
				case MIVITIX.Core.Shared.Enums.BillingType.Client:
				{
					// Without a client id nothing opens and the splash is closed.
					if (transaction.ClientId.HasValue)
					{
						AccountManagementClientTransactionsView clientView = new AccountManagementClientTransactionsView((int) transaction.ClientId);
						try
						{
							SplashHelper.CloseSplash(true);

							DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(clientView, this);
						}
						finally
						{
							if (clientView != null)
							{
								((IDisposable) clientView).Dispose();
							}
						}
					}
					else
					{
						SplashHelper.CloseSplash(true);
					}

					break;
				}
				// Unlike Insurance, which finds the patient through the related order, this opens
				// the patient form straight from the transaction's PatientId.
				case InsuranceCarrier:
				{
					if (transaction.PatientId.HasValue)
					{
						AccountManagementPatientForm patientForm = new AccountManagementPatientForm((int) transaction.PatientId);
						try
						{
							SplashHelper.CloseSplash(true);

							DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(patientForm, this);
						}
						finally
						{
							if (patientForm != null)
							{
								((IDisposable) patientForm).Dispose();
							}
						}
					}
					else
					{
						SplashHelper.CloseSplash(true);
					}

					break;
				}
				// Other bill-to kinds open nothing and the splash is closed.
				default:
					SplashHelper.CloseSplash(true);
					break;
			}
		}
	}
}
