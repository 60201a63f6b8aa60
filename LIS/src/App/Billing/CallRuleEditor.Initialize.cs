/*
 * Asks the user, through a Yes/No warning dialog owned by this form, which kind of party to
 * associate with the given call rule, then awaits contact selection for physicians on Yes or
 * ordinary contacts on No; closing the dialog by the user skips selection entirely.
 */
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.Clients;
using LIS.Properties;

namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        #region Methods (public)

        public async Task Initialize(int CallRuleId) 
        {
            DialogResult answer;

            using (var message = new MessageDialog2(Resources.LISCaption + ResourceStrings.GetString2(6227) + Resources.CaptionWarning, Resources.CallRuleFormAssociateContactAtLeast, MessageBoxButtons.YesNo, SystemIcons.Warning, "", ResourceStrings.GetString2(406274), ResourceStrings.GetString2(406295), null, null, SwitchState.Off))
            {
                var closed = false;
                message.FormClosed += (sender, args) =>
                {
                    // The handler runs before ShowOwnedDialog returns, so the flag is set by the
                    // time it is checked below.
                    closed = (args.CloseReason == CloseReason.UserClosing);
                };

                answer = message.ShowOwnedDialog(this);
                if (closed) return;

                if (answer == DialogResult.Yes)
                    await ShowContactSelectionAsync(CallRuleId, global::LIS.Express.Controls.Clients.ExpressContactInfo.ContactType.Physician);

                // Any answer other than Yes or No falls through without opening a selection.
                if (answer == DialogResult.No)
                    await ShowContactSelectionAsync(CallRuleId, global::LIS.Express.Controls.Clients.ExpressContactInfo.ContactType.Contact);
            }
        } //Initialize()

        #endregion Methods (public)
    }
}
