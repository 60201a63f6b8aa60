/*
 * Asks the call service for the ids of pending calls when ConfirmAction's delegate is awaited,
 * stores them, and reports whether any exist; Resolve then returns that stored data, or null
 * before the first run.
 */
using LIS.Services.Notifications;
using MIVITIX.Core.BusinessLogic.Services.Rules.Calls;
using MIVITIX.LIS.Environment;
using System;
using System.Threading.Tasks;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System.Linq;

namespace App.Billing
{
    internal class PendingCallNotification : ObservableNotifier<PendingCallData>
    {
        private PendingCallData m_Notification;

        public override NotificationType Type => NotificationType.PendingCall;

        public override Func<Task<bool>> ConfirmAction
        {
            get => async () =>
                       {
                           // A fresh service instance is created for each run and disposed when
                           // the delegate ends, after ToList has already copied the ids.
                           using var callService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<CallService>();

                           this.m_Notification = new PendingCallData()
                                                     {
                                                         PendingCallIds = await Task.Run(() => callService.GetPendingCallIds().ToList())
                                                     };
                           return this.m_Notification.PendingCallIds.Any();
                       };
        }

        public override TNotification Resolve<TNotification>() => m_Notification as TNotification;
    }
}
