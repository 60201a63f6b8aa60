/*
 * Moves data between this edit form's controls and a Location entity, resets the form, flags
 * missing required input, and edits the location's linked contacts, instruments, worksheets,
 * employees and departments. The five link handlers share one pattern: load the current linked ids
 * for SelectedId from locationService, let the user change them in a RelationDialog, and on OK
 * save them back through the service. After a save, the handler copies the ids into a local list
 * and shows their count on a quantity button. ClearForm resets those lists and counters together
 * with the text fields, so each counter keeps matching its list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace App.Billing
{
    internal partial class LocationEditForm : GridForm
    {
        /// <summary>
        /// Overwrites each listed property of the given entity with the control's current value;
        /// nothing is saved here. Only the order prefix is trimmed, and the address parts come from
        /// addressControl rather than separate editors.
        /// </summary>
        private void CopyFormToLaboratory(Location location,
            bool isNew)
        {
            location.Code = codeEdit.Text;
            location.Name = nameEdit.Text;
            location.MedicareProvider = medicareProviderEdit.Text;
            location.MedicareSubmitter = medicareSubmitterEdit.Text;
            location.MedicaidProvider = medicaidProviderEdit.Text;
            location.MedicaidSubmitter = medicaidSubmitterEdit.Text;
            location.CLIA = cliaEdit.Text;
            location.NPI = npiEdit.Text;
            location.OtherProviders = otherProvidersEdit.Text;
            location.TaxonomyCode = taxonomyCodeEdit.Text;
            location.MedicareProvider = medicareProviderEdit.Text;
            location.Description = descriptionMemo.Text;
            location.Address = addressControl.Address;
            location.ZipCodeExtra = addressControl.ZipCodeExtra;
            location.CountryId = addressControl.CountryId;
            location.StateId = addressControl.StateId;
            location.CityId = addressControl.CityId;
            location.ZipCodeId = addressControl.ZipCodeId;
            location.Phone = phoneEdit.Value;
            location.Fax = faxEdit.Value;
            location.Email = emailEdit.Text;
            location.FederalId = federalIdEdit.Text;
            // Trimming keeps stray spaces out of the stored prefix, so " AB " is stored as "AB".
            location.OrderPrefix = orderPrefixEdit.Text.Trim();
        }

        /// <summary>
        /// Has an event-handler signature so it can be wired to a control event. It empties every
        /// editor, the address control and the seven local id lists.
        /// </summary>
        private void ClearForm(object sender,
            EventArgs e)
        {
            codeEdit.Clear();
            nameEdit.Clear();
            medicareProviderEdit.Clear();
            medicareSubmitterEdit.Clear();
            medicaidProviderEdit.Clear();
            medicaidSubmitterEdit.Clear();
            cliaEdit.Clear();
            npiEdit.Clear();
            otherProvidersEdit.Clear();
            taxonomyCodeEdit.Clear();
            descriptionMemo.Text = string.Empty;
            phoneEdit.Clear();
            faxEdit.Clear();
            emailEdit.Clear();
            federalIdEdit.Clear();
            addressControl.ClearAll();
            orderPrefixEdit.Clear();
            // commentBox is only redrawn here, and this method does not empty it.
            commentBox.Refresh();
            contactIds.Clear();
            instrumentIds.Clear();
            worksheetIds.Clear();
            employeeIds.Clear();
            departmentIds.Clear();
            pathologistIds.Clear();
            labDirectorPhysicianIds.Clear();
            // Each counter is zeroed along with its list, so a cleared form shows 0 linked items
            // on every button.
            contactsButton.SelectedAmount = 0;
            instrumentsButton.SelectedAmount = 0;
            quantityButtonThree.SelectedAmount = 0;
            employeesButton.SelectedAmount = 0;
            departmentsButton.SelectedAmount = 0;
            pathologistQuantityButton.SelectedAmount = 0;
            labDirectorsButton.SelectedAmount = 0;
        }

        /// <summary>
        /// Records results in the caller's state object instead of returning them. It only ever
        /// sets flags to true, so a flag that is already true stays true. IsNullOrEmpty lets a
        /// whitespace-only value such as "  " pass.
        /// </summary>
        private void ValidateRequiredFields(ValidationState state)
        {
            if (string.IsNullOrEmpty(nameEdit.Text))
            {
                // A missing name or code is an error and sets HasErrors.
                SetFieldError(nameEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            if (string.IsNullOrEmpty(codeEdit.Text))
            {
                SetFieldError(codeEdit, ReviewStage.Submitted, Resources.RequiredFieldMessage,
                    ErrorIconAlignment.MiddleRight);
                state.HasErrors = true;
            }

            // The phone check reads Value rather than Text. An empty phone only sets HasWarnings,
            // so it is flagged but handled less strictly than name and code.
            if (string.IsNullOrEmpty(phoneEdit.Value))
            {
                SetFieldError(phoneEdit, ReviewStage.Approved, Resources.EmptyFieldsWarning,
                    ErrorIconAlignment.MiddleRight);
                state.HasWarnings = true;
            }
        }

        /// <summary>
        /// Does nothing until a location is selected, because every service call below needs
        /// SelectedId.Value. The splash covers only the dialog's construction and is closed before
        /// the current contacts are fetched.
        /// </summary>
        private void EditContacts(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(286362), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                // The relation carries the location id and the currently linked contact ids, so
                // the browser opens with the existing links already selected.
                var relation = new ContactRelation
                {
                    Id = SelectedId.Value,
                    ListIds = locationService.GetContacts(SelectedId.Value).ToList()
                };
                // The returned engine holds the user's selection. The type arguments choose the
                // row type and the form used to edit a contact, and the delegate sets the row
                // order.
                var engine = dialog.ShowBrowserForSource<ContactDTO, ContactEditForm>(relation,
                    ResourceStrings.GetString2(17821), SortDelegateCache.Instance.ApplyContactSorting, false);
                // Only OK saves anything. On cancel, the stored links, contactIds and the counter
                // all keep their previous values.
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    // The service update, the local list and the counter all come from the same
                    // ids. For example, three chosen contacts are saved, give contactIds three
                    // entries, and make the button show 3.
                    var ids = engine.GetIds();
                    // The save runs before the local list and counter change, so they are only
                    // updated after UpdateContacts returns.
                    locationService.UpdateContacts(SelectedId.Value, ids);
                    contactIds = ids.ToList();
                    contactsButton.SelectedAmount = ids.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Follows the same load, select and save flow as EditContacts, applied to the location's
        /// instruments.
        /// </summary>
        private void EditInstruments(object sender, EventArgs e) 
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(265017), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                var relation = new InstrumentRelation
                {
                    Id = SelectedId.Value,
                    ListIds = locationService.GetInstruments(SelectedId.Value).ToList()
                };
                // Instrument rows are ordered by the code-sorting delegate, and InstrumentEditForm
                // is the form used to edit an instrument.
                var engine = dialog.ShowBrowserForSource<InstrumentDTO, InstrumentEditForm>(
                    relation,
                    ResourceStrings.GetString2(17962), SortDelegateCache.Instance.SortInstrumentsByCode, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    var ids = engine.GetIds();
                    locationService.UpdateInstruments(SelectedId.Value, ids);
                    // The same ids feed instrumentIds and the instruments counter, so both reflect
                    // what was just saved.
                    instrumentIds = ids.ToList();
                    instrumentsButton.SelectedAmount = ids.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Applies the same flow to worksheets, using WorksheetForm as the row edit form.
        /// </summary>
        private void EditWorksheets(object sender, EventArgs e)
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(290215), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                var relation = new WorksheetRelation
                {
                    Id = SelectedId.Value,
                    ListIds = locationService.GetWorksheets(SelectedId.Value).ToList()
                };
                var engine = dialog.ShowBrowserForSource<WorksheetDTO, WorksheetForm>(relation,
                    ResourceStrings.GetString2(18350), SortDelegateCache.Instance.SortWorksheets, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    var ids = engine.GetIds();
                    locationService.UpdateWorksheets(SelectedId.Value, ids);
                    worksheetIds = ids.ToList();
                    // The worksheet count is shown on quantityButtonThree, the counter that
                    // ClearForm zeroes together with worksheetIds.
                    quantityButtonThree.SelectedAmount = ids.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Applies the same flow to employees, using EmployeeDto rows and EmployeeDetailsForm for
        /// editing.
        /// </summary>
        private void EditEmployees(object sender, EventArgs e) 
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(290260), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                var relation = new EmployeeRelation
                {
                    Id = SelectedId.Value,
                    ListIds = locationService.GetEmployees(SelectedId.Value).ToList()
                };
                var engine = dialog.ShowBrowserForSource<EmployeeDto, EmployeeDetailsForm>(relation,
                    ResourceStrings.GetString2(17924), SortDelegateCache.Instance.ApplyEmployeeSort, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    var ids = engine.GetIds();
                    locationService.UpdateEmployees(SelectedId.Value, ids);
                    // employeeIds and employeesButton are both set from the saved ids, keeping the
                    // list and its count in step.
                    employeeIds = ids.ToList();
                    employeesButton.SelectedAmount = ids.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// Applies the same flow to departments. The rows are sorted by the form's own
        /// ApplyDepartmentSorting rather than a SortDelegateCache delegate.
        /// </summary>
        private void EditDepartments(object sender, EventArgs e) 
        {
            if (!SelectedId.HasValue) return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(290303), false, false, ParentFormState.Unlocked);
            using (var dialog = new RelationDialog())
            {
                SplashHelper.CloseSplash(true);
                var relation = new DepartmentRelation
                {
                    Id = SelectedId.Value,
                    ListIds = locationService.GetDepartments(SelectedId.Value).ToList()
                };
                // DataGridBindings is passed as the edit form type for department rows.
                var engine = dialog.ShowBrowserForSource<DepartmentDTO, DataGridBindings>(relation,
                    ResourceStrings.GetString2(17857), ApplyDepartmentSorting, false);
                if (WinFormsHelpers.ShowDialogTracked(dialog, this) == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
                        ResourceStrings.GetString2(245014), false, false, ParentFormState.Unlocked);
                    var ids = engine.GetIds();
                    // The service method for departments is UpdateDepartment, singular, unlike the
                    // other four handlers.
                    locationService.UpdateDepartment(SelectedId.Value, ids);
                    departmentIds = ids.ToList();
                    // departmentsButton shows the number of saved department ids, matching
                    // departmentIds.
                    departmentsButton.SelectedAmount = ids.Count();
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
