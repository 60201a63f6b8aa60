/*
 * Loads the billing settings on a background task, copies each value into its editor control,
 * validates the edits and writes them back over a fresh copy of the stored settings. CreateAsync
 * must be used instead of the bare constructor when the controls should show stored values,
 * because only LoadEditorAsync fills them. Save runs ValidateAll before any parsing, so the
 * int.Parse calls only ever see text that has passed validation.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    /// <summary>
    ///     Represents the editor form for the billing settings.
    /// </summary>
    [AreaAttribute(typeof(InstrumentMenuItem))]
    internal partial class BillingSettingsForm : ScannerForm
    {
        /// <summary>
        /// Both delinquent-day fields use this bound: 30 is rejected and 31 is the smallest
        /// accepted value.
        /// </summary>
        private const int ClientDelinquentDaysMin = 30;
        /// <summary>
        ///     Initializes a new instance of the <see cref="BillingSettingsForm" /> class.
        /// </summary>
        public BillingSettingsForm()
            : base()
        {
            InitializeComponent();
            FormHelpSection = ErrorCode.Code120;
            txtClientDelinquentDays.ToolTip = LocalizedStrings.SettingBillingDelinquentClient;
            txtPatientDelinquentDays.ToolTip = LocalizedStrings.SettingBillingDelinquentPatient;
        }

        /// <summary>
        ///     Gets the editor for the form.
        /// </summary>
        /// <returns>The editor associated with the form.</returns>
        public static Task<BillingSettingsForm> CreateAsync()
        {
            BillingSettingsForm editorToReturn = new BillingSettingsForm();

            // The form is returned only after its controls hold the stored settings.
            return editorToReturn.LoadEditorAsync();
        }

        private async Task<BillingSettingsForm> LoadEditorAsync()
        {
            await LoadBillingSettingAsync();

            return this;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private async Task LoadBillingSettingAsync()
        {
            BillingSettings billingSettingCache;

            billingSettingCache = await Task.Run(() => SettingsStore.GetBillingSetting());

            txtMaximumDXsAllowed.EditValue = billingSettingCache.MaximumDXsAllowedPerInvoice;
            // ByResult selects 0 and ByTest selects 1; any other stored mode selects -1, which
            // leaves neither option chosen.
            rgHL7BillingExportMode.SelectedIndex = billingSettingCache.HL7BillingExportMode == MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode.ByResult
                ? 0
                : billingSettingCache.HL7BillingExportMode == MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode.ByTest ? 1 : -1;
            chkIncludeURL.Checked = billingSettingCache.IncludeUrlOnlinePayments;
            txtURL.EditValue = billingSettingCache.UrlOnlinePayments;
            // Values of 30 or less, including the -1 written for an empty field, display as an
            // empty box, so an empty entry reads back as empty.
            txtClientDelinquentDays.Text = billingSettingCache.ClientDelinquentDays > ClientDelinquentDaysMin ? billingSettingCache.ClientDelinquentDays.ToString() : string.Empty;
            txtPatientDelinquentDays.Text = billingSettingCache.PatientDelinquentDays > ClientDelinquentDaysMin ? billingSettingCache.PatientDelinquentDays.ToString() : string.Empty;
            chkRemoveOnHoldTransactions.Checked = billingSettingCache.removeTransactionOnHold;
            // The radio indexes do not follow the enum order: InvoiceTotal is 2,
            // CreateTwoSeparateCPTCodes is 1, SumSameCPTCodes is 3, and any other value falls to
            // 0.
            rgMoreThan1CPT.SelectedIndex = billingSettingCache.MoreThanOneChargeSameCPTCode == MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.InvoiceTotal ? 2
                            : billingSettingCache.MoreThanOneChargeSameCPTCode == MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.CreateTwoSeparateCPTCodes ? 1
                            : billingSettingCache.MoreThanOneChargeSameCPTCode == MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.SumSameCPTCodes ? 3
                            : 0;
            // Syncs the URL box's enabled state with the loaded checkbox, even if setting Checked
            // raised no change event.
            chkIncludeURL_CheckedChanged(null, new EventArgs());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void btnSave_Click(object sender, EventArgs e)
        {
            // The splash covers the validation and the background save.
            SplashHelper.ShowSplashForm(this, true, true, string.Empty, LIS.Properties.Resources.SavingBillingSetting, false, false, ParentFormState.Unlocked);
            bool saved;
            try
            {
                saved = await TryToSaveAsync();
            }
            finally
            {
                // Closing in finally keeps the splash from staying open if saving throws.
                SplashHelper.CloseSplash(true);
            }
            // A failed validation returns false, so the form stays open with its error icons
            // showing.
            if (saved)
                Close();
        }

        private async Task<bool> TryToSaveAsync()
        {
            if (!ValidateAll()) return false;

            // Settings are read again and only the fields edited here are overwritten; all other
            // stored values are saved back unchanged.
            BillingSettings billingSettingToSave = SettingsStore.GetBillingSetting();

            // An empty box stores 12; otherwise ValidateAll has already limited the value to 0 or
            // 4 through 12.
            billingSettingToSave.MaximumDXsAllowedPerInvoice = string.IsNullOrEmpty(txtMaximumDXsAllowed.Text) ? 12 : int.Parse(txtMaximumDXsAllowed.Text);
            // Any index other than 1, including -1 for no selection, is saved as ByResult.
            billingSettingToSave.HL7BillingExportMode = rgHL7BillingExportMode.SelectedIndex == 1 ? MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode.ByTest : MIVITIX.Core.Shared.Enums.HL7BillingTestExportMode.ByResult;
            billingSettingToSave.UrlOnlinePayments = txtURL.Text;
            billingSettingToSave.IncludeUrlOnlinePayments = chkIncludeURL.Checked;
            // An empty box is stored as -1, which the load step shows again as empty.
            billingSettingToSave.ClientDelinquentDays = string.IsNullOrEmpty(txtClientDelinquentDays.Text) ? -1 : int.Parse(txtClientDelinquentDays.Text);
            billingSettingToSave.PatientDelinquentDays = string.IsNullOrEmpty(txtPatientDelinquentDays.Text) ? -1 : int.Parse(txtPatientDelinquentDays.Text);
            billingSettingToSave.removeTransactionOnHold = chkRemoveOnHoldTransactions.Checked;
            // Index 3, and -1 when nothing is selected, both save as SumSameCPTCodes.
            billingSettingToSave.MoreThanOneChargeSameCPTCode = rgMoreThan1CPT.SelectedIndex == 0 ? MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.TwoSeparateItems
                            : rgMoreThan1CPT.SelectedIndex == 1 ? MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.CreateTwoSeparateCPTCodes
                            : rgMoreThan1CPT.SelectedIndex == 2 ? MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.InvoiceTotal
                            : MIVITIX.Core.Shared.Enums.BillingSettingCPTCode.SumSameCPTCodes;

            await Task.Run(() => SettingsStore.SaveBillingSetting(billingSettingToSave));
            return true;
        }
        #region Errors

        private void ClearErrors()
        {
            ClearFieldError(txtMaximumDXsAllowed);
            // Delinquent-day errors are attached to the "days" labels, not the text boxes, so
            // these labels are what must be cleared.
            ClearFieldError(lblClientDays);
            ClearFieldError(lblPatientDays);
        }

        private bool ValidateAll()
        {
            // Clearing first keeps icons from an earlier failed save from lingering once the field
            // is corrected.
            ClearErrors();
            bool isValid = true;
            var isNumberMaxDx = int.TryParse(txtMaximumDXsAllowed.Text, out int numbermaxdx);
            if (!string.IsNullOrEmpty(txtMaximumDXsAllowed.Text))
            {
                // Accepts 0 or 4 through 12: "3" and "13" fail, "0" and "12" pass, and non-numeric
                // text fails.
                if (!isNumberMaxDx || (numbermaxdx<4 && numbermaxdx!=0) || numbermaxdx > 12)
                {
                    SetFieldError(txtMaximumDXsAllowed, ReviewStage.Submitted, LIS.Properties.Resources.BillingSettingDxAmount, ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (!string.IsNullOrEmpty(txtClientDelinquentDays.Text))
            {
                // Empty text is allowed; otherwise the text must parse and exceed the minimum, so
                // "30" fails and "31" passes.
                if (!int.TryParse(txtClientDelinquentDays.Text, out int numberoftxt) || numberoftxt <= ClientDelinquentDaysMin)
                {
                    SetFieldError(lblClientDays, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.ValidatingSettingBillingDelinquent, ClientDelinquentDaysMin), ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            if (!string.IsNullOrEmpty(txtPatientDelinquentDays.Text))
            {
                // The patient field is checked against the same minimum as the client field.
                if (!int.TryParse(txtPatientDelinquentDays.Text, out int numberofpatient) || numberofpatient <= ClientDelinquentDaysMin)
                {
                    SetFieldError(lblPatientDays, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.ValidatingSettingBillingDelinquent, ClientDelinquentDaysMin), ErrorIconAlignment.MiddleRight);
                    isValid = false;
                }
            }

            // Every field is checked before returning, so all failing fields show their errors at
            // once.
            return isValid;
        }
        #endregion

        private void chkIncludeURL_CheckedChanged(object sender, EventArgs e)
        {
            // The URL stays editable only while the include option is checked; its text is still
            // saved when the box is disabled.
            txtURL.Enabled = chkIncludeURL.Checked;
        }
    }
}
