/*
 * Event data with a writable Cancel flag, false until set; EntityVetoEventArgs extends it.
 */
using System;

namespace App.Billing
{
    internal class VetoEventArgs : EventArgs
    {
        private bool _cancel;

        public VetoEventArgs()
        {
        }

        public bool Cancel
        {
            get => _cancel;
            set => _cancel = value;
        }
    }
}
