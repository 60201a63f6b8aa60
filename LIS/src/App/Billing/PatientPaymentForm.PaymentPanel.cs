/*
 * Drives the payment panel of the patient payment form. It resets the payment controls, fills them
 * from a stored payment or online card, and shows the check, card or address panels that fit the
 * chosen method. It also builds a PaymentInfoDTO from those controls and attaches typed comments
 * to the orders behind the grid's invoices. Row selection resets the panel and then stores a
 * checksum of the checksumPanel control tree in paymentNote. On closing, either that checksum is
 * compared again or the visible rows are checked for a payment id, and the user is asked before
 * edits are dropped.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.LIS.Environment;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {
        #region Events

        /// <summary>
        /// Asks the user for a comment and adds it as one active internal comment to every order
        /// that the invoice service finds for the Ids of the rows in the patients grid.
        /// </summary>
        private void OnAddCommentItemClick(object sender, ItemClickEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var commentForm = new CommentDialog())
            {
                commentForm.SetCommentType(TypeComment.Comment);
                // The first splash is closed before the modal dialog opens, so it does not stay
                // over the dialog while the user types.
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(commentForm, this);

                var commentedResult = commentForm.GetFormattedText();

                // A cancelled dialog or empty text ends the handler here, so no service is created
                // and no order is touched.
                if (dialogResult != DialogResult.OK || string.IsNullOrEmpty(commentedResult))
                {
                    commentForm.ClearComments();
                    return;
                }

                // A second splash covers the service calls and is closed once the comment has been
                // added.
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Unlocked);

                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceService>())
                {
                    using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                    {
                        var PaymentPatientDtos = this.patients.GetRows().ToList();

                        // The grid rows' Ids are passed as invoice ids, and the service maps them
                        // to the order ids that receive the comment.
                        var orderIdsFromInvoces = invoiceService.GetOrderByInvoiceIds(PaymentPatientDtos.Select(dto => dto.Id));

                        // CurrentUserId is nullable, and a null user is carried into EmployeeId as
                        // is.
                        int? employee = UserAuthenticator.CurrentUserId;

                        var commentDto = new OrderInternalCommentDTO()
                        {
                            Text = commentedResult,
                            Date = DateTime.Now,
                            EmployeeId = employee,
                            Origin = LocationType.PaymentEdit,
                            Active = true
                        };

                        // A single call adds the same comment DTO to all the order ids found
                        // above.
                        orderService.AddInternalComment(orderIdsFromInvoces, commentDto);

                        SplashHelper.CloseSplash(true);
                    }
                }
            }
        }

        /// <summary>
        /// With one row and allowEmptySelection false, the form is reset and the row's payment
        /// method is shown. With allowEmptySelection true, the controls are left as they are. With
        /// no rows, the form is only reset and paymentNote keeps its old value. With several rows,
        /// the method is shown only when all rows share one AccountOwner.
        /// </summary>
        private void OnRowSelected(object sender, RowselectedEventArgs e)
        {
            UpdateButtonStates(e.RowCount);

            if (e.RowCount == 1)
            {
                if (!this.allowEmptySelection)
                {
                    ResetForm();

                    var paymentPatient = e.ListDto.Cast<PaymentPatientDTO>().FirstOrDefault();

                    ShowPaymentInfo(paymentPatient.PaymentMethod);
                }

                // paymentNote is the baseline that HasChecksumChanged compares against when the
                // form closes.
                paymentNote = ComputeChecksum();

                return;
            }

            ResetForm();

            if (e.RowCount > 1)
            {
                var gridData = e.ListDto.Cast<PaymentPatientDTO>().ToList();

                // Owners A, A, A make one group, so the first row's method is shown. Owners A, A,
                // B make two groups, so the panel stays reset.
                var groupedResult = gridData.GroupBy(g => g.AccountOwner);

                if (groupedResult.Count() == 1)
                    ShowPaymentInfo(gridData.First().PaymentMethod);

                paymentNote = ComputeChecksum();
            }
        }

        /// <summary>
        /// Acts only when all grid rows share one PatientId, and an empty grid gives a distinct
        /// count of 0 and returns. One filter choice copies the patient's name and address into the
        /// card holder and address controls, and the other clears them. Any other value leaves the
        /// controls untouched.
        /// </summary>
        private void OnPatientSelectionChanged(object sender, EventArgs e)
        {
            var typePaymentAccount = this.patients.GetRows();

            if (typePaymentAccount.Select(payment => payment.PatientId).Distinct().Count() != 1)
                return;

            var payment1 = patients.GetRows().First();

            var typeWeidgetDate = filterRadioGroup.EditValue.ToString();

            if (typeWeidgetDate == ResourceStrings.GetString2(152077))
            {
                // balanceColumn holds the card holder name elsewhere in this form, so the
                // patient's name is written in "Last, First" form into that field.
                balanceColumn.Text = payment1.LastName + @", " + payment1.FirstName;
                addressControl.Fill(payment1.Address, payment1.ZipCodeExtra, payment1.ZipCodeId, payment1.CityId, payment1.StateId, payment1.CountryId);
                return;
            }
            if (typeWeidgetDate == ResourceStrings.GetString2(336516))
            {
                balanceColumn.Text = string.Empty;
                addressControl.ClearAll();
            }
        }

        /// <summary>
        /// Sets only the method, card type, dates, amountEdit2 and filter defaults. Unlike
        /// ResetForm, it leaves the text fields and the address as they are.
        /// </summary>
        private void InitializeDefaults()
        {
            paymentMethodCombo.EditValue = new EnumItem(EnumHelper.ValueToString(MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar, true), MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar);
            cardTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(BillingCreditCardType.CuentaPorAplicar, true), BillingCreditCardType.CuentaPorAplicar);
            checkDateEdit.EditValue = DateTime.Now;
            expirationDateEdit.EditValue = DateTime.Now;
            amountEdit2.Clear();
            amountEdit2.EditValue = ResourceStrings.GetString2(266481);
            filterRadioGroup.SelectedIndex = 1;
        }

        /// <summary>
        /// Returns every payment control to its empty state: method and card type CuentaPorAplicar,
        /// both dates today, and the card holder, number, security code, check number and address
        /// cleared.
        /// </summary>
        public void ResetForm()
        {
            paymentMethodCombo.EditValue = new EnumItem(EnumHelper.ValueToString(MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar, true), MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar);
            cardTypeCombo.EditValue = new EnumItem(EnumHelper.ValueToString(BillingCreditCardType.CuentaPorAplicar, true), BillingCreditCardType.CuentaPorAplicar);
            amountEdit2.Clear();
            amountEdit2.EditValue = ResourceStrings.GetString2(266481);
            amountEdit.ClearText();
            checkDateEdit.EditValue = DateTime.Now;
            balanceColumn.ClearText();
            cardNumberBox.ClearText();
            filterRadioGroup.SelectedIndex = 1;
            cardTypeCombo.SelectedItem = null;
            expirationDateEdit.EditValue = DateTime.Now;
            amountColumn.ClearText();
            addressControl.ClearAll();
        }

        /// <summary>
        /// Field mapping shared with BuildPaymentInfo and LoadOnlineCreditCard: balanceColumn is
        /// the holder, cardNumberBox the number, amountColumn the security code and amountEdit the
        /// check number. An unknown method throws ArgumentOutOfRangeException before the grid is
        /// changed.
        /// </summary>
        private void LoadPaymentInfo(PaymentPatientInfoDTO paymentInfoDto)
        {
            // UpdatePanelVisibility and BuildPaymentInfo read the method back by parsing
            // EditValue.ToString() with EnumHelper.StringToValue.
            paymentMethodCombo.EditValue = paymentInfoDto.PaymentMethod;

            switch (paymentInfoDto.PaymentMethod)
            {
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TarjetaDeCredito:
                    balanceColumn.Text = paymentInfoDto.CreditCardHolder;
                    cardNumberBox.Text = paymentInfoDto.CreditCardNumber;
                    expirationDateEdit.EditValue = paymentInfoDto.ExpirationDate;
                    cardTypeCombo.EditValue = paymentInfoDto.CreditCardType;
                    amountColumn.Text = paymentInfoDto.SecurityCode;

                    addressControl.Fill(paymentInfoDto.Address, paymentInfoDto.ZipCodeExtra, paymentInfoDto.ZipCodeId, paymentInfoDto.CityId, paymentInfoDto.StateId, paymentInfoDto.CountryId);
                    break;

                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Cheque:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.ChequeCertificado:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.GiroPostal:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TransferenciaBancaria:
                    amountEdit.Text = paymentInfoDto.CheckNumber;
                    checkDateEdit.EditValue = paymentInfoDto.CheckDate;
                    break;

                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Efectivo:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Called directly with this form as sender, so the visible panels match the method
            // just loaded before the invoices are added.
            UpdatePanelVisibility(this, new EventArgs());
            // The invoices already carried by this payment are added to the grid.
            patients.AddRange(paymentInfoDto.ListInvoices);
            patients.ResetLayout();
        }

        /// <summary>
        /// Fills the card fields with the same mapping as the credit card branch of LoadPaymentInfo
        /// and forces the method to TarjetaDeCredito. The grid is left unchanged.
        /// </summary>
        private void LoadOnlineCreditCard(OnlineCreditCardDTO editedRowData)
        {
            paymentMethodCombo.EditValue = MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TarjetaDeCredito;
            balanceColumn.Text = editedRowData.CreditCardHolder;
            cardNumberBox.Text = editedRowData.CreditCardNumber;
            expirationDateEdit.EditValue = editedRowData.ExpirationDate;
            cardTypeCombo.EditValue = editedRowData.CreditCardType;
            amountColumn.Text = editedRowData.SecurityCode;

            addressControl.Fill(editedRowData.Address, editedRowData.ZipCodeExtra, editedRowData.ZipCodeId, editedRowData.CityId, editedRowData.StateId, editedRowData.CountryId);

            this.UpdatePanelVisibility(this, new EventArgs());
        }

        /// <exception cref="InvalidOperationException"></exception>
        private PaymentInfoDTO BuildPaymentInfo()
        {
            // Reads the controls back into a DTO that carries defaultComment. Card fields are
            // trimmed but the check number is not. The check and expiration date editors must hold
            // DateTime values, because they are unboxed with a cast.
            if (paymentMethodCombo.EditValue == null)
            {
                throw new InvalidOperationException("PaymentEditForm.GetPaymentInfoFromForm Control ComboBoxEdit_PaymentMethod EditValue is null");
            }

            var editedRowData = new PaymentInfoDTO()
            {
                Comment = this.defaultComment,
                PaymentMethod = EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>(paymentMethodCombo.EditValue.ToString())
            };

            switch (editedRowData.PaymentMethod)
            {
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TarjetaDeCredito:
                    // A card with no creditCardId gets Id -1; for example, a card typed in fresh
                    // is sent as -1.
                    editedRowData.Id = this.creditCardId ?? -1;
                    editedRowData.CreditCardHolder = balanceColumn.Text.Trim();
                    editedRowData.CreditCardNumber = cardNumberBox.Text.Trim();
                    editedRowData.CreditCardType = EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Transactions.BillingCreditCardType>(cardTypeCombo.EditValue.ToString());
                    editedRowData.SecurityCode = amountColumn.Text.Trim();
                    editedRowData.ExpirationDate = (DateTime)expirationDateEdit.EditValue;

                    editedRowData.Address = addressControl.Address;
                    editedRowData.CountryId = addressControl.CountryId;
                    editedRowData.StateId = addressControl.StateId;
                    editedRowData.CityId = addressControl.CityId;
                    editedRowData.ZipCodeId = addressControl.ZipCodeId;
                    editedRowData.ZipCodeExtra = addressControl.ZipCodeExtra;
                    break;

                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Cheque:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.ChequeCertificado:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.GiroPostal:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TransferenciaBancaria:
                    editedRowData.CheckDate = (DateTime)checkDateEdit.EditValue;
                    editedRowData.CheckNumber = amountEdit.Text;
                    break;

                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Efectivo:
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return editedRowData;
        }

        /// <summary>
        /// Unlike BuildPaymentInfo, no method throws here. The default branch serves the check,
        /// certified check, money order and transfer methods, and any other value.
        /// </summary>
        private void UpdatePanelVisibility(object sender, EventArgs e)
        {
            var paymentMethod = EnumHelper.StringToValue<MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod>(paymentMethodCombo.EditValue.ToString());

            switch (paymentMethod)
            {
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.CuentaPorAplicar:
                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.Efectivo:
                    checkPanel.Visible = false;
                    cardPanel.Visible = false;
                    addressControl.Visible = false;
                    return;

                case MIVITIX.Core.Shared.Enums.Transactions.Payments.PaymentMethod.TarjetaDeCredito:
                    checkPanel.Visible = false;
                    cardPanel.Visible = true;
                    addressControl.Visible = true;
                    return;

                default:
                    checkPanel.Visible = true;
                    cardPanel.Visible = false;
                    addressControl.Visible = false;
                    return;
            }
        }

        /// <summary>
        /// Replaces each digit before the last four characters with X and keeps any non-digit as it
        /// is. For example, "4111222233334444" becomes "XXXXXXXXXXXX4444", and "4111-2222" becomes
        /// "XXXX-2222". Input shorter than four characters is returned unchanged.
        /// </summary>
        private string MaskCardNumber(string input)
        {
            if (input.Length < 4)
            {
                return input;
            }

            var firstPart = input.Substring(0, input.Length - 4);
            var lastPart = input.Substring(input.Length - 4);

            var maskedNumber = Regex.Replace(firstPart, @"[0-9]", "X");

            return maskedNumber + lastPart;
        }

        /// <summary>
        /// A close that is already cancelled is not asked about again. With allowEmptySelection,
        /// unsaved work means the panel checksum has changed; otherwise it means some visible row
        /// has PaymentIdSpecified. Answering No to the notification cancels the close. Any
        /// exception is logged and not rethrown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    bool paymentEditedWithoutSaveOrCancel = this.allowEmptySelection ? HasChecksumChanged() : patients.GetVisibleRows().Any(dto => dto.PaymentIdSpecified);

                    e.Cancel = paymentEditedWithoutSaveOrCancel ?
                        NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No :
                        false;
                }

                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                LISLogger.WriteErrorLog(ex);
            }
        }

        #endregion Events

        #region Methods

        /// <summary>
        /// When paymentNote was never set, a non-null checksum does not equal it, so the panel
        /// counts as changed.
        /// </summary>
        private bool HasChecksumChanged()
        {
            bool checksAreDifferent = !ComputeChecksum().Equals(paymentNote);

            return (checksAreDifferent);
        }

        /// <summary>
        /// Only controls inside checksumPanel affect the result. Their dumped tree text is hashed,
        /// so any change to a shown value changes the checksum.
        /// </summary>
        private string ComputeChecksum()
        {
            return Checksum.GetCheckSum(WinFormsHelpers.DumpControlTree(checksumPanel));
        }

        #endregion Methods
    }
}
