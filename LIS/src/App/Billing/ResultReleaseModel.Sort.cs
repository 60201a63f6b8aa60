namespace App.Billing
{
    internal partial class ResultReleaseModel
    {
        /// <summary>
        /// The test's display order (test group sort × 1000 + test sort), copied from
        /// ResultReleaseDTO.Sort by ResultReleaseModelProfile; the release grids sort by it.
        /// </summary>
        public int Sort { get; set; }
    }
}
