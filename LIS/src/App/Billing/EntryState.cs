namespace App.Billing
{
    /// <summary>
    /// Initial is 0, so a new entry defaults to initial.
    /// </summary>
    internal enum EntryState : int
    {
        Initial = 0,
        Loaded = 1,
    }
}
