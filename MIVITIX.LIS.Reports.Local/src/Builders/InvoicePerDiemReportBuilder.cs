/*
 * Builds the data source for the per-diem invoice report: one row per charge of each item, with
 * every row carrying the same client's contact, address and per-diem rate details. The constructor
 * accepts only the InvoicePerDiem report type. ConfigureForGeneric finds the client through the
 * builder's Context from the first item's patient, then flattens the charges and keeps only rows
 * whose item Price is above zero. FilterReportDataGeneric passes items through unchanged, and
 * Dispose releases Context before the base disposal.
 */
using MIVITIX.LIS.Reports.Local.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing.Invoices.InvoicePerDiems;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders {
    public class InvoicePerDiemReportBuilder : ReportBuilder<PatientPerDiemViewModel> {
        public InvoicePerDiemReportBuilder(IReportProxy report, ReportTypeEnum type = ReportTypeEnum.None, ReportFormat format = ReportFormat.None) : base(report, type, format) {
            // The default argument None also fails this check, so callers must pass InvoicePerDiem
            // explicitly.
            if (type != ReportTypeEnum.InvoicePerDiem) {
                throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<PatientPerDiemViewModel> items, IUnitOfWork context) {
            // An existing List is reused as is; any other IList is copied once so the two
            // enumerations below read a list.
            var invoices = items as List<PatientPerDiemViewModel> ?? items.ToList();
            // First throws on an empty list, so at least one item is required; only this first
            // patient decides the client for all rows.
            var firstPatient = invoices.Select(i => i.PatientId).First();
            var client = Context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetById(firstPatient).Client;

            // An item with no charges yields no rows, and the Price filter applies to the item,
            // not the charge, so an item priced 0 with three charges drops all three rows.
            var details = invoices.SelectMany(x => x.Charges, (invoice, charge) => new {
                OrderId = invoice.Id,
                invoice.PatientId,
                invoice.PatientFirstName,
                invoice.Price,
                ClientId=client.Id,
                ClientCode = client.Name,
                ClientName = client.Name,
                ClientAttn = client.GetFullAddress(),
                ClientAddress = client.Address,
                ClientAddress2 = String.Format(Resources.ClientAddress2Format,
                    ClientExtension.GetCityName(client),
                    ClientExtension.GetStateUSPCode(client),
                    ClientExtension.GetZipCodeName(client)),
                ClientFax = client.Fax,
                ClientPhone = client.Phone,
                ClientCode2 = client.Code,
                ClientPerDiemRate = client.PerDiemRate,
                InvoiceDate = invoice.Invoice.StartDate,
                InvoiceDebitMemoNumber = String.Empty,
                InvoiceMonthFrom = DateTime.Now,
                InvoiceMonthTo = Resources.ClientInvoicesBackgroundProcessName,
                InvoiceDetailChargeType = charge.ChargeType,
                InvoiceDetailDescription = charge.Description,
                InvoiceDetailUnits = charge.Units,
                InvoiceDetailUnitPrice = charge.Price,
                InvoiceDetailTotal = charge.SinglePrice,
            }).Where(p => p.Price > Decimal.Zero);

            // ToList runs the whole query here, so any lookup or filter exception surfaces at this
            // call.
            AddDataSource(Resources.MethodInvoicePerDiemReport, details.ToList());
        }

        public override IEnumerable<PatientPerDiemViewModel> FilterReportDataGeneric(IEnumerable<PatientPerDiemViewModel> items) {
            return items;
        }

        public override void Dispose() {
            if (Context != null) {
                Context.Dispose();
                // Setting Context to null makes a second Dispose call skip it.
                Context = null;
            }
            base.Dispose();
        }
    }
}
