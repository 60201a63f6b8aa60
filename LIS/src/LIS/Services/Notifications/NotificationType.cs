/*
 * Bit flags naming the notification kinds. Each value is a distinct power of two, so several kinds
 * combine with bitwise OR into one value and are tested by mask or HasFlag.
 */
using System;

namespace LIS.Services.Notifications
{
    [Flags]
    public enum NotificationType
    {
        /// <summary>
        /// None takes bit 1 and is left out of All, so All.HasFlag(None) is false.
        /// </summary>
        None = 1,
        PendingCall = 2,
        ExpiredQCLot = 4,
        FailedOrderTransmission = 8,
        PendingCollectionLetter = 16,
        DelinquentPatient = 32,
        DelinquentClient = 64,
        OrderWithPendingBilling = 128,
        PendingOnlinePayment = 256,
        MissingInfoUpdated = 512,
        FailedRequisitionTransmission = 1024,
        TATViolation = 2048,
        // Every notification (the default of NotificationSetting).
        All = PendingCall | ExpiredQCLot | FailedOrderTransmission | PendingCollectionLetter | DelinquentPatient | DelinquentClient
            | OrderWithPendingBilling | PendingOnlinePayment | MissingInfoUpdated | FailedRequisitionTransmission | TATViolation
    }
}
