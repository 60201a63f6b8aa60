/*
 * Gates and shows confirmation and warning dialogs for the billing screens, with each kind of
 * dialog keyed by one ItemStyle flag. It first reads a saved bit mask of allowed notifications. If
 * the flag is absent from the mask, the call returns the caller's default result without showing
 * anything. If the flag is present, the matching resource message is shown through MessageDialogs.
 * A local disableNotification value, passed by reference, then decides whether that flag is
 * removed from the mask and saved, so that later calls for it skip straight to the default.
 */
using System;
using System.Drawing;

#region UsingDirectives
using LIS.Properties;
using System.Windows.Forms;
#endregion UsingDirectives

namespace App.Billing
{
    internal class NotificationDialogs
    {
        /// <summary>
        /// Returns the dialog's result when a dialog is shown, and defaultResult otherwise.
        /// messageParameters reach the dialogs only in the folder-close, patient lookup, address
        /// and billing cases.
        /// </summary>
        internal static DialogResult ShowNotification(ItemStyle notification, DialogResult defaultResult, Point? location, Form form, params object[] messageParameters)
        {
            #region FolderNotificationsEnumValuesValidationCheck
            // The stored setting is a uint reinterpreted as ItemStyle flags. Because HasFlag is
            // used, a zero value such as ItemStyle.None always counts as present.
            ItemStyle allowedNotifications = (ItemStyle)Settings.Default.AllowedNotifications;
            if (!allowedNotifications.HasFlag(notification))
            {
                return defaultResult;
            }
            #endregion FolderNotificationsEnumValuesValidationCheck

            // Starts true so that the finally block clears the flag unless something sets it to
            // false. It is passed by ref to each dialog call, so the value left after that call is
            // what decides.
            var disableNotification = true;
            try
            {
                #region ShowMessage

                switch (notification)
                {
                    // These values show no dialog. The switch breaks, finally runs with
                    // disableNotification still true and clears their bits from the mask, and
                    // defaultResult is returned.
                    case ItemStyle.None:
                    case ItemStyle.Filterable:
                    case ItemStyle.All:
                        break;

                    #region FolderCloseNotifications

                    case ItemStyle.Visible:
                        return MessageDialogs.ShowMessage(() => Resources.UpdateConfirmationQuestion, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);
                    case ItemStyle.Enabled:
                        return MessageDialogs.ShowMessage(() => Resources.EntityUnsavedChanges, location, ref disableNotification, ReviewStage.Approved, MessageBoxButtons.YesNo, "", form, messageParameters);
                    case ItemStyle.Editable:
                        return MessageDialogs.ShowMessage(() => Resources.RecordUpdatedByOtherUserWhileEditing, location, ref disableNotification, ReviewStage.Approved, MessageBoxButtons.OKCancel, "", form, messageParameters);
                    case ItemStyle.Required:
                        return MessageDialogs.ShowMessage(() => Resources.EmptyFieldsWarning, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);

                    #endregion FolderCloseNotifications

                    #region PatientLookup

                    case ItemStyle.Sortable:
                        return MessageDialogs.ShowMessage(() => Resources.DestinationQuestionAdd, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);
                    case ItemStyle.Groupable:
                        return MessageDialogs.ShowMessage(() => Resources.ClearPatientSelection, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);

                    #endregion PatientLookup

                    #region Addresses

                    case ItemStyle.Resizable:
                        return MessageDialogs.ShowMessage(() => Resources.RevertConfirmation, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);

                    #endregion Addresses

                    #region BillingInformation

                    case ItemStyle.Hideable:
                        return MessageDialogs.ShowMessage(() => Resources.InvalidPatientAddressForBilling, location, ref disableNotification, ReviewStage.Approved, MessageBoxButtons.YesNo, "", form, messageParameters);
                    case ItemStyle.Exportable:
                        return MessageDialogs.ShowMessage(() => Resources.UpdateBillingInfoAlert, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, messageParameters);

                    #endregion BillingInformation

                    #region DefaultDocumentViewer

                    // Unlike the cases above, this call does not pass messageParameters.
                    case ItemStyle.Movable:
                        return MessageDialogs.ShowMessage(() => Resources.ClosingOrderAlert, location, ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form);

                    #endregion DefaultDocumentViewer

                    #region AOE

                    // These cases use a ShowMessage overload that takes the text directly rather
                    // than a lambda and ignores both location and messageParameters. Only the AOE
                    // pair supplies a caption.
                    case ItemStyle.Printable:
                    case ItemStyle.Searchable:
                        return MessageDialogs.ShowMessage(Resources.AOENotificationDescription, default(Point?), ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, Resources.AOENotificationCaption, form, null, null, "", "", "", "", SwitchState.Off);

                    #endregion AOE

                    #region TestValidations

                    case ItemStyle.Pinnable:
                        return MessageDialogs.ShowMessage(Resources.RemoveTestValidation, default(Point?), ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, null, null, "", "", "", "", SwitchState.Off);
                    #endregion TestValidations

                    #region Documents

                    case ItemStyle.Summarizable:
                        return MessageDialogs.ShowMessage(Resources.DocumentRemoveAlert, default(Point?), ref disableNotification, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", form, null, null, "", "", "", "", SwitchState.Off);

                    #endregion Documents

                    // Setting the value to false before throwing keeps an unrecognized flag in the
                    // saved mask, since finally would otherwise clear it.
                    default:
                        disableNotification = false;
                        throw new InvalidOperationException();
                }

                #endregion ShowMessage
            }
            finally
            {
                // Runs after the dialog's return value is computed, and also when a dialog call
                // throws. Example: the mask holds Visible and Enabled, and a Visible dialog leaves
                // the value true. The saved mask then keeps only Enabled, so the next Visible
                // request returns defaultResult at once.
                if (disableNotification)
                {
                    #region FolderNotificationsDefaultResultUpdate
                    Settings.Default.AllowedNotifications = (uint)allowedNotifications & ~(uint)notification;
                    // Writes the updated mask to the application settings store so the cleared bit
                    // outlasts the current process.
                    Settings.Default.Save();
                    #endregion FolderNotificationsDefaultResultUpdate
                }
            }

            // Reached only through the cases that break out of the switch.
            return defaultResult;
        }

        /// <summary>
        /// Passes a null location to the full overload and otherwise forwards every argument
        /// unchanged.
        /// </summary>
        internal static DialogResult ShowNotification(ItemStyle notification, DialogResult defaultResult, Form form, params object[] messageParameters)
        {
            return ShowNotification(notification, defaultResult, default(Point?), form, messageParameters);
        }
    }
}
