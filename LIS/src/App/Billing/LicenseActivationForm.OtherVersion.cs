// Another version's members of LicenseActivationForm: they use LicenseDetailsControl.cfcd9d337bc3bf04999c6d08e60176656, which exists nowhere; nothing in the program calls them. Out of the build (README).
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LIS.Services.Setting;

namespace App.Billing
{
    internal partial class LicenseActivationForm: ScannerForm
    {
        /// <summary>
        /// Handles the accept event of the license details control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnLicenseAccepted(object sender, EventArgs e)
        {
            // The sender must not be null here, or GetType throws before any subscriber is
            // notified.
            Type senderType = sender.GetType();
            var property = senderType.GetProperty(nameof(licenseDetailsControl.cfcd9d337bc3bf04999c6d08e60176656));

            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler handler = ActivationCompleted;
            if (handler == null)
            {
                return;
            }
            // Subscribers receive null instead of EventArgs.Empty, so handlers must not read the
            // second argument.
            handler(this, null);
        }
    }
}
