/*
 * Looks up invoices pending a collection letter each time the ConfirmAction delegate is awaited,
 * keeps the result for Resolve, and returns whether the list is non-empty.
 */
using LIS.Services.Notifications;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
    internal class PendingCollectionLetterNotification : ObservableNotifier<PendingCollectionLetterData>
    {
        private PendingCollectionLetterData m_Notification;

        public override NotificationType Type => NotificationType.PendingCollectionLetter;

        public override Func<Task<bool>> ConfirmAction
        {
            // Each property read builds a new delegate, but all of them write the same field, so
            // the last run to finish decides what Resolve returns.
            get => async () =>
                       {
                           using var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceCollectionLetterService>();

                           this.m_Notification = new PendingCollectionLetterData()
                                                     {
                                                         PendingCollectionLetterIds = await Task.Run(() => invoiceService.GetAllInvoicePendingCollectionLetter().ToList())
                                                     };
                           return this.m_Notification.PendingCollectionLetterIds.Any();
                       };
        }

        /// <summary>
        /// The as cast yields null when TNotification is not compatible with
        /// PendingCollectionLetterData.
        /// </summary>
        public override TNotification Resolve<TNotification>() => this.m_Notification as TNotification;
    }
}
