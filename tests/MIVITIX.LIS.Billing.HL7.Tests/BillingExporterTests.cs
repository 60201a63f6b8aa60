using System;
using System.Linq;
using MIVITIX.LIS.Billing.HL7.Exporter;
using MIVITIX.LIS.Billing.HL7.Model;
using Xunit;

namespace MIVITIX.LIS.Billing.HL7.Tests
{
    public class BillingExporterTests
    {
        private static OrderModel Order()
        {
            var address = new AddressModel { Country = "USA", State = "FL", City = "Miami", ZipCode = "33101", Street = "12 Main St.\nApt 4" };
            return new OrderModel
            {
                Code = "ORD1",
                OrderDate = new DateTime(2024, 3, 1, 8, 30, 0),
                CollectionDate = new DateTime(2024, 3, 2, 9, 0, 0),
                AdvancedBeneficiaryCode = "N",
                AdvancedBeneficiaryCodeDocument = new DocumentModel(),
                Client = new ClientModel { Code = "C01", Name = "North Clinic" },
                Patient = new PatientModel
                {
                    Code = "P100", MedicalRecordId = "MR7", Firstname = "Ana", Lastname = "Lopez", Sex = "female",
                    Birthdate = new DateTime(1980, 5, 17), Address = address, PhoneNumber = "3055550100", SsnNumber = "123-45-6789",
                    Unit = "U1", Room = "R2", Bed = "B3",
                    Physician = new PhysicianModel { Firstname = "John", Lastname = "Doe", Identifier = "NPI9" },
                    Insurances = new[] { new InsuranceModel { ClearingHouseCode = "CH1", InsuranceName = "Acme Health", GroupId = "G1", PolicyId = "POL1", InsuredFirstname = "Ana", InsuredLastname = "Lopez", InsuredRelationship = "Self", InsuredAddress = address, UseCollectionDateAsBillDate = true } },
                    Diagnose = new[] { new DiagnosisModel { Code = "J10", Name = "Flu", AlternateName = "Flu, seasonal", Type = "I10" } },
                    Guarantors = new[] { new ContactModel { Firstname = "Luis", Lastname = "Lopez", Phone = "3055550101", Address = address } }
                },
                Diagnose = new[] { new DiagnosisModel { Code = "E11", Name = "Diabetes", AlternateName = "DM2", Type = "I10" } },
                Medications = new MedicationModel[0],
                Documents = new DocumentModel[0],
                BilleableItems = new[] { new BilleableItem { Code = "T1", Name = "Glucose", Type = "Test", CptCode = "82947", Price = 12.5m, Units = 2, FillerOrderNumber = "ORD1" } }
            };
        }

        [Fact]
        public void ExportBuildsTheDftP03SegmentsOfTheOrder()
        {
            var location = new LocationModel { Code = "LAB", Name = "Main Lab", Address = new AddressModel { City = "Miami" }, Phone = "3055550199" };

            var text = new BillingExporter().Export(Order(), location, "MSG1");

            var segments = text.Split(new[] { '\r' }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "MSH", "EVN", "PID", "PV1", "ORC", "FT1", "PR1", "DG1", "DG1", "GT1", "IN1" }, segments.Select(s => s.Substring(0, 3)));
            var fields = segments.ToDictionary(s => s.Substring(0, 3) + (s.StartsWith("DG1|2") ? "b" : ""), s => s.Split('|'));

            Assert.StartsWith("MSH|^~\\&|", segments[0]);
            Assert.Equal("Main Lab", fields["MSH"][3]);
            Assert.Equal("DFT^P03^DFT_P03", fields["MSH"][8]);
            Assert.Equal("MSG1", fields["MSH"][9]);
            Assert.Equal("2.5.1", fields["MSH"][11]);
            // The insurance bills on the collection date.
            Assert.Equal("20240302090000", fields["EVN"][2]);
            Assert.Equal("P100", fields["PID"][2]);
            Assert.Equal("Lopez^Ana", fields["PID"][5]);
            Assert.Equal("F", fields["PID"][8]);
            Assert.Equal("12 Main St, Apt 4^^Miami^FL^33101^USA", fields["PID"][11]);
            Assert.Equal("^R2^B3^North Clinic&C01^^^U1", fields["PV1"][3]);
            Assert.Equal("NPI9^Doe^John", fields["PV1"][7]);
            Assert.Equal("ORD1", fields["ORC"][3]);
            Assert.Equal("N", fields["ORC"][20]);
            Assert.Equal("1", fields["FT1"][1]);
            Assert.Equal("ORD1_" + DateTime.Now.ToString("yyyyMMdd"), fields["FT1"][2]);
            Assert.Equal("20240302090000", fields["FT1"][4]);
            Assert.Equal("CG", fields["FT1"][6]);
            Assert.Equal("2", fields["FT1"][10]);
            Assert.Equal("12.5", fields["FT1"][11]);
            // The department carries the location, its address and phone after the coded element.
            Assert.Equal("LAB^Main Lab^^^^^&&Miami^3055550199&&PH", fields["FT1"][13]);
            Assert.Equal("82947", fields["FT1"][25]);
            Assert.Equal("CPT", fields["PR1"][2]);
            Assert.Equal("TEST", fields["PR1"][6]);
            // Order diagnoses come first; the patient's continue the numbering.
            Assert.Equal("E11^Diabetes^^^DM2", fields["DG1"][3]);
            Assert.Equal("J10^Flu^^^Flu", fields["DG1b"][3]);
            Assert.Equal("Lopez^Luis", fields["GT1"][3]);
            Assert.Equal("3055550101^^PH", fields["GT1"][6]);
            Assert.Equal("CH1", fields["IN1"][3]);
            Assert.Equal("Acme Health", fields["IN1"][4]);
            Assert.Equal("Sel^Self", fields["IN1"][17]);
            Assert.Equal("POL1", fields["IN1"][36]);
        }

        [Fact]
        public void DocumentNotesFollowTheMedicationNotes()
        {
            var order = Order();
            order.Medications = new[] { new MedicationModel { Code = "M1", Name = "Aspirin" } };
            order.Documents = new[] { new DocumentModel { Filename = "scan.pdf", Content = new byte[] { 1, 2, 3 } } };

            var text = new BillingExporter().Export(order, new LocationModel { Code = "LAB", Name = "Main Lab", Address = new AddressModel() }, "MSG1");

            var notes = text.Split('\r').Where(s => s.StartsWith("NTE|")).Select(s => s.Split('|')).ToList();
            Assert.Equal(2, notes.Count);
            Assert.Equal(new[] { "1", "LOCAL" }, notes[0].Skip(1).Take(2));
            Assert.StartsWith("M1~Aspirin", notes[0][3]);
            Assert.Equal(new[] { "2", "ADB_DOC" }, notes[1].Skip(1).Take(2));
            Assert.StartsWith("PDF~BASE64~", notes[1][3]);
        }
    }
}
