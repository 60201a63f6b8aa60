/*
 * Gates employee inserts and updates on a capacity check against maxOnlineUsers, cancelling the
 * save and warning the user when the check fails. After a save, it can offer to register the
 * employee's email as an email destination, with a generated unique code, if no matching
 * destination exists. It also copies weekly schedules field by field between TimeRange and
 * TimeRangeDTO and handles the form's clear, toggle and dialog events. Service objects are created
 * per call and disposed by using blocks, while long-lived services held in fields are released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.MasterFiles.Employees;
using LIS.Properties;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.Transmissions;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing {
    internal partial class EmployeeDetailsForm : EntityEditForm
    {
        private void ValidateInsertAllowed(EntityCancelEventData<EmployeeDetails> e)
        {
            // The service is disposed when the block ends, so each validation opens and releases
            // its own instance.
            using (IEmployeeServices employeeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeServices>())
            {
                // Cancellation is the negation of the capacity check, so a false result from
                // CanBeInsertedUpdated blocks the insert and triggers the warning below.
                e.Cancel = !employeeServices.CanBeInsertedUpdated(maxOnlineUsers, e.Entity.Id);
                if (e.Cancel)
                {
                    MessageDialogs.ShowMessage(() => Resources.ReachedMaximumUserNumber, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
                }
            }
        }

        private void ValidateUpdateAllowed(EntityCancelRequestData<EmployeeDetails> e)
        {
            // Only active employees are checked, so an inactive employee can be saved regardless
            // of the limit and e.Cancel keeps its incoming value.
            if (e.Entity.Active)
            {
                using (IEmployeeServices employeeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EmployeeServices>())
                {
                    e.Cancel = !employeeServices.CanBeInsertedUpdated(maxOnlineUsers, e.Entity.Id);
                }
            }

            // The warning depends on the final e.Cancel value, so it also appears if Cancel was
            // already true on entry for an inactive employee.
            if (e.Cancel)
            {
                MessageDialogs.ShowMessage(() => Resources.ReachedMaximumUserNumber, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
            }
        }

        private void RegisterEmailDestination(EmployeeDetails employee)
        {
            AddEmployeeEmailDestination(employee);
        }

        private void RegisterEmailDestinationOnSave(EmployeeDetails employee)
        {
            AddEmployeeEmailDestination(employee);
        }

        private void AddEmployeeEmailDestination(EmployeeDetails employee)
        {
            // The service is created before the email checks, so the early returns still dispose
            // it through the using block.
            using (IDestinationService destinationService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<DestinationService>())
            {
                // Without an email there is nothing to register, so no destination is created and
                // no prompt is shown.
                if (string.IsNullOrEmpty(employee.Email))
                    return;

                // Any existing email destination matching this address stops the method, which
                // prevents a duplicate for the same address.
                if (destinationService.GetMatch(string.Empty, DestinationType.Email, employee.Email).Any())
                    return;

                string code = string.Format(Resources.FormatClientEmailDestinationCode, employee.Code);
                int index = 1;
                // Probes suffixes from 1 upward until the combined code is unused; for example, if
                // suffixes 1 and 2 already exist, the loop stops at 3.
                while (destinationService.ExistByCode(string.Format(ResourceStrings.GetString2(306619), code, index)))
                {
                    index++;
                }
                // Rebuilds the code with the first free index found by the loop, using the same
                // format as the probe so that the checked code and the stored code match.
                code = string.Format(ResourceStrings.GetString2(306619), code, index);

                // The destination is linked to this employee through its Id and uses the same
                // last-name and first-name text for both name fields.
                DestinationDTO destination = new DestinationDTO
                {
                    Code = code,
                    DestinationName = employee.LastName + ResourceStrings.GetString2(306638) + employee.FirstName,
                    ShortName = employee.LastName + ResourceStrings.GetString2(306638) + employee.FirstName,
                    Email = employee.Email,
                    DestinationType = DestinationType.Email,
                    Employees = new List<int> { employee.Id }
                };

                string message = string.Format(ResourceStrings.GetString2(306645), destination.DestinationType, destination.Email) + Environment.NewLine;
                // Nothing is stored unless the user answers Yes, so declining leaves the
                // destinations unchanged.
                if (MessageDialogs.ShowMessage(Resources.ConfirmAddDestinations + ResourceStrings.GetString2(186524) + Environment.NewLine + message, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this) == DialogResult.Yes)
                {
                    destinationService.Insert(destination);
                }
            }
        }

        private TimeRange ToTimeRange(TimeRangeDTO source)
        {
            // Copies the enabled flag, start and end for each of the seven days; a null source
            // throws before any object is built.
            return new TimeRange
            {
                Monday = source.Monday,
                MondayStart = source.MondayStart,
                MondayEnd = source.MondayEnd,
                Tuesday = source.Tuesday,
                TuesdayStart = source.TuesdayStart,
                TuesdayEnd = source.TuesdayEnd,
                Wednesday = source.Wednesday,
                WednesdayStart = source.WednesdayStart,
                WednesdayEnd = source.WednesdayEnd,
                Thursday = source.Thursday,
                ThursdayStart = source.ThursdayStart,
                ThursdayEnd = source.ThursdayEnd,
                Friday = source.Friday,
                FridayStart = source.FridayStart,
                FridayEnd = source.FridayEnd,
                Saturday = source.Saturday,
                SaturdayStart = source.SaturdayStart,
                SaturdayEnd = source.SaturdayEnd,
                Sunday = source.Sunday,
                SundayStart = source.SundayStart,
                SundayEnd = source.SundayEnd
            };
        }

        private TimeRangeDTO ToTimeRangeDto(TimeRange source)
        {
            // Mirrors ToTimeRange in the opposite direction, so a value converted both ways keeps
            // all twenty-one fields.
            return new TimeRangeDTO
            {
                Monday = source.Monday,
                MondayStart = source.MondayStart,
                MondayEnd = source.MondayEnd,
                Tuesday = source.Tuesday,
                TuesdayStart = source.TuesdayStart,
                TuesdayEnd = source.TuesdayEnd,
                Wednesday = source.Wednesday,
                WednesdayStart = source.WednesdayStart,
                WednesdayEnd = source.WednesdayEnd,
                Thursday = source.Thursday,
                ThursdayStart = source.ThursdayStart,
                ThursdayEnd = source.ThursdayEnd,
                Friday = source.Friday,
                FridayStart = source.FridayStart,
                FridayEnd = source.FridayEnd,
                Saturday = source.Saturday,
                SaturdayStart = source.SaturdayStart,
                SaturdayEnd = source.SaturdayEnd,
                Sunday = source.Sunday,
                SundayStart = source.SundayStart,
                SundayEnd = source.SundayEnd
            };
        }

        private void OnClearClicked(object sender, EventArgs e)
        {
            // Resets each editor to empty, with a few exceptions: the gender and end date become
            // null, the start date defaults to today, and the availability and department editors
            // only cancel pending edits rather than clearing values.
            codeEdit.Clear();
            emailEdit.Clear();
            firstNameEdit.Clear();
            middleNameEdit.Clear();
            codeEdit2.Clear();
            nickNameEdit.Clear();
            genderCombo.EditValue = null;
            credentialsEdit.Clear();
            faxEdit.Clear();
            birthDateAge.Clear();
            salaryEdit.Clear();
            notesEdit.Clear();
            activeCheckBox.Checked = false;
            availabilityEditor.CancelEdit();
            departmentLookup.CancelEdit();
            addressControl.ClearAll();
            phoneEdit.Clear();
            mobileEdit.Clear();
            emailEdit2.Clear();
            cityEdit.Clear();
            startDateEdit.DateTime = DateTime.Today;
            endDateEdit.EditValue = null;
            commentsPanel.SetBadgeVisible(false);
            clientsButton.SelectedAmount = 0;
        }

        private void OnQuantityEnabled(object sender, EventArgs e)
        {
            // Shows the comments adorner and the clients UI manager together; OnQuantityDisabled
            // hides both again.
            commentsPanel.SetAdornerVisible(true);
            clientsButton.ShowUIManager(true);
        }

        private void OnQuantityDisabled(object sender, EventArgs e)
        {
            commentsPanel.SetAdornerVisible(false);
            clientsButton.ShowUIManager(false);
        }

        private void OnProcessRequested(object sender, EventArgs e)
        {
            // Without a RowLimit value, the dialog has no argument to receive, so the method does
            // nothing.
            if (!RowLimit.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (ChangePasswordForm2 dialog = new ChangePasswordForm2(RowLimit.Value))
            {
                // The splash stays visible only while the dialog is being constructed, and it is
                // closed before the modal dialog is shown so that it cannot cover it.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional calls skip services that were never created, and
                // base.Dispose runs for both disposing values.
                components?.Dispose();
                locationServices?.Dispose();
                departmentServices?.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
