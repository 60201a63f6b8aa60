namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas
{
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// One item of a test's ratio formula, linking the owning test to either another test or a
    /// named specimen component.
    /// </summary>
    public class RatioFormulaDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Test Id.
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Gets or sets Formula Item Test Id.
        /// </summary>
        public int? FormulaItemTestId { get; set; }

        /// <summary>
        /// Gets or sets Formula Item Name (when is an Specimen Component).
        /// </summary>
        public string FormulaItemName { get; set; }

        /// <summary>
        /// Gets or sets Ratio formula.
        /// </summary>
        public RatioFormula RatioFormula { get; set; }
    }
}
