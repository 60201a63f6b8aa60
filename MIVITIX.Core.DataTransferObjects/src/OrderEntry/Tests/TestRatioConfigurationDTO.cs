/*
 * Holds a test's type, ratio formula, names and code, plus a computed label.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    public class TestRatioConfigurationDTO : LISDTO
    {
        public TestType Type { get; set; }

        public RatioFormula RatioFormula { get; set; }

        public string ShortName { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Computed on each read with no empty-code check: ShortName "GLU" with a null Code gives
        /// "GLU - ".
        /// </summary>
        public string DisplayMember => ShortName + " - " + Code;
    }
}
