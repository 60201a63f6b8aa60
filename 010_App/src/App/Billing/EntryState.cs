namespace App.Billing
{
    /// <summary>
    /// Pending is 0, so a new entry defaults to pending.
    /// </summary>
    internal enum EntryState : int
    {
        Pending = 0,
        Completed = 1,
    }
}
