/*
 * Drives the payment-entry part of a billing form: it shows or hides grid columns and payment
 * panels, fills the entry controls from client, online-card or saved payment data, and reads them
 * back into a payment record. Selecting rows in the payment grid resets the controls and stores a
 * checksum of the entry panel in lastChecksum. When the form closes, that baseline, or any visible
 * row with a payment or credit, decides whether the user is asked to confirm. Panel visibility
 * always follows the payment method selected in paymentMethodEdit, so each loader ends by calling
 * UpdatePaymentPanels.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
	internal partial class PaymentEntryForm : ScannerForm
	{
		/// <summary>
		/// The first column set is shown whenever at least one row is selected, and the second only
		/// when exactly one is. For example, two selected rows show the first set, hide the second
		/// and enable both buttons.
		/// </summary>
		private void UpdateValidationState(int rowCount)
		{
			paymentGrid.SetColumnsVisibility(rowCount >= 1, new string[]
			{
				ResourceStrings.GetString2(336206),
				ResourceStrings.GetString2(336131),
				ResourceStrings.GetString2(336090),
				ResourceStrings.GetString2(336390),
				ResourceStrings.GetString2(210307),
				ResourceStrings.GetString2(210336)
			});
			paymentGrid.SetColumnsVisibility(rowCount == 1, new string[]
			{
				ResourceStrings.GetString2(336288),
				ResourceStrings.GetString2(336237),
				ResourceStrings.GetString2(336337)
			});
			applyButton.Enabled = rowCount >= 1;
			cancelButton.Enabled = rowCount >= 1;
		}

		/// <summary>
		/// The grid must hold at least one row, because the client id comes from its first row. The
		/// splash is closed once the view is built and before the dialog opens, and the using block
		/// disposes the view after the dialog returns.
		/// </summary>
		private void OnPrintItemClick(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, "Loading AddNewBillClientEntity", null, false, false, ParentFormState.Locked);
			using (AccountManagementClientTransactionsView form = new AccountManagementClientTransactionsView(paymentGrid.GetRows().First().ClientId))
			{
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(form, this);
			}
		}

		/// <summary>
		/// A count of zero changes only column and button state, and leaves the controls and the
		/// stored checksum as they were.
		/// </summary>
		private void OnClientRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
		{
			UpdateValidationState(e.RowCount);
			switch (e.RowCount)
			{
				case 1:
					// While adjusting, a single selection keeps whatever the controls already
					// hold. The new checksum then becomes the baseline that closing compares
					// against.
					if (!isAdjusting) ResetForm();
					lastChecksum = ComputeChecksum();
					break;
				case > 1:
					ResetForm();
					lastChecksum = ComputeChecksum();
					break;
			}
		}

		private void OnPaymentTypeChanged(object sender, EventArgs e)
		{
			// Zero rows give a distinct count of 0, and rows from several clients give more than
			// 1, so either case returns without touching the controls.
			var client = paymentGrid.GetRows().Select(m => m.ClientId).Distinct().ToList();
			if (client.Count() != 1) return;

			var payment = paymentGrid.GetRows().First();
			var tipoPersona = paymentTypeGroup.EditValue.ToString();
			switch (tipoPersona)
			{
				case "Moral":
					cardHolderBox.Text = payment.ClientName;
					addressControl.Fill(payment.Address, payment.ZipCodeExtra, payment.ZipCodeId, payment.CityId, payment.StateId, payment.CountryId);
					break;
				// Any other value leaves the card holder and address unchanged.
				default:
					if (tipoPersona == ResourceStrings.GetString2(336516))
					{
						cardHolderBox.Text = string.Empty;
						addressControl.ClearAll();
					}
					break;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				if (!e.Cancel)
				{
					// In adjusting mode a change is any difference from the stored checksum;
					// otherwise it is any visible row the predicate accepts. The form stays open
					// only when a change is found and the user answers No.
					var isClosed = isAdjusting ?
						HasChecksumChanged() :
						paymentGrid.GetVisibleRows().Where(DelegateCache.Instance.HasPaymentOrCredit).Any();
					e.Cancel = isClosed && (NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No);
				}
				base.OnClosing(e);
			}
			catch (Exception ce)
			{
				// Any exception is logged rather than rethrown, so closing is not interrupted by
				// an error here.
				LISLogger.WriteErrorLog(ce);
			}
		}

		/// <summary>
		/// Inputs shorter than four characters come back unchanged. Only digits before the last
		/// four are replaced, so "4111222233334444" becomes "************4444", while separators
		/// such as dashes stay in place.
		/// </summary>
		private string MaskCardNumber(string creditCardNumber)
		{
			if (creditCardNumber.Length < 4) return creditCardNumber;

			var visibleDigits = creditCardNumber.Substring(creditCardNumber.Length - 4);
			var maskedSection = creditCardNumber.Substring(0, creditCardNumber.Length - 4);
			return System.Text.RegularExpressions.Regex.Replace(maskedSection, @"[0-9]", "*") + visibleDigits;
		}
		
		private void SetDefaultValues()
		{
			paymentMethodEdit.EditValue = PaymentMethod.Cash;
			cardTypeBox.EditValue = BillingCreditCardType.Unknown;
			checkDateBox.EditValue = DateTime.Now;
			expirationDateBox.EditValue = DateTime.Now;
			amountEdit.Clear();			
			amountEdit.EditValue = "0000";
			paymentTypeGroup.SelectedIndex = 1;
		}

		/// <summary>
		/// Unlike SetDefaultValues, this sets the method as an EnumItem pairing display text with
		/// the value, clears the text boxes and the address, and clears the card type instead of
		/// setting Unknown.
		/// </summary>
		public void ResetForm()
		{
			paymentMethodEdit.EditValue = new EnumItem(EnumHelper.ValueToString(PaymentMethod.Cash,true), PaymentMethod.Cash);
			amountEdit.Clear();			
			amountEdit.EditValue = "0000";
			checkNumberBox.ClearText();
			checkDateBox.EditValue = DateTime.Now;
			cardHolderBox.ClearText();
			cardHolderEdit.ClearText();
			paymentTypeGroup.SelectedIndex = 1;
			cardTypeBox.SelectedItem = null;
			expirationDateBox.EditValue = DateTime.Now;
			securityCodeBox.ClearText();
			addressControl.ClearAll();
		}

		private void LoadClientInfo(PaymentClientInfoDTO dto)
		{
			paymentMethodEdit.EditValue = dto.PaymentMethod;
			// An unlisted method throws before the panels or grid are touched. Cash and WorkOrder
			// carry no extra fields.
			switch (dto.PaymentMethod)
			{
				case PaymentMethod.CreditCard:
					cardHolderBox.Text = dto.CreditCardHolder;					
					cardHolderEdit.Text = dto.CreditCardNumber;
					expirationDateBox.EditValue = dto.ExpirationDate;
					cardTypeBox.EditValue = dto.CreditCardType;
					securityCodeBox.Text = dto.SecurityCode;
					addressControl.Fill(dto.Address, dto.ZipCodeExtra,dto.ZipCodeId,dto.CityId,dto.StateId,dto.CountryId);
					break;
				case PaymentMethod.Check:
				case PaymentMethod.DebitCard:
				case PaymentMethod.Electronic:
				case PaymentMethod.BankTransfer:
					checkNumberBox.Text = dto.CheckNumber;
					checkDateBox.EditValue = dto.CheckDate;
					break;
				case PaymentMethod.Cash:
				case PaymentMethod.WorkOrder:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			UpdatePaymentPanels(this, new EventArgs());

			// Invoices listed in the DTO are added to the grid.
			paymentGrid.AddRange(dto.ListInvoices);

			paymentGrid.ResetLayout();
		}

		private void LoadOnlineCreditCard(OnlineCreditCardDTO dto)
		{
			paymentMethodEdit.EditValue = PaymentMethod.CreditCard;
			cardHolderBox.Text = dto.CreditCardHolder;							
			cardHolderEdit.Text = dto.CreditCardNumber;
			expirationDateBox.EditValue = dto.ExpirationDate;
			cardTypeBox.EditValue = dto.CreditCardType;
			securityCodeBox.Text = dto.SecurityCode;						
			addressControl.Fill(dto.Address, dto.ZipCodeExtra,dto.ZipCodeId,dto.CityId,dto.StateId,dto.CountryId);
			UpdatePaymentPanels(this, new EventArgs());
		}

		private PaymentInfoDTO BuildPaymentInfo()
		{
			// The method is recovered by parsing the editor's value as text. This works both for a
			// raw enum and for an EnumItem, as long as its text parses back to a PaymentMethod.
			var dto = new PaymentInfoDTO { Comment = currentFilter, PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodEdit.EditValue.ToString()) };

			switch (dto.PaymentMethod)
			{
				case PaymentMethod.CreditCard:
					// A null creditCardId is sent as -1. The card fields are trimmed, and the
					// expiration box must hold a DateTime for the cast to succeed.
					dto.Id = creditCardId ?? -1;
					dto.CreditCardHolder = cardHolderBox.Text.Trim();
					dto.CreditCardNumber = cardHolderEdit.Text.Trim();
					dto.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(cardTypeBox.EditValue.ToString());
					dto.SecurityCode = securityCodeBox.Text.Trim();
					dto.ExpirationDate = (DateTime)expirationDateBox.EditValue;
					dto.Address = addressControl.Address;
					dto.CountryId = addressControl.CountryId;
					dto.StateId = addressControl.StateId;
					dto.CityId = addressControl.CityId;
					dto.ZipCodeId = addressControl.ZipCodeId;
					dto.ZipCodeExtra = addressControl.ZipCodeExtra;
					break;
				case PaymentMethod.Check:
				case PaymentMethod.DebitCard:
				case PaymentMethod.Electronic:
				case PaymentMethod.BankTransfer:
					dto.CheckDate = (DateTime)checkDateBox.EditValue;
					// Unlike the card fields, the check number is passed through without trimming.
					dto.CheckNumber = checkNumberBox.Text;
					break;
				case PaymentMethod.Cash:
				case PaymentMethod.WorkOrder:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			return dto;
		}

		private void UpdatePaymentPanels(object sender, EventArgs e)
		{
			// The same field-to-panel mapping is used whether this runs as an event handler or is
			// called directly after a load.
			var paymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodEdit.EditValue.ToString());				
				
			switch (paymentMethod)
			{
				case PaymentMethod.Cash:
				case PaymentMethod.WorkOrder:
					cardPanel.Visible = false;
					creditCardPanel.Visible = false;
					addressControl.Visible = false;
					break;
				case PaymentMethod.CreditCard:
					cardPanel.Visible = false;
					creditCardPanel.Visible = true;
					addressControl.Visible = true;
					break;
				// Check, debit card, electronic and bank transfer payments all use the check
				// number and date panel.
				default:
					cardPanel.Visible = true;
					creditCardPanel.Visible = false;
					addressControl.Visible = false;
					break;
			}
		}

		private bool HasChecksumChanged()
		{
			return !ComputeChecksum().Equals(lastChecksum);
		}

		/// <summary>
		/// The checksum covers the dumped control tree of checksumPanel only, so controls outside
		/// that panel never count as changes.
		/// </summary>
		private string ComputeChecksum()
		{
			return Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(checksumPanel));
		}

		private void LoadPaymentInfo(PaymentInfoDTO dto)
		{
			// A null record leaves every control unchanged, including the panel visibility.
			if (dto == null) return;

			paymentMethodEdit.EditValue = new EnumItem(EnumHelper.ValueToString(dto.PaymentMethod, true), dto.PaymentMethod);
			switch (dto.PaymentMethod)
			{
				case PaymentMethod.CreditCard:
					cardHolderBox.Text = dto.CreditCardHolder;
					cardHolderEdit.Text = dto.CreditCardNumber;
					expirationDateBox.EditValue = dto.ExpirationDate;
					cardTypeBox.EditValue = dto.CreditCardType;
					securityCodeBox.Text = dto.SecurityCode;
					addressControl.Fill(dto.Address, dto.ZipCodeExtra, dto.ZipCodeId, dto.CityId, dto.StateId, dto.CountryId);
					break;
				case PaymentMethod.Check:
				case PaymentMethod.DebitCard:
				case PaymentMethod.Electronic:
				case PaymentMethod.BankTransfer:
					checkNumberBox.Text = dto.CheckNumber;
					checkDateBox.EditValue = dto.CheckDate;
					break;
				case PaymentMethod.Cash:
				case PaymentMethod.WorkOrder:
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			UpdatePaymentPanels(this, new EventArgs());
		}
	}
}
