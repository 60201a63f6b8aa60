/*
 * Pairs a RatioFormula, its math text and the test names it uses with delegates that compute a
 * result from named decimal values.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests.RatioFormulas
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;
    using global::System.Collections.Generic;

    public class RatioConfigurationDTO : LISDTO
    {
        // Math Evaluation
        public Func<Dictionary<string, decimal>, decimal?> BasicEvaluateFunc;

        /// <summary>
        /// Also takes a name-to-string map; its decimal? result allows null, as with
        /// BasicEvaluateFunc.
        /// </summary>
        public Func<Dictionary<string, decimal>, Dictionary<string, string>, decimal?> ComplexEvaluateFunc;

        public Func<Dictionary<string, decimal>, string> StringEvaluateFunc;

        public RatioFormula RatioFormula { get; set; }

        public string MathFormula { get; set; }

        public List<string> FormulaTestsNames { get; set; }
    }
}
