/*
 * Shows the application's modal message dialog through a set of ShowMessage overloads. Each
 * overload feeds the first one, which takes the full parameter list. That method fills format
 * placeholders and picks an icon and caption heading from the review stage. It then builds a
 * MessageDialog2 and places it at a given point or centres it on its parent. Overloads taking an
 * expression turn it into a resource name and load the text from the resources. Overloads without
 * a ref flag pass a local that is thrown away after the call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Utils;

namespace App.Billing
{
    internal static class MessageDialogs
    {
        /// <summary>
        /// The ref flag both sets whether the check box is shown and receives its checked state
        /// after the dialog closes. The caller's variable is overwritten on return.
        /// </summary>
        internal static DialogResult ShowMessage(string message, Point? location, ref bool checkBoxChecked, ReviewStage stage = ReviewStage.Submitted, MessageBoxButtons buttons = MessageBoxButtons.OK, string title = "", Form owner = null, Action<IEnumerable<int>> callback = null, IEnumerable<int> ids = null, string actionText = "", string customText1 = "", string customText2 = "", string customText3 = "", SwitchState
            switchState = SwitchState.Off, params Object[] args)
        {
            // The splash screen is closed first so it cannot cover the modal dialog.
            SplashHelper
                .CloseSplash(false);

            if (message != null)
            {
                // Formatting runs only when args are given. For example, "Order {0} failed" with
                // args 42 becomes "Order 42 failed". A placeholder index beyond the args makes
                // String.Format throw.
                if (args != null && args.Length > 0)
                {
                    message = String.Format(message,
                        args);
                }
            }

            // A user title goes on its own line under the stage heading. For example, "Save" with
            // Draft gives LISCaption, a line break, CaptionInformation, a line break, then "Save".
            // An empty title adds no line.
            if (!string.IsNullOrWhiteSpace(title))
            {
                title = "\n" + title;
            }

            Icon icon = SystemIcons.Error;
            // A stage not listed here keeps the Error icon, and its title gets no caption prefix.
            switch (stage)
            {
                case ReviewStage.Draft:
                    icon = SystemIcons.Information;
                    title = Resources.LISCaption + "\n" + Resources.CaptionInformation + title;
                    break;
                case ReviewStage.Approved:
                    icon = SystemIcons.Warning;
                    title = Resources.LISCaption + "\n" + Resources.CaptionWarning + title;
                    break;
                case ReviewStage.Submitted:
                    icon = SystemIcons.Error;
                    title = Resources.LISCaption + "\n" + Resources.CaptionAlert + title;
                    break;
                case ReviewStage.Rejected:
                    icon = SystemIcons.Question;
                    title = Resources.LISCaption + "\n" + Resources.CaptionQuestion + title;
                    break;
                case ReviewStage.Deleted:
                    // The icon is built from a 32 by 32 resource image rather than a system icon.
                    icon = new Icon(Resources.RedHand31, 32, 32);
                    title = Resources.LISCaption + "\n" + Resources.CaptionHold + title;
                    break;
            }

            // actionText wins when present. Otherwise customText2 becomes this caption, which is
            // how the customText overload, passing a null actionText, gets its second text shown.
            var caption = string.IsNullOrEmpty(actionText)
                ? customText2
                : actionText;

            var frm = new MessageDialog2(
                title,
                message,
                buttons,
                icon, customText1,
                caption,
                customText3,
                callback,
                ids,
                switchState
            )
            {
                CheckBoxVisible = checkBoxChecked
            };

            // A given point is used as the top-left corner of the form in screen coordinates.
            // Without one, the form is centred on its parent.
            if (location != null)
            {
                frm.StartPosition = FormStartPosition.Manual;
                frm.Left = location.Value.X;
                frm.Top = location.Value.Y;
            }
            else
            {
                frm.StartPosition = FormStartPosition.CenterParent;
            }

            DialogResult ahc = frm.ShowOwnedDialog(owner);
            // The state is read from the form after the modal call returns, so it reflects what
            // the user left checked.
            checkBoxChecked = frm.CheckBoxChecked;
            return ahc;
        }

        /// <summary>
        /// For dialogs with three custom texts. The check box is hidden and its state is discarded.
        /// </summary>
        internal static DialogResult ShowMessage(string message, 
            string customText1, 
            string customText2, 
            string customText3,
            ReviewStage stage = ReviewStage.Submitted,
            MessageBoxButtons buttons = MessageBoxButtons.OK,
            string title = "",
            Form owner = null, 
            SwitchState switchState = SwitchState.Off)
        {
            bool isTempFix = false;
            return ShowMessage(message, null, ref isTempFix, stage,
                buttons,
                title, owner, null, null, 
                null,
                customText1, 
                customText2, 
                customText3,
                switchState);
        }

        /// <summary>
        /// Private variant that takes a location and format args but no check box.
        /// </summary>
        private static DialogResult ShowMessage(string message, Point? location, ReviewStage stage = ReviewStage.Submitted, MessageBoxButtons buttons = MessageBoxButtons.OK, string title = "", Form owner = null, params Object[] args)
        {
            bool isTempFix = false;
            return ShowMessage(message, location, ref isTempFix, stage, buttons,
                title, owner, null, null, 
                null,"","","",SwitchState.Off,args);
        }

        /// <summary>
        /// The expression only names a resource, and the text is looked up by that name. If no
        /// resource matches, ResourceManager returns null, and formatting is then skipped.
        /// </summary>
        internal static DialogResult ShowMessage(Expression<Func<string>> resourceExpression, Point? location, ref bool checkBoxChecked, ReviewStage stage = ReviewStage.Submitted, MessageBoxButtons buttons = MessageBoxButtons.OK, string title = "", Form owner = null, params Object[] args)
        {
            return ShowMessage(Resources.ResourceManager.GetString(MIVITIX.Core.BusinessLogic.Utils.StringHelpers.GetLambdaName(resourceExpression)), location, ref checkBoxChecked, stage, buttons,
                title, owner, null, null, 
                null,"","","",SwitchState.Off,args);
        }

        /// <summary>
        /// Private expression variant that resolves the text and forwards to the location-and-args
        /// overload.
        /// </summary>
        private static DialogResult ShowMessage(Expression<Func<string>> resourceExpression, Point? location, ReviewStage stage = ReviewStage.Submitted, MessageBoxButtons buttons = MessageBoxButtons.OK, string title = "", Form owner = null, params Object[] args)
        {
            return ShowMessage(Resources.ResourceManager.GetString(MIVITIX.Core.BusinessLogic.Utils.StringHelpers.GetLambdaName(resourceExpression)), location, stage, buttons,
                    title, owner, args);
        }

        /// <summary>
        /// No location is passed, so the dialog is centred on its parent.
        /// </summary>
        internal static DialogResult ShowMessage(string message, ReviewStage stage = ReviewStage.Submitted, MessageBoxButtons buttons = MessageBoxButtons.OK, string title = "", Form owner = null, params Object[] args)
        {
            return ShowMessage(message, null, stage, buttons, title, owner, args);
        }

        /// <summary>
        /// Always shows an OK button. The callback, the ids and the action caption go to the dialog
        /// along with them.
        /// </summary>
        internal static DialogResult ShowMessage(string message, Action<IEnumerable<int>> callback, IEnumerable<int> ids, string actionText, ReviewStage stage = ReviewStage.Submitted, string title = "", Form owner = null, params Object[] args)
        {
            bool isTempFix = false;
            return ShowMessage(message, null, ref isTempFix, stage, MessageBoxButtons.OK,
                title, owner, 
                callback, ids, 
                actionText, "", "", "",
                SwitchState.Off, args);
        }

        /// <summary>
        /// Public expression form without a location. It reaches the resource lookup through the
        /// private overload above.
        /// </summary>
        internal static DialogResult ShowMessage(
            Expression<Func<string>> resourceExpression,
            ReviewStage stage = ReviewStage.Submitted, 
            MessageBoxButtons buttons = MessageBoxButtons.OK, 
            string title = "", 
            Form owner = null,
            params Object[] args)
        {
            return ShowMessage(
                resourceExpression,
                null,
                stage,
                buttons,
                title,
                owner,
                args);
        }
    }
}
