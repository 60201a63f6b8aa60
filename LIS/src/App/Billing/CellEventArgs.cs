using System;

namespace App.Billing
{
    /// <summary>
    /// Arguments of a grid cell action (ExpressMasterGridControl.CellActionHandler, the summary
    /// panel's SelectionChanged2); its handlers read nothing from it.
    /// </summary>
    internal class CellEventArgs : EventArgs
    {
    }
}
