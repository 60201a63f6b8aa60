/*
 * Wires the client editor's buttons and comment panel, builds the query that fills the client
 * grid, and moves data between a Client entity and the form's controls. The two wiring methods
 * subscribe the button handlers. LoadClients narrows the service's clients by clientFilter when
 * one is set and hands them to LoadGrid. BuildClientFilter composes a predicate from the
 * additional-info tab. ShowClient fills the controls from a client and records it in
 * currentClient, and CopyFormToClient writes the trimmed control values back, so the field
 * mappings in the two must stay in step.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class ClientEditForm : GridForm
    {
        private void WireQuantityButtonEvents()
        {
            // Each handler is added with +=, so calling this method more than once makes every
            // click run its handler once per call.
            destinationsButton._buttonClickedEvent += OnDestinationsButtonClicked;
            firstQuantityButton._buttonClickedEvent += OnFirstQuantityButtonClicked;
            quantityButtonOne._buttonClickedEvent += OnQuantityButtonOneClicked;
            fourthQuantityButton._buttonClickedEvent += OnFourthQuantityButtonClicked;
            contactsButton._buttonClickedEvent += OnContactsButtonClicked;
            integrationsButton._buttonClickedEvent += OnIntegrationsButtonClicked;
            confidentialButton._buttonClickedEvent += OnConfidentialButtonClicked;
            eighthQuantityButton._buttonClickedEvent += OnEighthQuantityButtonClicked;
            // Sets the panel up with the tab comment type and ClientBillingComment as the internal
            // comment entity, then registers five Client string properties, each with a resource
            // label and an empty default.
            actionPanel.WithTypeComment(LIS.Express.Controls.ButtonComments.TypeComment.TabComment);
            actionPanel.WithInternalComment<MIVITIX.Core.Domain.Data.Entities.Common.Comments.ClientBillingComment>(null);
            actionPanel.WithOrdering<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(
                t => t.RequisitionsComment, ResourceStrings.GetString2(109938), "");
            actionPanel.WithOrdering<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(
                t => t.OrderEntryAlert, ResourceStrings.GetString2(282507), "");
            actionPanel.WithOrdering<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(
                t => t.InvoicesComment, ResourceStrings.GetString2(306432), "");
            actionPanel.WithOrdering<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(
                t => t.StatementsComment, ResourceStrings.GetString2(306465), "");
            actionPanel.WithOrdering<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients.Client>(
                t => t.OtherComment, ResourceStrings.GetString2(282544), "");
            // The panel runs loadComments_Click before a save and
            // barButtonItemSaveComments_ItemClick after it.
            actionPanel.BeforeSave += loadComments_Click;
            actionPanel.AfterSave += barButtonItemSaveComments_ItemClick;
        }

        /// <summary>
        /// Opens the destination picker for the selected client and updates the button count.
        /// </summary>
        private async void OnDestinationsButtonClicked(object sender, EventArgs e)
        {
            // With no client selected there is nothing to save destinations against, so the click
            // does nothing.
            if (!SelectedId.HasValue)
            {
                return;
            }

            await SaveDestinationsAsync(SelectedId.Value, true);
        }

        private void OnIntegrationsButtonClicked(object sender, EventArgs e)
        {
            EditIntegrationPeers();
        }

        /// <summary>
        /// Edits the selected client's business hours and saves them when the editor is confirmed.
        /// </summary>
        private async void OnBusinessHoursButtonClick(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue)
            {
                return;
            }

            // The editor starts from the client's current hours, and the using block disposes it
            // only after the save awaited inside has finished.
            using (var hours = new TimeRangeEditorForm(GetClientBusinessHours(), businessHoursButton.Text))
            {
                // Any result other than OK drops the edits without saving.
                if (WinFormsHelpers.ShowDialogTracked(hours, this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                await SaveBusinessHours(hours);
            }
        }

        /// <summary>
        /// Unlike the buttons above, these use the standard Click event.
        /// </summary>
        private void WireClickHandlers()
        {
            reportRulesButton.Click += ReportRulesButtonClick;
            callRulesButton.Click += CallRulesButtonClick;
            unitsRoomsButton.Click += UnitsButtonClick;
            businessHoursButton.Click += OnBusinessHoursButtonClick;
            scheduleButton.Click += PickUpDaysButtonClick;
            organismsButton.Click += EpidemiologyReportButtonClick;
            cancellationRulesButton.Click += CancellationRulesButtonClick;
        }

        private void LoadClients()
        {
            var setup = new ClientBindingSetup();
            setup.Form = this;
            IQueryable<Client> clients;
            // A null filter shows every client; otherwise Where takes the expression on the
            // IQueryable, so the filter stays part of the query.
            if (clientFilter != null)
                clients = clientService.GetAllEntities().Where(clientFilter);
            else
                clients = clientService.GetAllEntities();
            setup.Clients = clients;
            // setup must already hold Form and Clients, because ConfigureClientBindings is handed
            // to LoadGrid as the binding step.
            LoadGrid<Client, ClientDTO>(DelegateCache.Instance.PassThroughClients, setup.ConfigureClientBindings, null, false, true);
            // Each call to LoadClients adds one more subscription to PrintRequested.
            reportGrid.PrintRequested += reportGrid_SelectionChanged;
        }

        private Expression<Func<Client, bool>> BuildClientFilter()
        {
            // Without the additional-info tab there is nothing to filter on, so null is returned.
            if (additionalInfoTab == null) return null;
            // Id > 0 gives a base expression that the optional conditions can be And-ed onto; for
            // example, OtherName "North" plus a facility type other than None yields Id > 0 &&
            // OtherName contains "North" && Type matches.
            Expression<Func<Client, bool>> exp = t => t.Id > 0;
            var info = additionalInfoTab.GetInfo();
            if (!string.IsNullOrWhiteSpace(info.OtherName))
                exp = MIVITIX.Core.Domain.Data.EntityFramework.Extensions.ExpressionUtility.And(exp, t => t.OtherName.Contains(info.OtherName));
            if (info.FacilityType != ClientType.None)
                exp = MIVITIX.Core.Domain.Data.EntityFramework.Extensions.ExpressionUtility.And(exp, t => (int)t.Type == (int)info.FacilityType);
            return exp;
        }

        private void ShowClient(Client client)
        {
            currentClient = client;
            // The pending block flag starts out equal to the client's stored Blocked value.
            isBlockChangePending = client.Blocked;
            codeEdit.Text = client.Code;
            ratingControl.Rating = client.Rating;
            nameEdit.Text = client.Name;
            phoneEdit.Text = client.Phone;
            faxEdit.Text = client.Fax;
            emailEdit.Text = client.Email;
            federalIdEdit.Text = client.FederalId;
            maskedSpinEdit.Value = client.NumberOfBeds;
            unknownStateIdEdit.Text = client.UnknownStateId;
            websiteEdit.Text = client.WebSite;
            SetActiveChecked(client.Blocked);
            // This walks ZipCode.City.State, so all three navigation properties must be loaded and
            // non-null, or a NullReferenceException is thrown.
            addressControl.Fill(client.Address,
                client.ZipCodeExtra, client.ZipCodeId,
                client.ZipCode.CityId,
                client.ZipCode.City.StateId,
                client.ZipCode.City.State.CountryId);
            // unblockedCheckBox shows PhlebotomyService and blockedCheckBox shows WebAccess;
            // CopyFormToClient writes them back the same way.
            unblockedCheckBox.Checked = client.PhlebotomyService;
            blockedCheckBox.Checked = client.WebAccess;
            // Client maps to 0 and Insurance to 1, and any other value maps to 2, which
            // CopyFormToClient saves as Guarantor.
            billToRadioGroup.SelectedIndex = client.DefaultBillTo switch
            {
                BillingType.Client => 0,
                BillingType.Insurance => 1,
                _ => 2
            };
            actionPanel.ClearComments();

            // The badge shows when the client has any billing comment or any non-empty text
            // comment; for example, a client whose only comment is OtherComment = "x" gets c =
            // true and a visible badge.
            var o = client.BillingComments.Any();
            var c = !(string.IsNullOrEmpty(client.RequisitionsComment) &&
                string.IsNullOrEmpty(client.OrderEntryAlert) &&
                string.IsNullOrEmpty(client.StatementsComment) &&
                string.IsNullOrEmpty(client.InvoicesComment)) ||
                !string.IsNullOrEmpty(client.OtherComment);
            actionPanel.SetBadgeVisible(o || c);
            // Quantities are loaded last, once the client's fields are on screen.
            LoadQuantities(client.Id);
        }

        private void CopyFormToClient(Client client,
            bool isNew)
        {
            client.Code = codeEdit.Text.Trim();
            client.Rating = (int)ratingControl.Rating;
            client.Name = nameEdit.Text.Trim();
            // EditValue is read with ?., so an empty phone or fax control stores null instead of
            // throwing.
            client.Phone = phoneEdit.EditValue?.ToString().Trim();
            client.Fax = faxEdit.EditValue?.ToString().Trim();
            client.Email = emailEdit.Text.Trim();
            client.FederalId = federalIdEdit.Text.Trim();
            client.NumberOfBeds = (int)maskedSpinEdit.Value;
            client.UnknownStateId = unknownStateIdEdit.Text.Trim();
            client.WebSite = websiteEdit.Text.Trim();
            client.Blocked = activeCheckBox.Checked;
            client.Address = addressControl.Address;
            client.ZipCodeExtra = addressControl.ZipCodeExtra;
            // The zip code is overwritten only when the control has one, so a cleared zip keeps
            // the client's old ZipCodeId.
            if (addressControl.ZipCodeId != null)
                client.ZipCodeId = addressControl.ZipCodeId.Value;
            client.PhlebotomyService = unblockedCheckBox.Checked;
            client.WebAccess = blockedCheckBox.Checked;
            client.DefaultBillTo = billToRadioGroup.SelectedIndex switch
            {
                0 => BillingType.Client,
                1 => BillingType.Insurance,
                _ => BillingType.Guarantor
            };
            // Without the additional-info tab, the Other* fields and the rest keep their old
            // values and only Type is reset to None.
            if (additionalInfoTab != null)
            {
                var cacFillObj = additionalInfoTab.GetInfo();
                client.OtherName = cacFillObj.OtherName;
                client.OtherAddress = cacFillObj.OtherAddress;
                client.OtherZipCodeId = cacFillObj.OtherZipCodeId;
                client.OtherZipCodeExtra = cacFillObj.OtherZipCodeExtra;
                client.OtherCityId = cacFillObj.OtherCityId;
                client.OtherCountryId = cacFillObj.OtherCountryId;
                client.OtherStateId = cacFillObj.OtherStateId;
                client.PerDiemRate = cacFillObj.PerDiemRate;
                client.ResultFlag = cacFillObj.MicroResultFlag;
                client.Type = cacFillObj.FacilityType;
                client.BillToId = cacFillObj.BillToId;
                client.NPI = cacFillObj.NPI;
            }
            else
            {
                client.Type = ClientType.None;
            }

        }
    }
}
