/*
 * Loads the stored notification settings into the dialog's editors and, on Save, validates them,
 * packs the checked boxes into one flag value, stores the result and hands it to the dispatcher.
 * The constructor builds the designer controls and fills the reference-date choices before
 * InitializeForm runs, so those items exist when the stored value is selected. Saving goes through
 * SaveAndClose, which shows a splash while SaveSetting runs and closes the form only when
 * validation passes. Cancel closes the form without calling SaveSetting.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSplashScreen;
using LIS.Services.Notifications;
using LIS.Services.Setting;
using System;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(InstrumentMenuItem))]
    internal partial class NotificationSettingsForm : ScannerForm
    {
        #region Constructor

        public NotificationSettingsForm()
        {
            InitializeComponent();
            cmbReferenceDate.Properties.Items.AddRange(new System.Collections.Generic.List<string> { "Today", "Yesterday", "CollectedAt" });

            InitializeForm();
        }

        #endregion

        #region Methods

        private void InitializeForm()
        {
            // When nothing is stored, a fresh NotificationSetting is used, so every read below
            // works on defaults instead of null.
            var noti = SettingsStore.LoadSetting<NotificationSetting>();
            noti = noti ?? new NotificationSetting();
            // A stored interval of zero or less is shown as 5, the same floor that ValidateData
            // enforces and SaveSetting falls back to.
            txtTimeInterval.Text = noti.TimeInterval > 0 ? noti.TimeInterval.ToString() : 5.ToString();
            // Each check box shows whether its own flag is set in the stored NotificationType
            // value.
            chbNotifyPendingCall.Checked = noti.NotificationType.HasFlag(NotificationType.PendingCall);
            chbNotifyExpiredQCLot.Checked = noti.NotificationType.HasFlag(NotificationType.ExpiredQCLot);
            chbNotifyFailedOrderTransmission.Checked = noti.NotificationType.HasFlag(NotificationType.FailedOrderTransmission);
            chbNotifyFailedRequisitionTransmission.Checked = noti.NotificationType.HasFlag(NotificationType.FailedRequisitionTransmission);
            chbNotifyPendingCollectionLetter.Checked = noti.NotificationType.HasFlag(NotificationType.PendingCollectionLetter);
            chbNotifyDelinquentPatient.Checked = noti.NotificationType.HasFlag(NotificationType.DelinquentPatient);
            chbNotifyDelinquentClient.Checked = noti.NotificationType.HasFlag(NotificationType.DelinquentClient);
            chbNotifyOrderWithPendingBilling.Checked = noti.NotificationType.HasFlag(NotificationType.OrderWithPendingBilling);
            chbNotifyPendingOnlinePayment.Checked = noti.NotificationType.HasFlag(NotificationType.PendingOnlinePayment);
            chbNotifyMissingInfoUpdated.Checked = noti.NotificationType.HasFlag(NotificationType.MissingInfoUpdated);
            chbNotifyTATViolation.Checked = noti.NotificationType.HasFlag(NotificationType.TATViolation);
            // A stored day count of zero or less is shown as 1, matching the minimum in
            // ValidateData.
            txtOrderPendingForBillingDays.Text = noti.OrderPendingForBillingDays > 0 ? noti.OrderPendingForBillingDays.ToString() : 1.ToString();
            var now = DateTime.Now;
            // A stored hour outside 0–23 or minute outside 0–59 is replaced by 0, because the
            // DateTime constructor below throws on such values. For example, hour 25 with minute
            // 30 is shown as 00:30.
            var hourInAdvance = noti.TATViolationHoursInAdvance < 0 || noti.TATViolationHoursInAdvance > 23 ? 0 : noti.TATViolationHoursInAdvance;
            var minInAdvance = noti.TATViolationMinInAdvance < 0 || noti.TATViolationMinInAdvance > 59 ? 0 : noti.TATViolationMinInAdvance;
            // Today's date is only a carrier for the time editor. SaveSetting reads back just the
            // Hour and Minute.
            dtRefTat.EditValue = new DateTime(now.Year, now.Month, now.Day, hourInAdvance, minInAdvance, 0);
            cmbReferenceDate.EditValue = noti.TATViolationReferenceDate;
            spnDayInterval.EditValue = noti.TATViolationDayInterval;
        }

        /// <summary>
        /// Returns false only when ValidateData rejects the input. In that case nothing is stored
        /// and SaveAndClose keeps the form open with the field errors showing.
        /// </summary>
        private bool SaveSetting()
        {
            if (!ValidateData())
            {
                return false;
            }
            // Starts from None and ORs in one flag per checked box, mirroring the reads in
            // InitializeForm. For example, with only Pending Call and TAT Violation checked the
            // result is PendingCall | TATViolation.
            var notificationType = NotificationType.None;
            if (chbNotifyPendingCall.Checked)
            {
                notificationType |= NotificationType.PendingCall;
            }
            if (chbNotifyExpiredQCLot.Checked)
            {
                notificationType |= NotificationType.ExpiredQCLot;
            }
            if (chbNotifyFailedOrderTransmission.Checked)
            {
                notificationType |= NotificationType.FailedOrderTransmission;
            }
            if (chbNotifyFailedRequisitionTransmission.Checked)
            {
                notificationType |= NotificationType.FailedRequisitionTransmission;
            }
            if (chbNotifyPendingCollectionLetter.Checked)
            {
                notificationType |= NotificationType.PendingCollectionLetter;
            }
            if (chbNotifyDelinquentPatient.Checked)
            {
                notificationType |= NotificationType.DelinquentPatient;
            }
            if (chbNotifyDelinquentClient.Checked)
            {
                notificationType |= NotificationType.DelinquentClient;
            }
            if (chbNotifyOrderWithPendingBilling.Checked)
            {
                notificationType |= NotificationType.OrderWithPendingBilling;
            }
            if (chbNotifyPendingOnlinePayment.Checked)
            {
                notificationType |= NotificationType.PendingOnlinePayment;
            }
            if (chbNotifyMissingInfoUpdated.Checked)
            {
                notificationType |= NotificationType.MissingInfoUpdated;
            }
            if (chbNotifyTATViolation.Checked)
            {
                notificationType |= NotificationType.TATViolation;
            }
            // A failed parse leaves 0, which the initializer below turns into 5 minutes or 1 day.
            int.TryParse(txtTimeInterval.Text.Trim(), out int interval);
            int.TryParse(txtOrderPendingForBillingDays.Text.Trim(), out int orderPendingForBillingDays);
            // Only the time of day is kept. The date part of the editor value is dropped.
            int hour = ((DateTime)dtRefTat.EditValue).Hour;
            int minute = ((DateTime)dtRefTat.EditValue).Minute;
            var notificationSetting = new NotificationSetting
            {
                TimeInterval = interval > 0 ? interval : 5,
                OrderPendingForBillingDays = orderPendingForBillingDays > 0 ? orderPendingForBillingDays : 1,
                TATViolationHoursInAdvance = hour,
                TATViolationMinInAdvance = minute,
                TATViolationReferenceDate = cmbReferenceDate.EditValue.ToString(),
                NotificationType = notificationType,
                TATViolationDayInterval = (int)spnDayInterval.Value
            };
            // The setting is stored first, and then the same object is passed to
            // NotificationDispatcher.ApplySetting.
            var isSave = SettingsStore.SaveSetting(notificationSetting);
            NotificationDispatcher.ApplySetting(notificationSetting);
            return true;
        }

        /// <summary>
        /// Checks both numeric fields and marks every failing one instead of stopping at the first.
        /// Empty text, non-numeric text and values below the minimum all fail: "3" minutes fails
        /// against 5, and "0" days fails against 1.
        /// </summary>
        private bool ValidateData()
        {
            const int MIN_INTERVAL = 5;
            const int MIN_ORDER_PENDING_FOR_BILLING_DAYS = 1;
            bool valid = true;
            if (string.IsNullOrEmpty(txtTimeInterval.Text.Trim()) || !int.TryParse(txtTimeInterval.Text.Trim(), out int time) || time < MIN_INTERVAL)
            {
                // The minimum is formatted into the message, so the user sees the bound they
                // missed.
                SetFieldError(txtTimeInterval, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.AutovalidationRuleIntervalAlert, MIN_INTERVAL), ErrorIconAlignment.MiddleRight);
                valid = false;
            }

            if (string.IsNullOrEmpty(txtOrderPendingForBillingDays.Text.Trim()) || !int.TryParse(txtOrderPendingForBillingDays.Text.Trim(), out int orderPendingForBillingDays) || orderPendingForBillingDays < MIN_ORDER_PENDING_FOR_BILLING_DAYS)
            {
                SetFieldError(txtOrderPendingForBillingDays, ReviewStage.Submitted, string.Format(LIS.Properties.Resources.AutovalidationRuleIntervalAlert, MIN_ORDER_PENDING_FOR_BILLING_DAYS), ErrorIconAlignment.MiddleRight);
                valid = false;
            }

            return valid;
        }
        #endregion

        #region Event Handles

        protected void SaveAndClose()
        {
            // The splash locks the parent form while SaveSetting runs and is closed before the
            // result is checked, so a validation failure leaves the form usable.
            SplashHelper.ShowSplashForm(this, true, true, "Please wait", "Saving settings...", false, false, ParentFormState.Locked);
            bool isSetting = SaveSetting();
            SplashHelper.CloseSplash(true);
            if (isSetting)
                this.Close();
        }
        #endregion

        private void DtRefTat_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The caption check picks out the glyph button labeled "Reset" that the designer adds
            // beside the dropdown. That button sets the time to midnight today, which SaveSetting
            // stores as 0 hours and 0 minutes.
            if (e.Button.Caption == "Reset")
            {
                dtRefTat.Time = DateTime.Now.Date;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            SaveAndClose();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
