using System;
using DevExpress.XtraEditors;

namespace App.Billing
{
    /// <summary>
    /// A notification shown in the main window's notification panel, found there by its Name. It
    /// carries the data it was raised with; a later raise under the same name hands the new data
    /// to the control already shown (NotificationRaised) instead of adding a second one.
    /// </summary>
    internal abstract class NotificationControlBase : XtraUserControl
    {
        public abstract string Title { get; set; }

        public abstract string Message { get; set; }

        public abstract string ActionText { get; set; }

        public IdentifierDataBase NotificationInfo { get; set; }

        /// <summary>The user pressed the notification's action.</summary>
        public event EventHandler Acknowledged;

        public event EventHandler<IdentifierDataBase> NotificationRaised;

        protected void OnAcknowledged() => Acknowledged?.Invoke(this, EventArgs.Empty);

        internal void Raise(IdentifierDataBase info)
        {
            NotificationInfo = info;
            NotificationRaised?.Invoke(this, info);
        }
    }
}
