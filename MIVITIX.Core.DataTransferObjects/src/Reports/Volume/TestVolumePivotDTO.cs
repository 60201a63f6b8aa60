/*
 * Flattens one test volume record for pivoting. It carries client, patient and unit names, the
 * order date and amount, the year, an optional month, quarter and week of year, and the test
 * status and type.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume
{
    public class TestVolumePivotDTO : TestVolumeDTO
    {
        public string ClientName { get; set; }
        public string PatientName { get; set; }
        public string UnitName { get; set; }
        public DateTime OrderDate { get; set; }
        public int Amount { get; set; }
        public int? Month { get; set; }
        public int Year { get; set; }
        public TestStatus testStatus { get; set; }
        public TestType testType { get; set; }
        public int? Quarter { get; set; }
        public int? WeekOfYear { get; set; }

    }
}
