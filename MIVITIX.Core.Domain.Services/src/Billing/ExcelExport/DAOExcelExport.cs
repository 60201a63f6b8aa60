using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.ExcelExport;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.ExcelExport;

namespace MIVITIX.Core.Domain.Services.Billing.ExcelExport
{
    /// <summary>
    /// Export rows of orders and of requisitions; the billing information is added by the export service.
    /// </summary>
    public class DAOExcelExport : DAO<Order>, IDAOExcelExport
    {
        public DAOExcelExport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<ExcelExportDataDTO> GetOrderBaseData(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            return GetAll(true).Where(x => ids.Contains(x.Id)).Select(x => new ExcelExportDataDTO
            {
                Id = x.Id,
                Code = x.CodeValue,
                CollectionDate = x.CollectionDate,
                OrderingPhysicians = x.Physicians.Select(p => new ExcelPhysicianDTO { FirstName = p.FirstName, LastName = p.LastName }),
                PrimaryPhysicianFirstName = x.PatientPrimaryPhysician.FirstName,
                PrimaryPhysicianLastName = x.PatientPrimaryPhysician.LastName,
                Medications = x.Medications.Select(m => new ExcelMedicationDTO { Code = m.Medication.Code, Name = m.Medication.Name }),
                Tests = x.Tests.Select(t => new ExcelTestDTO { Type = t.Test.Type, Name = t.Test.Name, Code = t.Test.Code, Level = t.Level }),
                FirstName = x.PatientFirstName,
                LastName = x.PatientLastName,
                Gender = x.PatientGender,
                PatientDoB = x.Patient.BirthDate,
                Ssn = x.Patient.SSN,
                PatientId = x.Patient.Code,
                ClientId = x.PatientClientId,
                ClientCode = x.PatientClient.Code,
                ClientName = x.PatientClient.Name,
                Room = x.PatientRoom.Name,
                Bed = x.PatientBed,
                Unit = x.PatientUnit.Name,
                BillTo = x.BillingInfoType,
                Diagnosis = x.BillingDiagnoses.Select(d => new ExcelDiagnosisDTO { Code = d.Diagnosis.Code, Name = d.Diagnosis.Name, ShortName = d.Diagnosis.ShortName }),
                TravelFees = x.TravelFees.Select(f => new ExcelTravelFeeDTO { Code = f.TravelFee.Code, Name = f.TravelFee.Name }),
                AdditionalFees = x.AdditionalFees.Select(f => new ExcelAdditionalFeeDTO { Code = f.AditionalFee.Code, Name = f.AditionalFee.Name })
            });
        }

        public IQueryable<ExcelExportDataDTO> GetRequisitionBaseData(IEnumerable<int> orderIds)
        {
            var ids = orderIds.ToList();
            return _context.GetRepository<Requisition>().GetAll(true).Where(x => ids.Contains(x.Id)).Select(x => new ExcelExportDataDTO
            {
                Id = x.Id,
                Code = x.CodeValue,
                CollectionDate = x.CollectionDate,
                OrderingPhysicians = x.Physicians.Select(p => new ExcelPhysicianDTO { FirstName = p.FirstName, LastName = p.LastName }),
                PrimaryPhysicianFirstName = x.PatientPrimaryPhysician.FirstName,
                PrimaryPhysicianLastName = x.PatientPrimaryPhysician.LastName,
                Medications = x.Medications.Select(m => new ExcelMedicationDTO { Code = m.Medication.Code, Name = m.Medication.Name }),
                Tests = x.Tests.Select(t => new ExcelTestDTO { Type = t.Test.Type, Name = t.Test.Name, Code = t.Test.Code, Level = t.Level }),
                FirstName = x.PatientFirstName,
                LastName = x.PatientLastName,
                Gender = x.PatientGender,
                PatientDoB = x.Patient.BirthDate,
                Ssn = x.Patient.SSN,
                PatientId = x.Patient.Code,
                ClientId = x.PatientClientId,
                ClientCode = x.PatientClient.Code,
                ClientName = x.PatientClient.Name,
                Room = x.PatientRoom.Name,
                Bed = x.PatientBed,
                Unit = x.PatientUnit.Name,
                BillTo = x.BillingInfoType,
                Diagnosis = x.BillingDiagnoses.Select(d => new ExcelDiagnosisDTO { Code = d.Diagnosis.Code, Name = d.Diagnosis.Name, ShortName = d.Diagnosis.ShortName })
            });
        }
    }
}
