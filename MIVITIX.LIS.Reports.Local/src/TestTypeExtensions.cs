using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local
{
    /// <summary>
    /// The test kinds the pending results report lists under its default (non-microbiology) column: every kind but the
    /// microbiology ones the worksheets also leave out.
    /// </summary>
    internal static class TestTypeExtensions
    {
        private static readonly TestType[] MicrobiologyTypes = { TestType.Microbiology, TestType.Bacteria, TestType.Fungus, TestType.Antibiotic };

        internal static IEnumerable<TestType> NotMicrobiologyTypes(this Test test) =>
            Enum.GetValues(typeof(TestType)).Cast<TestType>().Where(t => !MicrobiologyTypes.Contains(t));
    }
}
