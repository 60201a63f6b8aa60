using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    public class DAOInvoiceInsuranceReport : DAO<BillingInvoiceInsurance>, IDAOInvoiceInsuranceReport
    {
        public DAOInvoiceInsuranceReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// One row per invoice and order, with the payer, the invoice's transactions and billed charges.
        /// </summary>
        public IEnumerable<InvoiceInsuranceDTO> getInvoices(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            var transactions = InvoiceReportItems.Transactions(_context, ids);
            var billedItems = InvoiceReportItems.BilledItems(_context, ids);
            var invoices = GetActives().Where(t => ids.Contains(t.Id)).SelectMany(t => t.Orders, (t, o) => new InvoiceInsuranceDTO
            {
                Id = t.Id,
                OrderId = o.Id,
                OrderCode = o.CodeValue,
                OrderDate = o.OrderDate,
                BilledDate = t.Date,
                Balance = t.Balance,
                InvoiceCode = t.Code,
                InvoiceStatus = t.Status,
                Comment = t.ReportComment,
                SecretCode = t.SecretCode,
                PatientId = o.PatientId,
                PatientFullName = o.PatientLastName + ", " + o.PatientFirstName,
                PatientAddress = o.PatientAddress,
                PatientCityName = o.PatientCity.Name,
                PatientState = o.PatientState.USPCode,
                PatientZipCode = o.PatientZipCode.Code,
                PayerName = t.Payer.Name
            }).ToList();

            foreach (var item in invoices)
            {
                item.Transactions = transactions.Where(t => t.ParentTransactionId == item.Id).ToList();
                item.BilledItems = billedItems.Where(t => t.OwnerId == item.Id).ToList<BilledItemDTO>();
            }

            return invoices;
        }

        /// <summary>
        /// The CMS-1500 claim data of each invoice and order: patient, insured, plan, payer and total charge.
        /// </summary>
        public IEnumerable<CMS1500> getCMS1500Dto(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            return GetActives().Where(t => ids.Contains(t.Id)).SelectMany(t => t.Orders, (t, o) => new
            {
                t.Id,
                OrderId = o.Id,
                o.PatientLastName,
                o.PatientFirstName,
                o.Patient.BirthDate,
                o.PatientGender,
                t.InsuredRelationship,
                t.InsuredBirthDate,
                t.InsuredGender,
                Employer = o.Employer.LongName,
                t.InsurancePlan,
                t.Code,
                t.Amount,
                t.Date,
                PayerName = t.Payer.Name,
                o.CollectionDate
            }).ToList().Select(x => new CMS1500
            {
                Id = x.Id,
                OrderId = x.OrderId,
                PatientName = x.PatientLastName + ", " + x.PatientFirstName,
                PatientBirthDate = x.BirthDate,
                PatientGender = x.PatientGender,
                InsuredRelationship = x.InsuredRelationship,
                InsuredBirthDate = x.InsuredBirthDate,
                InsuredGender = Enum.TryParse(x.InsuredGender, true, out Gender gender) ? gender : Gender.None,
                InsuredEmployerOrSchool = x.Employer,
                INsuredPlan = x.InsurancePlan,
                InvoiceCode = x.Code,
                TotalCharge = x.Amount,
                Date = x.Date,
                PayerName = x.PayerName,
                CollectionDate = x.CollectionDate
            }).ToList();
        }
    }
}
