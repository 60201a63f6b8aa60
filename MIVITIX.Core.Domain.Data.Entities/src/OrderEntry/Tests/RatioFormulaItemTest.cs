/*
 * Ties a test to one item of a ratio formula. The item has an optional second test and a name of
 * up to 100 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests
{
    public class RatioFormulaItemTest:LISEntity
    {
        public Int32 TestId { get; set; }
        public virtual Test Test { get; set; }

        public Int32? FormulaItemTestId { get; set; }
        public virtual Test FormulaItemTest { get; set; }

        [MaxLength(100)]
        public string FormulaItemName { get; set; }

        public RatioFormula RatioFormula { get; set; }
    }
}
