/*
 * Event data with a writable Cancel flag, false until a handler sets it.
 */
using System;

namespace App.Billing
{
    internal class CancelRequestEventArgs : EventArgs
    {
        private bool _cancel;

        public CancelRequestEventArgs()
        {
        }

        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }
    }
}
