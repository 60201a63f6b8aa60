/*
 * Clears the contact editor, flags missing required and recommended fields, and lets the user edit
 * which employers, physicians, patients, clients, attorneys and salesmen are linked to the
 * selected contact. Each edit handler follows the same order: it returns at once when no contact
 * is selected, shows a splash while the relation dialog is built, loads the current linked ids
 * from the contact service, and opens the dialog modally. Only when the dialog closes with OK does
 * it save the chosen ids through the service, copy them into the matching id list field and show
 * their count on the matching quantity button. ResetForm empties these id lists and zeroes the
 * button counts together.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraSplashScreen;

using LIS.Express.AccessDbRelation.Physicians;

using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class ContactEditForm : GridForm
    {
        /// <summary>
        /// Returns every input, relation id list and quantity button count to empty so the form can
        /// start on a new contact; it takes event handler arguments but reads neither of them.
        /// </summary>
        private void ResetForm(object sender, EventArgs e)
        {
            this.codeEdit.Clear();
            this.lastNameEdit.Clear();
            this.firstNameEdit.Clear();
            this.middleNameEdit.Clear();
            this.nickNameEdit.Clear();
            this.birthDateAge.Clear();
            this.genderCombo.EditValue = null;
            this.departmentEdit.Clear();
            this.anniversaryDate.EditValue = null;
            this.jobTitleEdit.Clear();
            this.phoneEdit.Clear();
            this.mobileEdit.Clear();
            this.faxEdit.Clear();
            // Email and comments use their own clear methods, while the plain text boxes use Clear. Gender and
            // anniversary are set to null so that no value stays selected.
            this.emailEdit.ClearText();
            this.addressControl.ClearAll();
            this.comments.ClearComments();
            // The id lists are cleared here, while the edit handlers below replace them with new
            // lists; either way they end up matching the button counts zeroed just after them.
            this.employerIds.Clear();
            this.physicianIds.Clear();
            this.patientIds.Clear();
            this.clientIds.Clear();
            this.attorneyIds.Clear();
            this.salesmanIds.Clear();
            this.referenceLabIds.Clear();
            this.locationIds.Clear();
            this.departmentIds.Clear();
            // The handlers below show that extraQuantityButton4 counts physicians,
            // extraQuantityButton3 counts patients and extraQuantityButton6 counts salesmen;
            // setting each count to 0 keeps the buttons in step with the lists cleared above.
            this.employersButton.SelectedAmount = 0;
            this.extraQuantityButton4.SelectedAmount = 0;
            this.extraQuantityButton3.SelectedAmount = 0;
            this.clientsButton.SelectedAmount = 0;
            this.attorneysButton.SelectedAmount = 0;
            this.extraQuantityButton6.SelectedAmount = 0;
            this.labQuantityButton.SelectedAmount = 0;
            this.locationQuantityButton.SelectedAmount = 0;
            this.departmentQuantityButton.SelectedAmount = 0;
        }
        /// <summary>
        /// Marks empty fields on the form and records the outcome in state. A missing mobile or
        /// phone number is a warning with the recommended-field message, and a missing first name,
        /// last name or code is an error with the required-field message. The flags are only set to
        /// true here and never cleared, so the caller's state keeps results from earlier checks.
        /// For example, with only the phone empty, HasWarnings becomes true and HasErrors keeps
        /// whatever value it already had.
        /// </summary>
        private void ValidateRequiredFields(ValidationState state)
        {
            // Phone and mobile are tested through Value, while the name and code boxes are tested
            // through Text; a null or empty string counts as missing.
            if (string.IsNullOrEmpty(this.mobileEdit.Value))
            {
                // Recommended fields pass ReviewStage.Approved and set HasWarnings, while the
                // required fields below pass ReviewStage.Submitted and set HasErrors.
                SetFieldError(
                  this.mobileEdit,
                  ReviewStage.Approved,
                  LIS.Properties.Resources.RecommendedFieldMessage,
                  ErrorIconAlignment.MiddleRight);
                state.HasWarnings = true;
            }

            if (string.IsNullOrEmpty(this.phoneEdit.Value))
            {
                SetFieldError(
                  this.phoneEdit,
                  ReviewStage.Approved,
                  LIS.Properties.Resources.RecommendedFieldMessage,
                  ErrorIconAlignment.MiddleRight);
                state.HasWarnings = true;
            }

            // All three required fields are checked with no early return, so every empty one gets
            // its own marker rather than only the first.
            if (string.IsNullOrEmpty(this.firstNameEdit.Text))
            {
                SetFieldError(
                  this.firstNameEdit,
                  ReviewStage.Submitted,
                  LIS.Properties.Resources.RequiredFieldMessage,
                  ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.lastNameEdit.Text))
            {
                SetFieldError(
                  this.lastNameEdit,
                  ReviewStage.Submitted,
                  LIS.Properties.Resources.RequiredFieldMessage,
                  ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(this.codeEdit.Text))
            {
                SetFieldError(
                  this.codeEdit,
                  ReviewStage.Submitted,
                  LIS.Properties.Resources.RequiredFieldMessage,
                  ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }
        }
        /// <summary>
        /// Lets the user choose the employers linked to the selected contact and saves that choice.
        /// It does nothing when no contact is selected, because every service call here needs the
        /// contact's id.
        /// </summary>
        private void EditEmployers(object sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            // The splash covers only the building of the dialog and is closed right after, before
            // the current links are loaded from the service.
            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(292254),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // The relation starts from the employer ids the service currently links to this
            // contact, so the dialog begins from the stored links.
            var employerRelation = new EmployerRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService.GetEmployers(this.SelectedId.Value).ToList()
            };
            // The returned engine is kept so the user's final selection can be read from it after
            // the modal dialog closes.
            var relationEngine = relationDialog.ShowBrowserForSource<EmployerDTO, EmployerEditForm>(
              employerRelation,
              ResourceStrings.GetString2(17943),
              DelegateCache.Instance.SortEmployers,
              false
            );

            // Any result other than OK leaves the stored links, employerIds and the button count
            // untouched.
            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                // The service is updated before the local list and count, so if UpdateEmployer
                // throws, the field and the button keep their old values.
                var selectedEmployers = relationEngine.GetIds();
                this.contactService.UpdateEmployer(this.SelectedId.Value, selectedEmployers);
                this.employerIds = selectedEmployers.ToList();
                // The button shows how many employers are now linked; for example, choosing three
                // employers sets it to 3.
                this.employersButton.SelectedAmount = selectedEmployers.Count();
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Follows the same flow as EditEmployers for physicians, using PhysicianAccessDbRelation
        /// and the physician sort order, and shows the count on extraQuantityButton4.
        /// </summary>
        private void EditPhysicians(object sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(292297),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // The physician ids currently linked to the contact, as returned by the service, seed
            // the dialog.
            var physicianRelation = new PhysicianAccessDbRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService.GetPhysicians(this.SelectedId.Value).ToList()
            };
            var relationEngine = relationDialog.ShowBrowserForSource<PhysicianDTO, ContactFilterBuilder>(
              physicianRelation,
              ResourceStrings.GetString2(18080),
              DelegateCache.Instance.SortPhysicians,
              false
            );

            // Cancelling leaves the stored physician links, physicianIds and the count as they
            // were.
            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                // The selection is saved first and then mirrored into physicianIds and
                // extraQuantityButton4, which ResetForm zeroes along with the list.
                var selectedPhysicians = relationEngine.GetIds();
                this.contactService.UpdatePhysician(this.SelectedId.Value, selectedPhysicians);
                this.physicianIds = selectedPhysicians.ToList();
                this.extraQuantityButton4.SelectedAmount = selectedPhysicians.Count();
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Follows the same flow for patients, ordered by person name, with the count shown on
        /// extraQuantityButton3.
        /// </summary>
        private void EditPatients(
          object sender,
          EventArgs e
        )
        {
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(292342),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            var patientRelation = new PatientRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService
                  .GetPatients(this.SelectedId.Value)
                  .ToList()
            };
            var relationEngine = relationDialog.ShowBrowserForSource<PatientDto, PatientForm>(
              patientRelation,
              ResourceStrings.GetString2(18050),
              DelegateCache.Instance.OrderPersonsByName,
              false
            );

            // Only an OK result saves anything; otherwise patientIds keeps its earlier contents.
            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                // One id sequence feeds the service update, the patientIds copy and the button
                // count.
                var selectedPatients = relationEngine.GetIds();
                this.contactService.UpdatePatient(
                  this.SelectedId.Value,
                  selectedPatients
                );
                this.patientIds = selectedPatients.ToList();
                this.extraQuantityButton3.SelectedAmount =
                  selectedPatients.Count();
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Follows the same flow for clients, which the dialog lists as ClientSummary rows ordered
        /// by code; the count goes on clientsButton.
        /// </summary>
        private void EditClients(object sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(286323),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            var clientRelation = new ClientRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService.GetClients(this.SelectedId.Value).ToList()
            };
            var relationEngine = relationDialog.ShowBrowserForSource<ClientSummary, ClientEditForm>(
              clientRelation,
              ResourceStrings.GetString2(17756),
              DelegateCache.Instance.OrderEntitiesByCode,
              false
            );

            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                // The stored client links, clientIds and clientsButton are updated in that order
                // from the single selection read here.
                var selectedClients = relationEngine.GetIds();
                this.contactService.UpdateClient(this.SelectedId.Value, selectedClients);
                this.clientIds = selectedClients.ToList();
                this.clientsButton.SelectedAmount = selectedClients.Count();
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Follows the same flow for attorneys, sorted with OrderAttorneys, with the count shown on
        /// attorneysButton.
        /// </summary>
        private void EditAttorneys(object sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(292383),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            // As in the other handlers, the relation pairs the contact's id with the attorney ids
            // currently linked to it.
            var attorneyRelation = new AttorneyRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService.GetAttorneys(this.SelectedId.Value).ToList()
            };
            var relationEngine = relationDialog.ShowBrowserForSource<AttorneyDTO, IPartyFilter>(
              attorneyRelation,
              ResourceStrings.GetString2(17675),
              DelegateCache.Instance.OrderAttorneys,
              false
            );

            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                var selectedAttorneys = relationEngine.GetIds();
                this.contactService.UpdateAttorney(this.SelectedId.Value, selectedAttorneys);
                this.attorneyIds = selectedAttorneys.ToList();
                this.attorneysButton.SelectedAmount = selectedAttorneys.Count();
                SplashHelper.CloseSplash(true);
            }
        }
        /// <summary>
        /// Follows the same flow for salesmen, with the count shown on extraQuantityButton6, which
        /// ResetForm also zeroes.
        /// </summary>
        private void EditSalesmen(object sender, EventArgs e)
        {
            if (!this.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(
              this,
              true,
              true,
              ResourceStrings.GetString2(14725),
              ResourceStrings.GetString2(292426),
              false,
              false,
              ParentFormState.Unlocked
            );

            var relationDialog = new RelationDialog();
            SplashHelper.CloseSplash(true);
            var salesmanRelation = new SalesmanRelation
            {
                Id = this.SelectedId.Value,
                ListIds = this.contactService.GetSalesmen(this.SelectedId.Value).ToList()
            };
            var relationEngine = relationDialog.ShowBrowserForSource<SalesmanDTO, SalesmanForm>(
              salesmanRelation,
              ResourceStrings.GetString2(292467),
              DelegateCache.Instance.OrderSalesmen,
              false
            );

            // On any result but OK, nothing is saved and salesmanIds stays as it was.
            if (WinFormsHelpers.ShowDialogTracked(relationDialog, this)
                ==
                System.Windows.Forms.DialogResult.OK)
            {
                SplashHelper.ShowSplashForm(
                  this,
                  true,
                  true,
                  ResourceStrings.GetString2(14725),
                  ResourceStrings.GetString2(245014),
                  false,
                  false,
                  ParentFormState.Unlocked
                );
                // Saving through UpdateSalesman comes before updating salesmanIds and the button,
                // the same order every other relation handler uses.
                var selectedSalesmen = relationEngine.GetIds();
                this.contactService.UpdateSalesman(this.SelectedId.Value, selectedSalesmen);
                this.salesmanIds = selectedSalesmen.ToList();
                this.extraQuantityButton6.SelectedAmount =
                  selectedSalesmen.Count();
                // Closes the save splash only after the new count is shown; the splash opened
                // before the dialog was already closed earlier in the method.
                SplashHelper.CloseSplash(true);
            }
        }
    }
}
