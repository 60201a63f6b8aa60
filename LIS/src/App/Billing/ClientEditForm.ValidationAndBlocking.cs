/*
 * Handles the client form's required-field validation, its reset and edit/search mode switching,
 * grid selection effects, blocking or unblocking a client, and loading and saving that client's
 * comments. State is shared across these handlers through SelectedId, currentClient,
 * additionalInfoTab, isClientBlocked, isBlockChangePending and the form's controls. Blocking runs
 * from the block checkbox: a comment dialog is shown, and on OK clientService blocks or unblocks
 * the client. Comments move between a ClientService and actionPanel. Load and save use the same
 * resource-string keys, so each panel field saves back into the DTO property it was loaded from.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls;
using LIS.Express.Helpers;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
	internal partial class ClientEditForm : GridForm
	{

		#region Methods

		/// <summary>
		/// Checks every required field without stopping at the first failure, so all missing fields
		/// are marked at once. Any failure sets e.HasErrors to true, and nothing here sets it back
		/// to false, so an error already flagged by the caller stays.
		/// </summary>
		private void validateRequiredFields(ValidationState e)
		{
			if (string.IsNullOrWhiteSpace(phoneEdit.Text))
			{
				SetFieldError(phoneEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				e.HasErrors = true;
			}

			// The address control does its own checking, and a return of AccessFlags.Read counts
			// as a failure; no error icon is set here for it.
			if (addressControl.Validate() == AccessFlags.Read)
			{
				e.HasErrors = true;
			}

			if (string.IsNullOrWhiteSpace(nameEdit.Text))
			{
				SetFieldError(nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				e.HasErrors = true;
			}

			if (string.IsNullOrWhiteSpace(codeEdit.Text))
			{
				SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage, ErrorIconAlignment.MiddleRight);
				e.HasErrors = true;
			}

			// The additional info tab may be null (clear disposes it), and when it exists a true
			// result from validating() means it has errors.
			if (additionalInfoTab != null && additionalInfoTab.validating())
			{
				e.HasErrors = true;
			}

		}

		/// <summary>
		/// Resets every input to its empty state, resets the tab selection, and drops currentClient
		/// and additionalInfoTab. The tab is disposed before its field is nulled, and the later
		/// uses of additionalInfoTab in this file all null-check it.
		/// </summary>
		private void clear(object sender, EventArgs e)
		{
			this.codeEdit.Clear();

			// A rating of 1 is the new-client default; SetEditMode(false) turns exactly this value
			// into 0.
			this.ratingControl.Rating = 1;

			this.nameEdit.Clear();
			this.phoneEdit.Clear();

			this.faxEdit.Clear();
			this.emailEdit.Clear();
			this.federalIdEdit.Clear();
			this.maskedSpinEdit.Value = this.maskedSpinEdit.Properties.MinValue;
			this.unknownStateIdEdit.Clear();
			this.websiteEdit.Clear();

			this.addressControl.ClearAll();
			this.unblockedCheckBox.Checked = false;
			this.blockedCheckBox.Checked = false;
			this.billToRadioGroup.SelectedIndex = 0;
			this.SetActiveChecked(false);
			this.destinationsButton.SelectedAmount = 0;
			this.firstQuantityButton.SelectedAmount = 0;
			this.quantityButtonOne.SelectedAmount = 0;
			this.fourthQuantityButton.SelectedAmount = 0;
			this.contactsButton.SelectedAmount = 0;
			this.integrationsButton.SelectedAmount = 0;
			this.confidentialButton.SelectedAmount = 0;
			this.eighthQuantityButton.SelectedAmount = 0;
			this.actionPanel.ClearComments();
			this.tabControl.SelectedTabPageIndex = 0;

			currentClient = null;
			additionalInfoTab?.Dispose();
			additionalInfoTab = null;
		}

		/// <summary>
		/// In search mode (isEditing false) a rating of 1 becomes 0 while other ratings are kept,
		/// bill-to is locked and the method returns early. In edit mode an existing client's Rating
		/// and Code are loaded, while a new client gets rating 1 and an empty code.
		/// </summary>
		private void SetEditMode(bool isEditing)
		{
			this.tabControl.Enabled = true;

			if (!isEditing)
			{
				if (ratingControl.Rating == 1)
				{
					ratingControl.Rating = 0;
				}

				this.billToRadioGroup.Enabled = false;
				additionalInfoTab?.SearchMode(true);
				return;
			}

			this.billToRadioGroup.Enabled = true;

			if (SelectedId.HasValue)
			{
				// currentClient must already be set whenever SelectedId has a value, or this line
				// fails.
				ratingControl.Rating = currentClient.Rating;
				codeEdit.Text = currentClient.Code;
			}
			else
			{
				ratingControl.Rating = 1;
				codeEdit.Clear();
			}

			additionalInfoTab?.SearchMode(false);
		}

		/// <summary>
		/// The first item needs at least one selected row, the other two exactly one. For example,
		/// three selected rows enable the first item and disable the pair.
		/// </summary>
		private void reportGrid_SelectionChanged(object sender, SelectedRowsEventArgs e)
		{
			bool anySelected = this.reportGrid.SelectedIds.Any();
			bool singleSelected = this.reportGrid.SelectedIds.Count() == 1;

			this.reportGrid.ApplyItemAvailability(anySelected, new[] { ResourceStrings.GetString2(304541) });
			this.reportGrid.ApplyItemAvailability(singleSelected, new[] { ResourceStrings.GetString2(311411), ResourceStrings.GetString2(311478) });
		}

		/// <summary>
		/// Without a saved client the box is forced back to unchecked, unless Source is
		/// CommentPermissions.Delete, where the change is kept with no dialog. With a saved client,
		/// no dialog opens while isClientBlocked is set or the box allows the grayed state.
		/// </summary>
		private void checkEditClientIsBlocked_CheckedChanged(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
			{
				if (Source != CommentPermissions.Delete)
				{
					activeCheckBox.Checked = false;
					return;
				}
			}

			if (!SelectedId.HasValue && Source == CommentPermissions.Delete)
			{
				return;
			}

			if (isClientBlocked || activeCheckBox.Properties.AllowGrayed)
			{
				return;
			}

			// The splash covers dialog setup and is closed before the modal dialog is shown.
			SplashHelper.ShowSplashForm(this, true, true, Resources.LoadingData, null, false, false, ParentFormState.Unlocked);

			//Open the dialogue to block.
			using (CommentDialog dialog = new CommentDialog())
			{
				// isBlockChangePending, set after a successful block or unblock, chooses between
				// the two titles.
				dialog.Text = isBlockChangePending ? Resources.BlockingClientTitleGestionClients : Resources.BlockingClientTitle;

				// The preset comment depends on the direction of the change; a null resource falls
				// back to an empty string.
				string comment = activeCheckBox.Checked ? ResourceStrings.GetString2(273707) : ResourceStrings.GetString2(311603);
				dialog.SetCommentType(ButtonComments.TypeComment.Comment);
				dialog.SetFormattedText(comment ?? "");

				SplashHelper.CloseSplash(true);

				if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
				{
					// Is not Saved, is for newClient, but the user has clicked de blocked button
					if (!SelectedId.HasValue)
					{
						return;
					}

					string strings = dialog.GetFormattedText();

					SplashHelper.ShowSplashForm(this, true, true, Resources.LoadingData, Resources.SavingChanges, false, false, ParentFormState.Unlocked);

					// The checkbox state after the change decides the call: checked blocks,
					// unchecked unblocks. Both calls send the dialog text with the current user,
					// the current time and the CustomerCharacterization origin.
					if (activeCheckBox.Checked)
					{
						clientService.BlockClients(new[] { SelectedId.Value }, new ClientInternalCommentDTO
						{
							Origin = LocationType.CustomerCharacterization,
							Date = DateTime.Now,
							EmployeeId = UserAuthenticator.CurrentUserId,
							Text = strings
						});
					}
					else
					{
						clientService.UnBlockClients(new[] { SelectedId.Value }, new ClientInternalCommentDTO
						{
							Origin = LocationType.CustomerCharacterization,
							Date = DateTime.Now,
							EmployeeId = UserAuthenticator.CurrentUserId,
							Text = strings
						});
					}

					SplashHelper.CloseSplash(true);

					isBlockChangePending = activeCheckBox.Checked;

					return;
				}

				// Cancel or close the dialog doesn´t block the client
				SetActiveChecked(!activeCheckBox.Checked);
			}
		}

		/// <summary>
		/// Runs before the check state changes: a new value that parses to 0 is replaced by the old
		/// one unless Source is CommentPermissions.Delete, so outside that mode the user cannot
		/// clear the box.
		/// </summary>
		private void checkEditClientIsBlocked_CheckStateChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if (int.Parse(e.NewValue.ToString()) == 0)
			{
				if (this.Source != CommentPermissions.Delete)
				{
					e.NewValue = e.OldValue;
				}
			}
		}

		/// <summary>
		/// Passes every selected grid id at once; with no selection nothing opens.
		/// </summary>
		private void BarButtonCurrentDocuments_ItemClick(object sender, ItemClickEventArgs e)
		{
			var checkedClients = this.reportGrid.SelectedIds.ToArray();

			if (checkedClients.Length == 0)
			{
				return;
			}

			ExpressDocumentHelper.SelectClientDocuments(checkedClients, this);
		}

		/// <summary>
		/// Does nothing without a selected client, otherwise opens the settings dialog for that
		/// client id, closing the splash once the dialog is constructed.
		/// </summary>
		private void barButtonBlockClient_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!SelectedId.HasValue)
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, Resources.LoadingData, null, false, false, ParentFormState.Unlocked);

			using (BlankRequisitionSettingsForm dialog = new BlankRequisitionSettingsForm(SelectedId.Value))
			{
				SplashHelper.CloseSplash(true);

				var dialogResult = WinFormsHelpers.ShowDialogTracked(dialog, this);
			}
		}

		private void loadComments_Click(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, Resources.LoadingData, Resources.SearchingClients, false, false, ParentFormState.Unlocked);

			// A fresh ClientService is created for this load and disposed when the using block
			// ends.
			using (ClientService service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
			{
				Client cl = service.GetByIdEntity(SelectedId.Value);

				// The panel is cleared first so comments from a previously viewed client do not
				// remain.
				this.actionPanel.ClearComments();

				// Billing comments
				var billingComments = cl.BillingComments.OrderBy(c => c.Date).ToList();
				// Billing comments are shown oldest first, sorted by Date.
				this.actionPanel.SetComments(billingComments, false);

				// Requisition comments
				this.actionPanel.SetField(ResourceStrings.GetString2(304687), cl.RequisitionsComment);

				// Order entry alert
				this.actionPanel.SetField(ResourceStrings.GetString2(281691), cl.OrderEntryAlert);

				// Statement comment
				this.actionPanel.SetField(ResourceStrings.GetString2(304726), cl.StatementsComment);

				// Invoices comment
				this.actionPanel.SetField(ResourceStrings.GetString2(304761), cl.InvoicesComment);

				// Other billing comment
				this.actionPanel.SetField(ResourceStrings.GetString2(281722), cl.OtherComment);

				// The badge is refreshed only after every field is filled, so it reflects the
				// loaded values.
				this.actionPanel.RefreshBadge();
				SplashHelper.CloseSplash(true);
			}
		}

		/// <summary>
		/// Does nothing without a selected client.
		/// </summary>
		private void barButtonItemSaveComments_ItemClick(object sender, EventArgs e)
		{
			if (!SelectedId.HasValue)
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, Resources.LoadingData, Resources.SavingChanges, false, true, ParentFormState.Unlocked);

			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ClientService>())
			{
				// The DTO carries only Id and the five comment fields, read from the panel with
				// the keys loadComments used to fill them.
				var clientSend = new ClientDTO
				{
					Id = SelectedId.Value,

					RequisitionsComment = this.actionPanel.GetFieldValue(ResourceStrings.GetString2(304687)),
					OrderEntryAlert = this.actionPanel.GetFieldValue(ResourceStrings.GetString2(281691)),
					StatementsComment = this.actionPanel.GetFieldValue(ResourceStrings.GetString2(304726)),
					InvoicesComment = this.actionPanel.GetFieldValue(ResourceStrings.GetString2(304761)),
					OtherComment = this.actionPanel.GetFieldValue(ResourceStrings.GetString2(281722)),
				};

				// CollectInternalComments runs on the DTO before the service call.
				CollectInternalComments(clientSend);

				// Sends the assembled DTO, including what CollectInternalComments added, in one
				// call.
				service.UpdateComments(clientSend);

				SplashHelper.CloseSplash(true);
			}
		}

		#endregion Methods

	}
}
