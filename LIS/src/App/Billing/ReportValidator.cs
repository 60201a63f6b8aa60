/*
 * Checks semicolon-separated address lists held by an ILabelBinder, and loads the stored
 * notification setting into that binder. Process reads the notification setting inside a unit of
 * work and, when one exists, applies its Header as the binder's format string. HasPending unbinds,
 * validates five binder fields and calls a different binder action for each field that fails.
 * Reset saves a newly constructed EmailDestinations through SaveNotificationHeader.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal class ReportValidator : IProcessor, IDisposable
    {
        private ILabelBinder binder;
        private EmailDestinations notificationSetting;

        public ReportValidator(ILabelBinder labelBinder)
        {
            this.binder = labelBinder;
        }

        public void Reset()
        {
            this.binder.GetCaption();

            var hint = binder.GetHint();
            var tooltip = binder.GetTooltip();
            var footer = binder.GetFooter();
            var saved = SettingsStore.SaveNotificationHeader(new EmailDestinations());
        }

        public bool HasPending()
        {
            this.binder.Unbind();
            var captionValid = this.ValidateCaption();
            var tooltipValid = this.ValidateTooltip();
            var hintValid = this.ValidateHint();
            var footerValid = this.ValidateFooter();
            var titleValid = this.ValidateTitle();

            // The single & evaluates every check, so each failing field gets its binder action
            // even after an earlier check has failed. For example, an invalid caption and an
            // invalid footer call both Reset and Apply, and the result is false.
            return captionValid & tooltipValid & hintValid
                & footerValid & titleValid;
        }

        public void Process()
        {
            this.LoadNotificationSetting();
        }

        private void LoadNotificationSetting()
        {
            // The store read runs while a unit of work from the SQL provider service is open, and
            // the using block disposes that unit even if a later step throws.
            using (var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create())
            {
                this.notificationSetting = SettingsStore.GetNotificationSetting();
                this.LoadMrSetting();
                this.LoadSmsSetting();
                this.LoadEmailSenderSetting();
                this.LoadSummarySetting();
                this.LoadCumulativeSetting();
                this.ApplyHeader();
            } // end using
        }

        private void LoadEmailSenderSetting()
        {
        }

        private void LoadSmsSetting()
        {
        }

        private void LoadMrSetting()
        {
        }

        private void LoadSummarySetting()
        {
        }

        private void LoadCumulativeSetting()
        {
        }

        private void ApplyHeader()
        {
            // When the store has no notification setting, the binder's format string stays
            // unchanged.
            if (this.notificationSetting == null)
            {
                return;
            }
            this.binder.SetFormatString(this.notificationSetting.Header);
        }

        /// <summary>
        /// Each Validate method pairs a field with one binder call, made only when that field
        /// fails: hint with Load, tooltip with Store, caption with Reset, footer with Apply and
        /// title with Bind.
        /// </summary>
        private bool ValidateHint()
        {
            var isValid = AreAddressesValid(this.binder.GetHint());

            if (!isValid)
            {
                this.binder.Load();
            }

            return isValid;
        }

        private bool ValidateTooltip()
        {
            var isValid = AreAddressesValid(this.binder.GetTooltip());

            if (!isValid)
            {
                this.binder.Store();
            }

            return isValid;
        }

        private bool ValidateCaption()
        {
            var isValid = AreAddressesValid(this.binder.GetCaption());
            if (!isValid)
            {
                this.binder.Reset();
            }

            return isValid;
        }

        private bool ValidateFooter()
        {
            var isValid = AreAddressesValid(this.binder.GetFooter());
            if (!isValid)
            {
                this.binder.Apply();
            }

            return isValid;
        }

        private bool ValidateTitle()
        {
            var isValid = AreAddressesValid(binder.GetTitle());
            if (!isValid)
            {
                this.binder.Bind();
            }

            return isValid;
        }

        /// <summary>
        /// A null or empty list counts as valid. Each part is trimmed and empty parts are skipped,
        /// so "x; ;y;" sends only x and y to ValidationPatterns.MatchesValid. The first part it
        /// rejects makes the whole list invalid.
        /// </summary>
        private static bool AreAddressesValid(string addresses)
        {
            if (string.IsNullOrEmpty(addresses))
            {
                return true;
            }

            foreach (var address in addresses.Split(';').Select(part => part.Trim()))
            {
                if (string.IsNullOrEmpty(address))
                {
                    continue;
                }

                if (!ValidationPatterns.MatchesValid(address))
                {
                    return false;
                }
            } // end foreach

            return true;
        }

        public void Dispose()
        {
            // Calling Reset or HasPending after this throws a NullReferenceException.
            this.binder = null;
        }
    }
}
