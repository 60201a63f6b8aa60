using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.HL7.Impl;
using MIVITIX.LIS.HL7.PracticeFusion;
using NHapi.Base.Model;
using NHapi.Model.V23.Datatype;
using NHapi.Model.V23.Message;
using Xunit;
using ValueType = MIVITIX.LIS.HL7.PracticeFusion.ValueType;

namespace MIVITIX.LIS.HL7.Tests
{
    public class ResultsExporterTests
    {
        private static Order MakeOrder()
        {
            var order = new Order
            {
                CodeValue = "ORD100",
                Status = OrderStatus.Validated,
                OrderDate = new DateTime(2024, 3, 4, 8, 0, 0),
                PatientFirstName = "Ann",
                PatientLastName = "Lee",
                PatientGender = "female",
                PatientMedicalRecordId = "MRN7",
                Patient = new Patient { Code = "P55", BirthDate = new DateTime(1980, 1, 2), SSN = "123456789", Phone = "5551234567" },
                Physicians = new List<Physician> { new Physician { FirstName = "Jo", LastName = "Doc", NPI = "999" } },
                Tests = new List<M2MOrderTest>()
            };
            var panel = AddTest(order, 1, null, "PNL", "Panel", null, null);
            AddTest(order, 2, panel, "GLU", "Glucose", "120", "High");
            AddTest(order, 3, panel, "NA", "Sodium", "140", "Normal");
            return order;
        }

        private static M2MOrderTest AddTest(Order order, int id, M2MOrderTest parent, string code, string name, string result, string flag)
        {
            var test = new M2MOrderTest
            {
                Order = order,
                TestId = id,
                ParentTestId = parent?.TestId,
                Level = parent == null ? 0 : 1,
                Status = TestStatus.Final,
                MeasuringUnit = "mg/dL",
                ReferenceRange = "70-99",
                Test = new Test { Id = id, Code = code, Name = name, Type = TestType.BiologyTest, ResultType = ResultType.Numeric, ResultScale = 0 },
                ValidRun = result == null ? null : new TestRun { Result = result, Flag = flag, ResultEnteredDate = new DateTime(2024, 3, 4, 9, 30, 0) }
            };
            order.Tests.Add(test);
            return test;
        }

        private static string[] Segment(string message, string name) =>
            message.Split('\r').Single(s => s.StartsWith(name + "|")).Split('|');

        [Fact]
        public void Export_WritesPatientOrderAndEachResultWithItsFlag()
        {
            var (fileName, message) = new DefaultORUR01FormatExporter().Export(MakeOrder(), new DateTime(2024, 3, 5));

            Assert.Equal("ORU_R01_ORD100_20240305000000.hl7", fileName);
            var pid = Segment(message, "PID");
            Assert.Equal("P55", pid[2]);
            Assert.Equal("Lee^Ann", pid[5]);
            Assert.Equal("19800102", pid[7]);
            Assert.Equal("F", pid[8]);
            Assert.Equal("ORD100", Segment(message, "ORC")[3]);
            Assert.Equal("Doc^Jo", Segment(message, "ORC")[12].Substring(4));
            Assert.Equal("PNL^Panel", Segment(message, "OBR")[4]);
            // The panel (the section's root) is an observation of its own, with no value.
            var obx = message.Split('\r').Where(s => s.StartsWith("OBX|")).Select(s => s.Split('|')).ToList();
            Assert.Equal(new[] { "PNL^Panel", "GLU^Glucose", "NA^Sodium" }, obx.Select(o => o[3]));
            obx.RemoveAt(0);
            Assert.Equal(new[] { "120", "140" }, obx.Select(o => o[5]));
            Assert.Equal(new[] { "H", "N" }, obx.Select(o => o[8]));
            Assert.All(obx, o => Assert.Equal("F", o[11]));
        }

        [Fact]
        public void Export_OrderWithoutItsPatient_Throws()
        {
            var order = MakeOrder();
            order.Patient = null;

            Assert.ThrowsAny<Exception>(() => new DefaultORUR01FormatExporter().Export(order, DateTime.Today));
        }

        [Fact]
        public void SexPrefixedReferenceRangesLoseTheWholePrefix()
        {
            Assert.Equal("M: 1-5, F: 1-5", LIS2HL7.GetResultUnitReferenceRange("Male,Female1-5"));
            Assert.Equal("F: 1-5, M: 1-5", LIS2HL7.GetResultUnitReferenceRange("Female,Male1-5"));
            Assert.Equal("M: 1-5, F: 1-5, C: 1-5", LIS2HL7.GetResultUnitReferenceRange("Male,Female,Child1-5"));
            Assert.Equal("F: 1-5, M: 1-5, C: 1-5", LIS2HL7.GetResultUnitReferenceRange("Female,Male,Child1-5"));
            Assert.Equal("70-99", LIS2HL7.GetResultUnitReferenceRange("70-99"));
        }

        [Fact]
        public void NumericResultWithADecimalPointIsValidUnderACommaCulture()
        {
            var result = new Result(ValueType.NM, new CE(new ORU_R01()), string.Empty, default(ObservationResultStatus))
            {
                ObservationValue = new Varies(new ORU_R01()) { Data = new NM(new ORU_R01()) { Value = "12.5" } }
            };
            CultureInfo previous = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.True(result.IsValid());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = previous;
            }
        }
    }
}
