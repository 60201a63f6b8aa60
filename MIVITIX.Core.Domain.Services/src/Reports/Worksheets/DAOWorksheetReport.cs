using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Reports.Worksheets
{
    public class DAOWorksheetReport : DAO<M2MOrderTest>, IDAOWorksheetReport
    {
        public DAOWorksheetReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// The not cancelled tests of the orders, with their client, order and patient; with worksheet ids, only the
        /// tests on those worksheets.
        /// </summary>
        public IEnumerable<WookSheetDTO> GetItems(IEnumerable<int> orderIds, IEnumerable<int> workSheetIds = null)
        {
            var ids = orderIds.ToList();
            var tests = GetAll(true).Where(x => ids.Contains(x.OrderId) && !x.Cancelled);
            if (workSheetIds != null)
            {
                var sheets = workSheetIds.ToList();
                tests = tests.Where(x => x.Test.WorksheetId.HasValue && sheets.Contains(x.Test.WorksheetId.Value));
            }

            return tests.Select(x => new WookSheetDTO
            {
                Id = x.Id,
                TestId = x.TestId,
                TestName = x.Test.Name,
                TestSort = x.Test.WorksheetSort,
                WorkSheetId = x.Test.WorksheetId,
                WorkSheetName = x.Test.Worksheet.Name,
                TestGroupSort = x.Test.TestGroup.OrdinalNumber,
                Client = new ClientDTO { Id = x.Order.PatientClientId, Code = x.Order.PatientClient.Code, Name = x.Order.PatientClient.Name },
                Order = new OrderDTO { OrderId = x.OrderId, OrderCode = x.Order.CodeValue, OrderDate = x.Order.OrderDate, CollectionDate = x.Order.CollectionDate, ReportedDate = x.Order.ReleasedDate },
                Patient = new PatientDTO
                {
                    PatientId = x.Order.PatientId,
                    Code = x.Order.Patient.Code,
                    FirstName = x.Order.PatientFirstName,
                    LastName = x.Order.PatientLastName,
                    BirthDate = x.Order.Patient.BirthDate,
                    Gender = x.Order.PatientGender,
                    Unit = x.Order.PatientUnit.Name,
                    Room = x.Order.PatientRoom.Name,
                    Bed = x.Order.PatientBed
                }
            }).ToList();
        }
    }
}
