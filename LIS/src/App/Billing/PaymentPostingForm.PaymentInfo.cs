/*
 * Manages the payment side of the payment posting form: which grid columns and buttons are
 * available, the payment entry fields, and the link between those fields and payment DTOs.
 * Selecting rows in the patients grid updates the buttons, may reset the fields, and stores a
 * checksum through ComputeChecksum. On closing, that checksum is compared through
 * HasChecksumChanged to decide whether to ask the user before the form closes. LoadPaymentInfo and
 * LoadOnlineCreditCard copy stored payments into the controls. BuildPaymentInfo reads the controls
 * back into a PaymentInfoDTO. The shared isBusy flag changes how selection and closing behave.
 */
namespace App.Billing
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;
	using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
	using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
	using MIVITIX.Core.BusinessLogic.Utils;
	using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
	using MIVITIX.Core.DataTransferObjects.Common.Comments;
	using MIVITIX.Core.Shared.Enums;
	using MIVITIX.Core.Shared.Enums.Transactions;
	using MIVITIX.Core.Shared.Enums.Transactions.Payments;
	using MIVITIX.LIS.Environment;
	using MIVITIX.LIS.Logging.NLog;
	using DevExpress.XtraBars;
	using LIS.Express.Controls;
	using LIS.Express.Core.ExpressGridEditEntity;

	internal partial class PaymentPostingForm
	{
		void UpdateButtonStates(int rowCount)
		{
			// The first group of columns is shown whenever at least one row is selected; the
			// second group is shown only when exactly one row is selected.
			patients.SetColumnsVisibility(rowCount >= 1, new[] { ResourceStrings.GetString2(336206), ResourceStrings.GetString2(336131), ResourceStrings.GetString2(336090), ResourceStrings.GetString2(336390), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(210336) });
			patients.SetColumnsVisibility(rowCount == 1, new[] { ResourceStrings.GetString2(336288), ResourceStrings.GetString2(336237), ResourceStrings.GetString2(336337) });
			// While isBusy is set, Save stays enabled even with no rows selected.
			saveButton.Enabled = isBusy || rowCount >= 1;	
			addCommentButton.Enabled = rowCount >= 1;
		}

		void OpenPatientDialog(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

			// The patient comes from the first grid row, so the grid must hold at least one row;
			// First throws on an empty sequence.
			using (AccountManagementPatientForm search = new AccountManagementPatientForm(patients.GetRows().First().PatientId))
			{
				// The splash stays up while the dialog is built and closes before the dialog is
				// shown.
				SplashHelper.CloseSplash(true);

				WinFormsHelpers.ShowDialogTracked(search, this);
			}
		}

		private void AttachCommentToOrders(object sender, ItemClickEventArgs e)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725));

			using (CommentDialog selectInvoicesForm = new CommentDialog())
			{
				selectInvoicesForm.SetCommentType(ButtonComments.TypeComment.Comment);

				SplashHelper.CloseSplash(true);

				var dialogResult = WinFormsHelpers.ShowDialogTracked(selectInvoicesForm, this);
				var commentText = selectInvoicesForm.GetFormattedText();

				// If the dialog is cancelled or returns empty text, the dialog's comments are
				// cleared and no comment is saved.
				if (dialogResult != DialogResult.OK || string.IsNullOrEmpty(commentText))
				{
					selectInvoicesForm.ClearComments();
					return;
				}
				
				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true);

				using (var invoiceService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<InvoiceService>())
				{
					using (var orderService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderService>())
					{
						// The comment applies to every row in the grid: the row Ids are treated as
						// invoice ids and turned into the ids of their orders.
						var selectedRows = patients.GetRows().ToList();

						var orderIds = invoiceService.GetOrderByInvoiceIds(selectedRows.Select(c => c.Id));

						// A single comment, stamped with the current time and the logged-in user,
						// is added to all of those orders in one call.
						var internalComment = new OrderInternalCommentDTO
						{
							Text = commentText,
							Date = DateTime.Now,
							EmployeeId = UserAuthenticator.CurrentUserId,
							Origin = LocationType.Business,
							Active = true
						};

						orderService.AddInternalComment(orderIds, internalComment);
						
						SplashHelper.CloseSplash(true);
					}
				}
			}
		}

		void OnRowSelected(object sender, RowselectedEventArgs e)
		{
			UpdateButtonStates(e.RowCount);

			// With one row selected, the fields are cleared only when isBusy is false. The
			// checksum is taken after any clearing, so later comparisons start from what is now on
			// screen. With zero rows, only the button states change.
			if (e.RowCount == 1)
			{
				if (!isBusy)
				{
					ClearPaymentFields();
				}

				lastChecksum = ComputeChecksum();
			}
			else if (e.RowCount > 1)
			{
				ClearPaymentFields();
				lastChecksum = ComputeChecksum();
			}
		}

		void OnPaymentsChanged(object sender, EventArgs e)
		{
			// Autofill runs only when all grid rows belong to one patient; several invoices of
			// that same patient still count as one.
			var patientCount = patients.GetRows().Select(c => c.PatientId).Distinct().Count();

			if (patientCount != 1)
			{
				return;
			}

			var patient = patients.GetRows().First();
			var paymentType = paymentTypeGroup.EditValue.ToString();

			// One payment type fills the card holder as last name, separator, first name, along
			// with the patient's address. The other type clears both. Any other value leaves the
			// fields as they are.
			if (paymentType == ResourceStrings.GetString2(152077))
			{
				cardHolderEdit.Text = patient.LastName + ResourceStrings.GetString2(6584) + patient.FirstName;

				addressControl.Fill(patient.Address, patient.ZipCodeExtra, patient.ZipCodeId, patient.CityId, patient.StateId, patient.CountryId);
			}
			else if (paymentType == ResourceStrings.GetString2(336516))
			{
				cardHolderEdit.Text = string.Empty;
				addressControl.ClearAll();
			}
		}

		string MaskAllButLastFour(string value)
		{
			// Values shorter than four characters come back unchanged.
			if (value.Length < 4)
			{
				return value;
			}

			// Example: for a ten-character value, head is the first six characters and lastFour
			// the last four. Only head goes through the regex replacement, and lastFour is
			// appended untouched.
			var head = value.Substring(0, value.Length - 4);
			var lastFour = value.Substring(value.Length - 4);

			return System.Text.RegularExpressions.Regex.Replace(head, ResourceStrings.GetString2(336527), ResourceStrings.GetString2(281682)) + lastFour;
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				if (!e.Cancel)
				{
					// When isBusy is set, pending changes mean the checksum has changed. Otherwise
					// they mean any visible row has a positive Payment or Credit. Closing is
					// cancelled only if the user answers No.
					var hasPendingChanges = isBusy
						? HasChecksumChanged()
						: patients.GetVisibleRows().Where(c => c.Payment > 0 || c.Credit > 0).Count() > 0;

					e.Cancel = hasPendingChanges && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
				}
				
				base.OnClosing(e);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so closing is not blocked by an error
				// here.
				LISLogger.WriteErrorLog(ex);
			}
		}

		void ResetPaymentFields()
		{
			// Unlike ClearPaymentFields, this sets only the combos, dates, amount and payment
			// type. Check, card-holder, card number, security code and address fields keep their
			// text.
			paymentMethodCombo.EditValue = new EnumItem(EnumHelper.ValueToString(PaymentMethod.Cash), PaymentMethod.Cash);
			cardTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(BillingCreditCardType.Visa), BillingCreditCardType.Visa);
			checkDateEdit.EditValue = DateTime.Now;
			expirationDateEdit.EditValue = DateTime.Now;
			amountEdit.Clear();
			amountEdit.EditValue = ResourceStrings.GetString2(266481);
			paymentTypeGroup.SelectedIndex = 1;
		}

		public void ClearPaymentFields()
		{
			paymentMethodCombo.EditValue = new EnumItem(EnumHelper.ValueToString(PaymentMethod.Cash), PaymentMethod.Cash);
			cardTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(BillingCreditCardType.Visa), BillingCreditCardType.Visa);

			amountEdit.Clear();
			amountEdit.EditValue = ResourceStrings.GetString2(266481);
			checkNumberEdit.ClearText();
			checkDateEdit.EditValue = DateTime.Now;
			cardHolderEdit.ClearText();
			cardNumberEdit.ClearText();

			paymentTypeGroup.SelectedIndex = 1;
			// This runs after the card type was set to Visa above, so the combo's selection is
			// cleared last.
			cardTypeCombo.SelectedItem = null;
			expirationDateEdit.EditValue = DateTime.Now;
			
			securityCodeEdit.ClearText();

			addressControl.ClearAll();
		}

		void LoadPaymentInfo(PaymentPatientInfoDTO payment)
		{
			paymentMethodCombo.EditValue = payment.PaymentMethod;

			// Each case goto-chains into the Cash case, so every handled method ends by refreshing
			// the panels and adding the payment's invoices. A credit card skips the check fields.
			// An unknown method throws.
			switch (payment.PaymentMethod)
			{
				case PaymentMethod.CreditCard:
					cardHolderEdit.Text = payment.CreditCardHolder;
					cardNumberEdit.Text = payment.CreditCardNumber;
					expirationDateEdit.EditValue = payment.ExpirationDate;
					cardTypeCombo.EditValue = payment.CreditCardType;
					securityCodeEdit.Text = payment.SecurityCode;

					addressControl.Fill(payment.Address, payment.ZipCodeExtra, payment.ZipCodeId, payment.CityId, payment.StateId, payment.CountryId);

					goto case PaymentMethod.Cash;
				case PaymentMethod.Check:
				case PaymentMethod.MoneyOrder:
				case PaymentMethod.CashiersCheck:
				case PaymentMethod.ElectronicTransfer:
					checkNumberEdit.Text = payment.CheckNumber;
					checkDateEdit.EditValue = payment.CheckDate;
					goto case PaymentMethod.Cash;

				case PaymentMethod.Cash:
				case PaymentMethod.Other:
					UpdatePanelVisibility(this, new EventArgs());
					// Rows for the invoices in the loaded payment are added to the grid.
					patients.AddRange(payment.ListInvoices);
					patients.ResetLayout();
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		void LoadOnlineCreditCard(OnlineCreditCardDTO payment)
		{
			// Unlike LoadPaymentInfo, this fills only the card and address fields and adds no
			// invoice rows.
			paymentMethodCombo.EditValue = PaymentMethod.CreditCard;
			cardHolderEdit.Text = payment.CreditCardHolder;
			cardNumberEdit.Text = payment.CreditCardNumber;
			expirationDateEdit.EditValue = payment.ExpirationDate;
			cardTypeCombo.EditValue = payment.CreditCardType;
			securityCodeEdit.Text = payment.SecurityCode;

			addressControl.Fill(payment.Address, payment.ZipCodeExtra, payment.ZipCodeId, payment.CityId, payment.StateId, payment.CountryId);

			UpdatePanelVisibility(this, new EventArgs());
		}

		PaymentInfoDTO BuildPaymentInfo()
		{
			// With no payment method chosen, nothing can be built, so this throws instead of
			// returning a partial DTO.
			if (paymentMethodCombo.EditValue == null)
			{
				throw new InvalidOperationException(ResourceStrings.GetString2(336532));
			}

			var payment = new PaymentInfoDTO
			{
				Comment = comment,
				PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodCombo.EditValue.ToString())
			};

			switch (payment.PaymentMethod)
			{
				case PaymentMethod.CreditCard:
					// A missing creditCardId is sent as -1.
					payment.Id = creditCardId ?? -1;
					// Card text fields are trimmed, while the check number below is taken as
					// typed. The date casts throw if their editors hold null.
					payment.CreditCardHolder = cardHolderEdit.Text.Trim();
					payment.CreditCardNumber = cardNumberEdit.Text.Trim();
					payment.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(cardTypeCombo.EditValue.ToString());
					payment.SecurityCode = securityCodeEdit.Text.Trim();
					payment.ExpirationDate = (DateTime)expirationDateEdit.EditValue;
					payment.Address = addressControl.Address;
					payment.CountryId = addressControl.CountryId;
					payment.StateId = addressControl.StateId;
					payment.CityId = addressControl.CityId;
					payment.ZipCodeId = addressControl.ZipCodeId;
					payment.ZipCodeExtra = addressControl.ZipCodeExtra;

					goto case PaymentMethod.Cash;

				case PaymentMethod.Check:
				case PaymentMethod.MoneyOrder:
				case PaymentMethod.CashiersCheck:
				case PaymentMethod.ElectronicTransfer:
					payment.CheckDate = (DateTime)checkDateEdit.EditValue;
					payment.CheckNumber = checkNumberEdit.Text;

					goto case PaymentMethod.Cash;

				case PaymentMethod.Cash:
				case PaymentMethod.Other:
					break;

				// Methods without a case throw, so adding a PaymentMethod value needs a case here
				// and in LoadPaymentInfo.
				default:
					throw new ArgumentOutOfRangeException();
			}

			return payment;
		}
	}
}
