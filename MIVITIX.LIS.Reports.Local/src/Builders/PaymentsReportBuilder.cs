/*
 * Turns transaction records into rows for a payments report: each row joins the linked invoice's
 * order, patient, client and payer details with totals computed by InvoiceManager and
 * TransactionManagerHelper. The builder only accepts the PaymentSample report type.
 * ConfigureForGeneric builds the rows in one pass and registers them as a single named data
 * source.
 */
namespace MIVITIX.LIS.Reports.Local.Builders
{
    using MIVITIX.Core.BusinessLogic.Archive.Invoice;
    using MIVITIX.Core.BusinessLogic.Archive.Helpers;
    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.Entities.Archive;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Reports.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.BusinessLogic.Archive;

    public class PaymentsReportBuilder : ReportBuilder<TransactionManager>
    {
        public PaymentsReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None, ReportFormat format = ReportFormat.None)
            : base(report, type, format)
        {
            // Only PaymentSample is accepted. Because the type defaults to None, building without
            // passing a type always throws.
            if (type != ReportTypeEnum.PaymentSample)
            {
                throw new InvalidOperationException();
            }         
        }

        public override void ConfigureForGeneric(IList<TransactionManager> items, IUnitOfWork context)
        {
            // When an invoice has no order, the order-based text columns become empty strings and
            // the birthdate becomes null, so the row still builds. The invoice and amount columns
            // are filled either way.
            var dataSource = items.Select(c => new
            {               
                AccessionNumber = InvoiceManager.Order(c.Invoice) != null ? InvoiceManager.Order(c.Invoice).CodeValue : string.Empty,
                PatientName = InvoiceManager.Order(c.Invoice) != null ? InvoiceManager.Order(c.Invoice).PatientLastName : string.Empty,
                PatientBirthdate = InvoiceManager.Order(c.Invoice)?.Patient.BirthDate,
                Client = InvoiceManager.Order(c.Invoice) != null ? InvoiceManager.Order(c.Invoice).PatientClient.Name : string.Empty,
                BillType = c.Invoice.BillType.ToString(),
                Responsible = c.Invoice.Payer != null ? c.Invoice.Payer.Name : string.Empty ,
                InvoiceId = c.Invoice.Code,
                InvoiceDate = c.Invoice.Date,
                InvoiceTotal = InvoiceManager.Price(c.Invoice),
                PatientResponsability = TransactionManagerHelper.PatientResponsabilityAmount(new TransactionManagerViewModel(c)),
                AmountAdjusted = InvoiceManager.AmountAdjusted(c.Invoice),
                LastAdjustment = c.AdjustmentValue,
                AmountPaid = InvoiceManager.AmountPaid(c.Invoice),
                LastPayment = c.PaymentValue,
                Balance = InvoiceManager.VirtualBalance(c.Invoice)
            }).ToList();

            // The rows are registered under the name held in the payments data source resource.
            AddDataSource(Properties.Resources.PaymentsReportDataSource, dataSource);
        }
    }
}
