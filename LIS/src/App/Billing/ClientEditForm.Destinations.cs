/*
 * Builds and links a client's transmission destinations from its edit form. AddDestinations makes
 * an email and/or fax destination from the client's contact data and gives each a free code by
 * probing numeric suffixes. It asks the user to confirm, then probes the codes again and inserts
 * the destinations inside a background task while a splash screen locks the form.
 * SaveDestinationsAsync loads the client's linked destination ids and lets the user pick
 * destinations in a relation dialog. It then saves the selection, keeping any removed destination
 * that a report rule still uses.
 */
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    [Area(typeof(LocaleEntry03))]
    internal partial class ClientEditForm : GridForm
    {
        #region private methods

        private async void AddDestinations(Client client)
        {
            // The whole method does nothing unless the client entity has an email or a fax, but
            // each destination is added only when the matching edit control on the form has text.
            if (!string.IsNullOrEmpty(client.Email) || !string.IsNullOrEmpty(client.Fax))
            {
                // The client code is cut to its first 22 characters before it goes into the
                // destination code formats, so a 30-character client code contributes only its
                // first 22.
                var code = client.Code.Length <= 22 ? client.Code : client.Code.Substring(0, 22);
                var addedDestinations = new List<DestinationDTO>();

                // Opción 1: Destino por email
                if (!string.IsNullOrWhiteSpace(emailEdit.Text.Trim()))
                {
                    var destinationEmailCode = string.Format(Resources.FormatClientEmailDestinationCode, code);
                    var destinationEmailCodeSuffix = 1;

                    // The interpolated string embeds the formatted prefix and leaves a literal {0}
                    // placeholder, so suffixes 1, 2, 3… are tried in turn; if prefix1 and prefix2
                    // exist, the loop stops at 3.
                    while (destinationService.ExistByCode(string.Format($"{destinationEmailCode}{{0}}", destinationEmailCodeSuffix)))
                    {
                        destinationEmailCodeSuffix++;
                    }

                    // This code is only a preview for the confirmation dialog; the insert step
                    // probes again and overwrites it.
                    destinationEmailCode = string.Format($"{destinationEmailCode}{{0}}", destinationEmailCodeSuffix);

                    addedDestinations.Add(new DestinationDTO
                    {
                        Code = destinationEmailCode,
                        DestinationName = client.Name,
                        ShortName = client.Name,
                        Email = client.Email,
                        DestinationType = DestinationType.Email,
                        Clients = new List<int> { client.Id },
                    });
                }

                // Opción 2: Destino por fax
                var faxValue = faxEdit.EditValue?.ToString().Trim();
                if (!string.IsNullOrWhiteSpace(faxValue))
                {
                    // Same suffix probing as for email, but with the fax code format, so the email
                    // and fax codes are numbered separately.
                    var destinationFaxCode = string.Format(Resources.FormatClientFaxDestinationCode, code);
                    var destinationFaxCodeSuffix = 1;
                    while (destinationService.ExistByCode(string.Format($"{destinationFaxCode}{{0}}", destinationFaxCodeSuffix)))
                    {
                        destinationFaxCodeSuffix++;
                    }

                    destinationFaxCode = string.Format($"{destinationFaxCode}{{0}}", destinationFaxCodeSuffix);

                    addedDestinations.Add(new DestinationDTO
                    {
                        Code = destinationFaxCode,
                        DestinationName = client.Name,
                        ShortName = client.Name,
                        Fax = client.Fax,
                        DestinationType = DestinationType.Fax,
                        Clients = new List<int> { client.Id }
                    });
                }

                var destinationsDescription = string.Empty;
                // Each destination's ToString text goes on its own line below the confirmation
                // header.
                addedDestinations.ForEach(x => destinationsDescription += x.ToString() + System.Environment.NewLine);
                var confirmatioMessage = string.Concat(Resources.ConfirmAddDestinations, ResourceStrings.GetString2(186524), System.Environment.NewLine, destinationsDescription);
                // Only a Yes answer creates anything; any other answer leaves the client without
                // new destinations and shows no splash.
                if (MessageDialogs.ShowMessage(confirmatioMessage, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) == DialogResult.Yes)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                    await Task.Run(() =>
                    {
                        // Replaces the code on the same DTO instance that was listed in the dialog
                        // and returns it.
                        DestinationDTO GetResult(DestinationDTO destination, string code, int index)
                        {
                            destination.Code = code;
                            return destination;
                        }

                        // The service is disposed when the task's lambda ends, after all inserts.
                        using var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DestinationService>();

                        // Codes are probed again on a fresh service inside the task, because
                        // another user may have taken the code found before the confirmation
                        // dialog. The suffix is probed again starting from the formatted code
                        // without a suffix, for each destination type.
                        var destinationDTOs = addedDestinations.Select((destination, index) =>
                        {
                            // Any type other than Email takes the fax code format, matching the
                            // two kinds added above.
                            var destinationCode = destination.DestinationType == DestinationType.Email ? string.Format(Resources.FormatClientEmailDestinationCode, code) : string.Format(Resources.FormatClientFaxDestinationCode, code);
                            var destinationCodeSuffix = 1;

                            while (service.ExistByCode(string.Format($"{destinationCode}{{0}}", destinationCodeSuffix)))
                            {
                                destinationCodeSuffix++;
                            }

                            destinationCode = string.Format($"{destinationCode}{{0}}", destinationCodeSuffix);

                            return GetResult(destination, destinationCode, index);
                        });

                        // Select is lazy, so ToList runs every probe and code assignment before
                        // the first Insert call.
                        destinationDTOs.ToList().ForEach(destination => service.Insert(destination));
                    });

                    // The splash closes only after the background task has finished.
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void LoadClient(Client client)
        {
            await SyncPatientAddressAsync(client.Id);
        }

        /// <summary>
        /// When shouldUpdateAmount is true, the destinations button count is updated after saving.
        /// </summary>
        private async Task SaveDestinationsAsync(int clientId, bool shouldUpdateAmount)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var clientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
            using (var dialog = new RelationDialog())
            {
                // The ids already linked to the client are read off the UI thread; they are later
                // compared with the dialog's selection.
                var query = new DestinationRelation
                {
                    Id = clientId,
                    ListIds = await Task.Run(() => clientService.GetDestinationIds(clientId))
                };

                var engine = dialog.ShowBrowserForSource<DestinationDTO, DestinationForm>(query, ResourceStrings.GetString2(405561), DelegateCache.Instance.SortDestinations, false);
                SplashHelper.CloseSplash(true);
                // The form stays disabled while the dialog is open and is enabled again below,
                // whether or not the user accepts.
                SetFormEnabled(false);

                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

                    var selectedIds = engine.GetIds();
                    var keptIds = new List<int>();
                    // Ids linked before but not selected now; for example linked {1,2,3} and
                    // selected {2,4} give removed {1,3}.
                    var removedIds = query.ListIds.Except(selectedIds);

                    if (removedIds.Any())
                    {
                        var reportRuleIds = await Task.Run(() => clientService.GetReportRulesIdbyDestination(clientId));
                        // Removed ids that report rules still reference stay linked; continuing
                        // the example, if a rule uses 3, kept is {3}.
                        keptIds = reportRuleIds.Intersect(removedIds).ToList();

                        if (keptIds.Any())
                        {
                            MessageDialogs.ShowMessage(ResourceStrings.GetString2(405618), ReviewStage.Approved, MessageBoxButtons.OK, "", this, Array.Empty<object>());
                        }
                    }

                    // The saved list is the selection plus the kept ids, {2,4,3} in the example,
                    // so a user can't unlink a destination a report rule needs.
                    var destinationIds = selectedIds.Concat(keptIds).ToList();
                    await Task.Run(() => clientService.UpdateDestinations(clientId, destinationIds));

                    if (shouldUpdateAmount)
                    {
                        // The button shows the count of the saved list, kept ids included.
                        destinationsButton.SelectedAmount = destinationIds.Count;
                    }

                    SplashHelper.CloseSplash(true);
                }

                SetFormEnabled(true);
            }
        }

        #endregion
    }
}
