using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    /// <summary>
    /// Collection letters are patient invoices (as the patient invoice report reads them) with their letter level
    /// and sending status.
    /// </summary>
    public class DAOCollectionLettersReport : DAOInvoicePatientReport, IDAOCollectionLettersReport
    {
        private static readonly IMapper LetterMapper = new MapperConfiguration(c => c.CreateMap<InvoicePatientDTO, CollectionLetterDTO>()).CreateMapper();

        public DAOCollectionLettersReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public new IEnumerable<CollectionLetterDTO> getInvoices(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            var letters = base.getInvoices(ids).Select(x => LetterMapper.Map<CollectionLetterDTO>(x)).ToList();
            var levels = _context.GetRepository<BillingInvoicePatient>().GetAll(true).Where(t => ids.Contains(t.Id))
                .Select(t => new { t.Id, t.CollectionLetterLevel, t.CollectionLetterSendingStatus }).ToList();

            foreach (var letter in letters)
            {
                var level = levels.Single(t => t.Id == letter.Id);
                letter.ActualLetterLevel = level.CollectionLetterLevel;
                letter.SendingStatus = level.CollectionLetterSendingStatus;
            }

            return letters;
        }
    }
}
