using System;

namespace App.Billing
{
    /// <summary>
    /// Arguments of the find-and-edit result events handled by DocumentEditForm; its handlers read
    /// nothing from it.
    /// </summary>
    internal class ResultEventArgs : EventArgs
    {
    }
}
