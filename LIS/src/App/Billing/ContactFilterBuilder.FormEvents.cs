/*
 * Event handlers that let the user edit three id lists linked to the selected record
 * (destinations, clients, contacts), save and reload its comments, and switch busy indicators on
 * and off around a grid fill. The three relation handlers share one path: return if no row is
 * selected, show a splash while a RelationDialog is built, seed a relation object with the ids
 * currently stored by physicianService, open a browser in the dialog, and only on OK write the
 * chosen ids back. After a save, the chosen ids are also kept in a field and their count is shown
 * on the matching button. OnBeforeFill and OnAfterFill are paired, turning the same four
 * indicators on and then off.
 */
using System.Linq;

namespace App.Billing
{
    /// <summary> Interfaz que muestra el formulario al administrar Physicians. </summary>
    internal partial class ContactFilterBuilder : GridForm
    {
        /// <summary> Evento asociado al elemento Pedestination. </summary>
        private void Pedestination(object sender, System.EventArgs e)
        {
            // Returning here, before any splash is shown, means no splash is left open when
            // nothing is selected.
            if (!this.SelectedId.HasValue)
            {
                return;
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(289126), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            }

            var loaded = new RelationDialog();
            // The splash only covers building the dialog. It is closed before the dialog is shown
            // modally so it does not stay over it.
            SplashHelper.CloseSplash(true);

            // The current destinations are read from the service on each click, not from
            // destinationIds, so the browser opens with what is stored.
            var destinationControl = new DestinationRelation()
            {
                Id = this.SelectedId.Value,
                ListIds = this.physicianService.GetDestinations(this.SelectedId.Value).ToList()
            };

            // The returned browser form is kept because its GetIds is read only after the dialog
            // closes with OK.
            var destinationForm =
                loaded.ShowBrowserForSource<MIVITIX.Core.DataTransferObjects.Transmissions.Destinations.DestinationDTO, DestinationForm>(destinationControl, ResourceStrings.GetString2(17880), ContactFilterCache.Instance.SortDestinations, false);

            // Any result other than OK leaves the service, destinationIds and the button count
            // unchanged.
            if (WinFormsHelpers.ShowDialogTracked(loaded, this) == System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

                // Convierte la lista a un array de int
                var bof = destinationForm.GetIds();

                // Actualiza los destinos
                this.physicianService.UpdateDestinations(this.SelectedId.Value, bof);

                // ToList keeps a separate list of the saved ids in the form's field.
                this.destinationIds = bof.ToList();

                // Muestra la cuenta de destinos
                this.destinationsButton.SelectedAmount = bof.Count();

                // This closes the splash opened for the save step, not the one closed earlier.
                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary> Evento asociado al elemento PeSubscriber. </summary>
        private void PeSubscriber(object sender, System.EventArgs e)
        {
            // This follows the same steps as Pedestination, but for client ids, using GetClients
            // and UpdateClient.
            if (!this.SelectedId.HasValue)
            {
                return;
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286323), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            }

            var loaded = new RelationDialog();
            SplashHelper.CloseSplash(true);

            var subscriberControl = new ClientRelation()
            {
                Id = this.SelectedId.Value,
                ListIds = this.physicianService.GetClients(this.SelectedId.Value).ToList()
            };

            // The browser lists ClientSummary rows, opens ClientEditForm for editing, and sorts
            // with ApplyPartySorting.
            var subscriberForm = loaded.ShowBrowserForSource<ClientSummary, ClientEditForm>(subscriberControl, ResourceStrings.GetString2(17756), ContactFilterCache.Instance.ApplyPartySorting, false);

            if (WinFormsHelpers.ShowDialogTracked(loaded, this) == System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

                var subscriberIds = subscriberForm.GetIds();

                this.physicianService.UpdateClient(this.SelectedId.Value, subscriberIds);

                this.clientIds = subscriberIds.ToList();

                // For example, if three clients are chosen, the button shows 3.
                this.clientsButton.SelectedAmount = subscriberIds.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary> Evento asociado al elemento PeContact. </summary>
        private void PeContact(object sender, System.EventArgs e)
        {
            // This follows the same steps as Pedestination, but for contact ids, using GetContacts
            // and UpdateContacts.
            if (!this.SelectedId.HasValue)
            {
                return;
            }
            else
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(286362), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            }

            var loaded = new RelationDialog();
            SplashHelper.CloseSplash(true);

            var contactControl = new ContactRelation()
            {
                Id = this.SelectedId.Value,
                ListIds = this.physicianService.GetContacts(this.SelectedId.Value).ToList()
            };

            // The browser lists ContactDTO rows, opens ContactEditForm for editing, and sorts with
            // ApplyContactSorting.
            var contactForm =
                loaded.ShowBrowserForSource<MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.ContactDTO, ContactEditForm>(contactControl, ResourceStrings.GetString2(17821), ContactFilterCache.Instance.ApplyContactSorting, false);

            if (WinFormsHelpers.ShowDialogTracked(loaded, this) == System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, false, DevExpress.XtraSplashScreen.ParentFormState.Locked);

                var listIds = contactForm.GetIds();

                this.physicianService.UpdateContacts(this.SelectedId.Value, listIds);

                // The contactIds field and the contacts button are updated only after
                // UpdateContacts returns.
                this.contactIds = listIds.ToList();

                this.contactsButton.SelectedAmount = listIds.Count();

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary> Evento asociado al elemento PeSave. </summary>
        private void PeSave(object sender, System.EventArgs e)
        {
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, DevExpress.XtraSplashScreen.ParentFormState.Locked);
            // The value from GetSelectionKey is stored as the comments of the selected record.
            this.physicianService.SetComments(this.SelectedId.Value, this.commentsControl.GetSelectionKey());
            SplashHelper.CloseSplash(true);
        }

        /// <summary> Evento asociado al elemento OnFillWorkspace. </summary>
        private void OnFillWorkspace(object sender, System.EventArgs e)
        {
            if (!this.SelectedId.HasValue)
            {
                return;
            }

            // The comments are cleared first so that comments from a previously selected record
            // are not added to.
            this.commentsControl.ClearComments();
            this.commentsControl.AddComment(this.physicianService.GetComments(this.SelectedId.Value));
            // The badge is refreshed after the comment is added, so it reflects the newly loaded
            // comments.
            this.commentsControl.RefreshBadge();
        }

        /// <summary> Evento asociado al elemento OnBeforeFill. </summary>
        private void OnBeforeFill(object sender, System.EventArgs e)
        {
            // These four indicators are switched on here and switched off again in OnAfterFill.
            this.destinationsButton.ShowUIManager(true);
            this.clientsButton.ShowUIManager(true);
            this.contactsButton.ShowUIManager(true);
            this.commentsControl.SetAdornerVisible(true);
        }

        /// <summary> Evento asociado al elemento OnAfterFill. </summary>
        private void OnAfterFill(object sender, System.EventArgs e)
        {
            this.destinationsButton.ShowUIManager(false);
            this.clientsButton.ShowUIManager(false);
            this.contactsButton.ShowUIManager(false);
            this.commentsControl.SetAdornerVisible(false);
        }
    }
}
