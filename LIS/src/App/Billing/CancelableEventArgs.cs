/*
 * Event data with a writable Cancel flag, starting false; EntityRelationEventArgs builds on it.
 */
using System;

namespace App.Billing
{
    internal class CancelableEventArgs : EventArgs
    {
        private bool _cancel;

        public CancelableEventArgs()
        {
        }

        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }
    }
}
