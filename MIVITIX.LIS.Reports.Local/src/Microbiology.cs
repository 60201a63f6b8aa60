namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// Microbiology result flags (M2MOrderTest.MicroFlag) the epidemiology report counts. Their stored texts are not in
    /// the tree; each reads as its own name.
    /// </summary>
    public static class Microbiology
    {
        public const string Urine_Infection = nameof(Urine_Infection);
    }
}
