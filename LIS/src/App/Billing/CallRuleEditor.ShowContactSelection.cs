/*
 * Lets the user choose and order the contacts and physicians attached to a call rule, then saves
 * the choice. The rule is loaded off the UI thread under a splash, and its current contacts and
 * physicians are preselected in a modal dialog. On OK, the ordered picks are split into physicians
 * and general contacts, each list is saved with its own positions, and the grid cache is
 * refreshed.
 */
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.Core.DataTransferObjects.Rules.Calls;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Express.Controls.Clients;
namespace App.Billing
{
    internal partial class CallRuleEditor : GridForm
    {
        private async Task ShowContactSelectionAsync(int callRuleId, global::LIS.Express.Controls.Clients.ExpressContactInfo.ContactType kind)
        {
            // A zero id returns before any splash, load or dialog happens.
            if (callRuleId == 0)
            {
                return;
            }

            var splashText = ResourceStrings.GetString2(14725);
            SplashHelper.ShowSplashForm(this, true, true, splashText);

            using (var contactForm = new ContactSelectionForm(kind))
            {
                using (var ruleService = providerService.Create<CallRuleService>())
                {
                    var selection = await Task.Run(() => ruleService.GetById(callRuleId));

                    contactForm.UpdateSelectedIds(selection.Contacts.Select(c => c.Contact), selection.Physicians.Select(p => p.Physician));
                    // The splash closes before the modal dialog opens, so a cancel returns with no
                    // splash left showing.
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(contactForm, this) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, splashText);

                    var contacts = contactForm.GetOrderedContacts().ToList();

                    // Each index counts within its own filtered list. For example, picks ordered
                    // contact, physician, contact give the physician Order 0 and the two contacts
                    // Orders 0 and 1.
                    var physiciansSaved = await Task.Run(() => ruleService.UpdatePhysicians(
                        callRuleId,
                        contacts.Where(CachedDelegates.Instance.IsPhysicianContact).Select((c, i) => new CallRulePhysicianDTO { Physician = c.Id, CallRule = callRuleId, Order = i }).ToList()
                    ));

                    var contactsSaved = await Task.Run(() => ruleService.UpdateContacts(
                        callRuleId,
                        contacts.Where(CachedDelegates.Instance.IsGeneralContact).Select((c, i) => new CallRuleContactDTO { Contact = c.Id, CallRule = callRuleId, Order = i }).ToList()
                    ));

                    SplashHelper.CloseSplash(true);

                    // Runs only after both saves, so the grid reloads the new lists.
                    reportGrid.RefreshCache();
                }
            }
        }
    }
}
