/*
 * Loads the stored online payment setting into this form, lets the user edit it and saves it back.
 * The constructor fills the controls from the settings store and then enables the four gateway
 * inputs only when the third-party option is checked. Toggling that option re-applies the enabled
 * state and, when unchecked, empties those inputs and their errors. The save button validates
 * first, then shows a splash while it builds and stores a new setting object, and closes the form
 * only if the store reports success.
 */
using LIS.Properties;
using LIS.Services.Setting;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OnlinePaymentSettingsForm : ScannerForm
    {
        public OnlinePaymentSettingsForm()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which sets the mask kind to None and turns
            // placeholder characters on for this editor.
            this.AccountEditor.EditMask = this.AccountEditor.GetValidationMessage();
            this.AccountEditor.MaskKind = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.AccountEditor.ShowPlaceHolderChars = false;
            // The CheckedChanged handler is already attached here, so loading a checked value runs
            // it. Loading an unchecked value raises no event, which is why the next line sets the
            // enabled state explicitly.
            FillPaymentGateWaySettingData();
            this.AccessTokenEditor.EditorEnabled = this.AccountEditor.EditorEnabled = this.AccountIdEditor.EditorEnabled = this.ExpireDateEdit.Enabled = this.ThirdPartyPaymentMethodCheckEdit.Checked;
        }

        private void ValidationGatewaySettingForm_OnCheckChanged(object sender, EventArgs e)
        {
            this.AccountEditor.EditorEnabled = this.AccountIdEditor.EditorEnabled = this.AccessTokenEditor.EditorEnabled = this.ExpireDateEdit.Enabled = ThirdPartyPaymentMethodCheckEdit.Checked;
            // Unchecking discards the account values and expiry date, so a save afterwards stores
            // them empty or null.
            if (!this.ThirdPartyPaymentMethodCheckEdit.Checked)
                ResetOnlineGatewaySettingForm();
        }

        private void ValidationGatewaySettingForm_OnClick(object sender, EventArgs e)
        {
            // Validation runs before the splash, so field errors show while the parent form is
            // still unlocked.
            if (!CheckBrowserPaymentEditBoxes())
                return;
            SplashHelper.ShowSplashForm
            (
                this.ParentForm,
                true,
                true,
                global::LIS.Properties.Resources.DataDownloading,
                global::LIS.Properties.Resources.DataWaitingPlease,
                false,
                false,
                DevExpress.XtraSplashScreen.ParentFormState.Locked
            );
            // A null EditValue becomes a null ExpireDate. ThirdPartyType is null unless the
            // third-party option is checked, and then it is the single type this form assigns.
            OnlinePaymentSetting gatwaySetting = new OnlinePaymentSetting
            {
                BrowserPaymentMethod = this.BrowserPaymentMethodCheckEdit.Checked,
                ThirdPartyPaymentMethod = this.ThirdPartyPaymentMethodCheckEdit.Checked,
                Account = AccountEditor.Text,
                AccountId = AccountIdEditor.Text,
                AccessToken = AccessTokenEditor.Text,
                ExpireDate = (DateTime?)this.ExpireDateEdit.EditValue,
                ThirdPartyType = (this.ThirdPartyPaymentMethodCheckEdit.Checked == false) ? null : new ThirdPartyPayment?(ThirdPartyPayment.BehPardakht)
            };
            bool saved = SettingsStore.SaveSetting<OnlinePaymentSetting>(gatwaySetting);
            // The splash is closed before the result is checked, so the failure message is not
            // shown under it.
            SplashHelper.CloseSplash(true);
            if (!saved)
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.UpdateEntityFailed, ReviewStage.Submitted, MessageBoxButtons.OK, string.Empty, this);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// A null result from the store falls back to a default setting, so the assignments below
        /// never dereference null.
        /// </summary>
        private void FillPaymentGateWaySettingData()
        {
            OnlinePaymentSetting onlineGatewaySetting = SettingsStore.LoadSetting<OnlinePaymentSetting>() ?? new OnlinePaymentSetting();
            this.BrowserPaymentMethodCheckEdit.Checked = onlineGatewaySetting.BrowserPaymentMethod;
            this.ThirdPartyPaymentMethodCheckEdit.Checked = onlineGatewaySetting.ThirdPartyPaymentMethod;
            this.AccountEditor.Text = onlineGatewaySetting.Account;
            this.AccountIdEditor.Text = onlineGatewaySetting.AccountId;
            this.AccessTokenEditor.Text = onlineGatewaySetting.AccessToken;
            this.ExpireDateEdit.EditValue = onlineGatewaySetting.ExpireDate;
        }

        /// <summary>
        /// Old errors are cleared first, so only current failures stay marked. Every check runs
        /// instead of stopping at the first. For example, with the third-party option checked, an
        /// empty account and a null date give two error icons and false. With it unchecked, the
        /// result is always true.
        /// </summary>
        private bool CheckBrowserPaymentEditBoxes()
        {
            ClearBrowserPaymentTextBoxes();
            bool result = true;
            if (ThirdPartyPaymentMethodCheckEdit.Checked)
            { 
                if (string.IsNullOrEmpty(this.AccountEditor.Text))
                {
                    SetFieldError(this.AccountEditor, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    result = false;
                }
            }
            if (ThirdPartyPaymentMethodCheckEdit.Checked)
            { 
                if (string.IsNullOrEmpty(this.AccountIdEditor.Text))
                {
                    SetFieldError(this.AccountIdEditor, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    result = false;
                }
            }        
            if (ThirdPartyPaymentMethodCheckEdit.Checked)
            { 
                if (string.IsNullOrEmpty(this.AccessTokenEditor.Text))
                {
                    SetFieldError(this.AccessTokenEditor, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    result = false;
                }
            }        
            if (ThirdPartyPaymentMethodCheckEdit.Checked)
            { 
                if (this.ExpireDateEdit.EditValue == null)
                {
                    SetFieldError(this.ExpireDateEdit, ReviewStage.Submitted, LIS.Properties.Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
                    result = false;
                }
            }
            return result;
        }

        private void ClearBrowserPaymentTextBoxes()
        {
            ClearFieldError(AccountEditor);
            ClearFieldError(AccountIdEditor);
            ClearFieldError(AccessTokenEditor);
            ClearFieldError(ExpireDateEdit);
        }

        private void ResetOnlineGatewaySettingForm()
        {
            ClearBrowserPaymentTextBoxes();
            this.AccountEditor.ClearText();
            this.AccountIdEditor.ClearText();
            this.AccessTokenEditor.ClearText();
            this.ExpireDateEdit.EditValue = null;
        }
    }
}
