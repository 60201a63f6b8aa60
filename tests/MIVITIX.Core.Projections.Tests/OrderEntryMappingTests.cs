using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using Xunit;

namespace MIVITIX.Core.Projections.Tests
{
    public class OrderEntryMappingTests
    {
        [Fact]
        public void PatientMapsToItsDtoWithRelatedNamesAndCounts()
        {
            var patient = new Patient
            {
                Id = 7,
                Active = false,
                Code = "P-7",
                FirstName = "Ann",
                LastName = "Lee",
                City = new City { Name = "Springfield" },
                Client = new Client { Name = "North Clinic", Active = true },
                ZipCode = new ZipCode { Code = "12345" },
                Medications = new List<Medication> { new Medication { Id = 3 }, new Medication { Id = 4 } }
            };

            PatientDTO dto = DataAccessMapper.Instance.Mapper.Map<Patient, PatientDTO>(patient);

            Assert.Equal(7, dto.Id);
            Assert.Equal("P-7", dto.Code);
            Assert.Equal("Springfield", dto.CityName);
            Assert.Equal("North Clinic", dto.ClientName);
            Assert.True(dto.ClientStatus);
            Assert.Equal("12345", dto.ZipCode);
            Assert.Equal(2, dto.MedicationCount);
            Assert.Equal(new[] { 3, 4 }, dto.Medications);
            Assert.Equal("INACTIVE", dto.StatusFormatted);
        }

        [Fact]
        public void EditedPatientAndPhysicianMapBackWithoutNewLinkedRecords()
        {
            Patient patient = DataAccessMapper.Instance.Mapper.Map<PatientDTO, Patient>(new PatientDTO { Id = 5, FirstName = "Ann", ZipCodeId = 9, ZipCode = "12345" });
            Physician physician = DataAccessMapper.Instance.Mapper.Map<PhysicianDTO, Physician>(new PhysicianDTO { Id = 4, LastName = "Lee", City = "Springfield", State = "IL" });

            Assert.Equal(9, patient.ZipCodeId);
            Assert.Null(patient.ZipCode);
            Assert.Null(physician.City);
            Assert.Null(physician.State);
        }

        [Fact]
        public void OrderTestDtoWithDocumentIdsMapsBackWithoutNewLinkedRecords()
        {
            var dto = new M2MOrderTestDTO { Id = 5, OrderId = 9, TestId = 3, TestCode = "GLU", TestName = "Glucose", Documents = new List<int> { 1, 2 } };

            M2MOrderTest entity = DataAccessMapper.Instance.Mapper.Map<M2MOrderTestDTO, M2MOrderTest>(dto);

            Assert.Equal(3, entity.TestId);
            Assert.Equal(9, entity.OrderId);
            Assert.Null(entity.Test);
            Assert.Null(entity.Order);
        }
    }
}
