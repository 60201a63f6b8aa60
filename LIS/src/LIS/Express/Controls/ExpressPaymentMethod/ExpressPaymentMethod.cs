/*
 * Turns the user's choice of payment method and its details into a PaymentInfoDTO. A change in the
 * method combo updates which panels are visible and raises PaymentMethodChanged. The save button
 * only raises SubmitRequested, so the host decides what a submit does. LoadEditInfo pushes a DTO
 * into the editors, and PaymentMethodInfo reads them back through GetPaymentMethodInfo, carrying
 * _id along so an edited payment keeps its Id. The constructor loads the combo items before
 * CleanUpPaymentMethod assigns the default values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace LIS.Express.Controls.ExpressPaymentMethod
{
    public partial class ExpressPaymentMethod : XtraUserControl
    {
        /// <summary>
        /// Zero until LoadEditInfo sets it. Clear does not reset it, so after a load followed by
        /// Clear the next read still carries the loaded Id.
        /// </summary>
        private int _id;
        internal event EventHandler<PaymentMethodEventArgs> PaymentMethodChanged;
        internal event EventHandler<EventArgs> SubmitRequested;

        /// <summary>
        /// Each read builds a new DTO from the current editor state; nothing is cached.
        /// </summary>
        public PaymentInfoDTO PaymentMethodInfo
        {
            get { return GetPaymentMethodInfo(); }
        }

        /// <summary>
        /// The combos must hold their items before CleanUpPaymentMethod assigns None and Visa as
        /// their values.
        /// </summary>
        public ExpressPaymentMethod()
        {
            InitializeComponent();
            paymentMethodEdit.Properties.Items.AddRange(GetPaymentMethodItems());
            FillCreditCardType();
            CleanUpPaymentMethod();
        }

        /// <summary>
        /// Each enum value becomes an EnumItem that pairs the text from EnumHelper.ValueToString(x,
        /// true) with the value itself.
        /// </summary>
        private void FillCreditCardType()
        {
            var _creditCardTypes = Enum.GetValues(typeof(BillingCreditCardType))
                .Cast<BillingCreditCardType>();
            ComboBoxCreditCardType.Properties.Items.AddRange(_creditCardTypes.Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x)).ToList());
        }

        /// <summary>
        /// Resets the method to None, the card type to Visa, both date editors to the current time
        /// and the amount to "0.00". The text editors are left alone; Clear empties them.
        /// </summary>
        private void CleanUpPaymentMethod()
        {
            paymentMethodEdit.EditValue = PaymentMethod.None;
            ComboBoxCreditCardType.EditValue = BillingCreditCardType.Visa;
            CheckDateEdit.EditValue = DateTime.Now;
            expirationDateEdit.EditValue = DateTime.Now;
            txtAmount.Clear();
            txtAmount.EditValue = "0.00";
        }

        /// <summary>
        /// None hides all three panels and CreditCard shows the card and address panels. Every
        /// other value, Cash and Gift included, shows the check number and date panel.
        /// </summary>
        private void OnSelectedPaymentMethodChange(PaymentMethod type)
        {
            if (type == PaymentMethod.None)
            {
                CheckPanel.Visible = false;
                CreditCardPanel.Visible = false;
                NameAddressPanel.Visible = false;
            }
            else if (type == PaymentMethod.CreditCard)
            {
                CheckPanel.Visible = false;
                CreditCardPanel.Visible = true;
                NameAddressPanel.Visible = true;
            }
            else
            {
                CheckPanel.Visible = true;
                CreditCardPanel.Visible = false;
                NameAddressPanel.Visible = false;
            }
        }

        /// <summary>
        /// EditValue is turned back into a PaymentMethod through its string form, so it must not be
        /// null here. The panels are updated before the event fires, so listeners see the new
        /// layout.
        /// </summary>
        private void PaymentMethodEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var paymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodEdit.EditValue.ToString());
            OnSelectedPaymentMethodChange(paymentMethod);
            PaymentMethodChanged?.Invoke(this, new PaymentMethodEventArgs(paymentMethod));
        }

        /// <summary>
        /// Passes on the button as sender, not this control.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            SubmitRequested?.Invoke(sender, e);
        }

        /// <summary>
        /// Only the save button is affected; the Edit setter touches neither the button nor the
        /// amount box.
        /// </summary>
        internal void DisableSubmit()
        {
            btnSave.Enabled = false;
        }


        /// <summary>
        /// The TryParse result is ignored, so text that does not parse gives 0. For example "12.50"
        /// returns 12.50m and "" returns 0.
        /// </summary>
        public decimal GetAmount()
        {
            decimal _amount;
            decimal.TryParse(txtAmount.Text, out _amount);
            return _amount;
        }


        public void ClearAmount()
        {
            txtAmount.Clear();
            txtAmount.EditValue = "0.00";
        }

        /// <summary>
        /// Defaults from CleanUpPaymentMethod, plus emptying the check number and the three card
        /// text editors.
        /// </summary>
        public void Clear()
        {
            CleanUpPaymentMethod();
            CheckNumberEdit.ClearText();
            cardNumberBox.ClearText();
            cardHolderBox.ClearText();
            securityCodeBox.ClearText();
        }

        /// <summary>
        /// A null argument leaves the control unchanged. The combo is set first, then the editors
        /// for that method, and then the panels are synced explicitly. Other falls to the default
        /// branch and throws ArgumentOutOfRangeException, while GetPaymentMethodInfo accepts Other.
        /// </summary>
        public void LoadEditInfo(PaymentInfoDTO paymentInfo)
        {
            if (paymentInfo == null)
            {
                return;
            }
            
            _id = paymentInfo.Id;
            paymentMethodEdit.EditValue = paymentInfo.PaymentMethod;

            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    cardHolderBox.Text = paymentInfo.CreditCardHolder;
                    cardNumberBox.Text = paymentInfo.CreditCardNumber;
                    expirationDateEdit.EditValue = paymentInfo.ExpirationDate;
                    ComboBoxCreditCardType.EditValue = paymentInfo.CreditCardType;
                    securityCodeBox.Text = paymentInfo.SecurityCode;
                    // Passes the address text with its zip extra and the zip, city, state and
                    // country ids.
                    ExpressAddressControl1.Fill(paymentInfo.Address, 
                                                paymentInfo.ZipCodeExtra, 
                                                paymentInfo.ZipCodeId, 
                                                paymentInfo.CityId, 
                                                paymentInfo.StateId, 
                                                paymentInfo.CountryId);
                    OnSelectedPaymentMethodChange(paymentInfo.PaymentMethod);
                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.Check:
                case PaymentMethod.Gift:
                case PaymentMethod.ACH_EFT:
                    CheckNumberEdit.Text = paymentInfo.CheckNumber;
                    CheckDateEdit.EditValue = paymentInfo.CheckDate;
                    OnSelectedPaymentMethodChange(paymentInfo.PaymentMethod);
                    break;
                case PaymentMethod.None:
                    OnSelectedPaymentMethodChange(paymentInfo.PaymentMethod);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Write-only. The masked editors are switched through EditorEnabled and the other editors
        /// through Enabled; the amount box and the save button keep their state.
        /// </summary>
        public bool Edit
        {
            set
            {
                CheckNumberEdit.EditorEnabled = value;
                paymentMethodEdit.Enabled = value;
                CheckDateEdit.Enabled = value;
                securityCodeBox.EditorEnabled = value;
                cardNumberBox.EditorEnabled = value;
                cardHolderBox.EditorEnabled = value;
                ComboBoxCreditCardType.Enabled = value;
                expirationDateEdit.Enabled = value;
                ExpressAddressControl1.Enabled = value;
            }
        }


        /// <summary>
        /// Card strings are trimmed but the check number is not. Fields of methods other than the
        /// chosen one keep the DTO's defaults. The date casts require a DateTime EditValue, which
        /// CleanUpPaymentMethod supplies by default.
        /// </summary>
        private PaymentInfoDTO GetPaymentMethodInfo()
        {
            var paymentInfo = new PaymentInfoDTO
            {
                Id = _id,
                PaymentMethod = EnumHelper.StringToValue<PaymentMethod>(paymentMethodEdit.EditValue.ToString()),
            };
            switch (paymentInfo.PaymentMethod)
            {
                case PaymentMethod.CreditCard:
                    paymentInfo.CreditCardHolder = cardHolderBox.Text.Trim();
                    paymentInfo.CreditCardNumber = cardNumberBox.Text.Trim();
                    paymentInfo.CreditCardType = EnumHelper.StringToValue<BillingCreditCardType>(ComboBoxCreditCardType.EditValue.ToString());
                    paymentInfo.SecurityCode = securityCodeBox.Text.Trim();
                    paymentInfo.ExpirationDate = (DateTime)expirationDateEdit.EditValue;
                    paymentInfo.Address = ExpressAddressControl1.Address;
                    paymentInfo.CountryId = ExpressAddressControl1.CountryId;
                    paymentInfo.StateId = ExpressAddressControl1.StateId;
                    paymentInfo.CityId = ExpressAddressControl1.CityId;
                    paymentInfo.ZipCodeId = ExpressAddressControl1.ZipCodeId;
                    paymentInfo.ZipCodeExtra = ExpressAddressControl1.ZipCodeExtra;
                    break;
                case PaymentMethod.Cash:
                case PaymentMethod.Check:
                case PaymentMethod.Gift:
                case PaymentMethod.ACH_EFT:
                    paymentInfo.CheckDate = (DateTime)CheckDateEdit.EditValue;
                    paymentInfo.CheckNumber = CheckNumberEdit.Text;
                    break;
                // Reads the same fields as the check group above.
                case PaymentMethod.Other:
                    paymentInfo.CheckDate = (DateTime)CheckDateEdit.EditValue;
                    paymentInfo.CheckNumber = CheckNumberEdit.Text;
                    break;
                case PaymentMethod.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return paymentInfo;
        }

        /// <summary>
        /// Other is filtered out, so the combo never offers it, even though GetPaymentMethodInfo
        /// can map it.
        /// </summary>
        internal static System.Collections.Generic.List<EnumItem> GetPaymentMethodItems()
        {
            // Obtiene valores del enum
            var allPaymentMethods = Enum.GetValues(typeof(PaymentMethod)).Cast<PaymentMethod>();

            // Filtra los valores no deseados
            var validPaymentMethods = allPaymentMethods
                .Where(x => x != PaymentMethod.Other);

            // Mapea a EnumItem
            var paymentMethodItems = validPaymentMethods
                .Select(x => new EnumItem(EnumHelper.ValueToString(x, true), x)).ToList();

            return paymentMethodItems;
        }
    }
}
