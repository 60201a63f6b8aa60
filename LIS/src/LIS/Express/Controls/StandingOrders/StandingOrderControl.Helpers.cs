/*
 * Pushes a standing order's requisition and internal comments into the text control, notifies
 * listeners that requisitions changed, and reports a failed add to the user.
 */
using App.Billing;
using LIS.Express.Core;
using MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;
using System.Linq;
using System.Windows.Forms;

namespace LIS.Express.Controls.StandingOrders
{
    public partial class StandingOrderControl : ExpressControlBase
    {
        private void ApplyComments(StandingOrderDTO order)
        {
            asyncTextControl.SetField(commentsLabelText, order.RequisitionComments);
            // Internal comments are mapped to StandingOrderInternalComment items tagged with this
            // order's Id and shown in ascending date order.
            asyncTextControl.SetComments(from comment in order.InternalComments
                                        select new StandingOrderInternalComment
                                        {
                                            Text = comment.Comment,
                                            Date = comment.CommentTimestamp.GetValueOrDefault(),
                                            StandingOrderId = order.Id,
                                            EmployeeId = comment.EmployeeId
                                        } into comment
                                        orderby comment.Date
                                        select comment, false);
        }

        private void RaiseChanged()
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed.
            this.RequisitionsModified?.Invoke(this, EventArgs.Empty);
        }

        private void ShowAddFailedMessage()
        {
            // Fills the AddEntityFailed format with a resource string and shows it over the parent
            // form.
            MessageDialogs.ShowMessage(string.Format(Properties.Resources.AddEntityFailed, ResourceStrings.GetString2(377303)), ReviewStage.Submitted, MessageBoxButtons.OK, "", base.ParentForm);
        }
    }
}
