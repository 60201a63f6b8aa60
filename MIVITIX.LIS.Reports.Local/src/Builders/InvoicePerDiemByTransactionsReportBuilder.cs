/*
 * Turns per-diem invoices into flat report rows, one for each priced charge of each patient on
 * each invoice. The constructor accepts only the two per-diem report types. ConfigureForGeneric
 * reads the organization procedure setting, projects every charge with its patient, client and
 * invoice details, and registers the rows as a single data source. FilterReportDataGeneric returns
 * its items unchanged, so this builder does no filtering of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Configuration;
using Billing;
using MIVITIX.Core.BusinessLogic.Archive.Invoice;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoicePerDiemByTransactionsReportBuilder : ReportBuilder<Transaction>
    {
        public InvoicePerDiemByTransactionsReportBuilder(IReportProxy report,
            ReportTypeEnum type = ReportTypeEnum.All, ReportFormat format = ReportFormat.None)
            : base(report, type, format)
        {
            // Only InvoicePerDiemTransactions and InvoicePerDiemExternal are allowed. Any other
            // value, including the default All, throws, so callers must pass one of these two
            // types explicitly.
            switch (type)
            {
                default:
                    throw new InvalidOperationException();
                case ReportTypeEnum.InvoicePerDiemTransactions:
                    break;
                case ReportTypeEnum.InvoicePerDiemExternal:
                    break;
            }
        }

        public override void ConfigureForGeneric(IList<Transaction> items, IUnitOfWork context)
        {
            Func<PerDiemType, string> perDiemTypeFormatter = t => t.ValueToString(true);
            // Only AdditionalFee charges get a label, taken from their fee's name after a cast to
            // AdditionalFeePerDiemCharge. Every other charge type yields an empty string.
            Func<PatientPerDiemCharge, string> chargeLabelFormatter = c =>
                c.PerDiemType == InvoicePerDiemType.AdditionalFee
                    ? ((AdditionalFeePerDiemCharge)c).AdditionalFee.Name
                    : string.Empty;

            // The web configuration is tried first, and ConfigurationSettings.AppSettings is used
            // only when that value is null or empty.
            var procedure = WebConfigurationManager.AppSettings[LISEnvironment.SETTING_ORGANIZATION_PROCEDURE];

            if (string.IsNullOrEmpty(procedure))
                procedure = ConfigurationSettings.AppSettings[LISEnvironment.SETTING_ORGANIZATION_PROCEDURE];

            // Every element of items must be an InvoicePerDiem, or the cast throws. A patient
            // entry with three charges gives three rows that share the same patient and client
            // fields. If one of those charges has Price 0, it is dropped, leaving two rows. The
            // projection, including the barcode lookup, still runs for dropped rows, because Where
            // comes after it.
            var reportDateInvoices = items
                .Cast<InvoicePerDiem>()
                .SelectMany(i => i.PatientPerDiems)
                .SelectMany(pr => pr.Charges, (pr, cr) => new
                {
                    patientId = pr.Id,
                    clientId = pr.Patient.Id,
                    name = pr.Patient.FullName(),
                    amount = InvoiceManager.Price(pr.Invoice),
                    totalDays = pr.TotalDays(),
                    idClient = pr.Patient.ClientId,
                    clientName = pr.Patient.Client.Name,
                    nameClient = pr.Patient.Client.Name,
                    addressClient = pr.Patient.Client.GetFullAddress(),
                    address = pr.Patient.Client.Address,
                    cityStateZip = string.Concat(pr.Patient.Client.GetCityName(), " / ",
                        pr.Patient.Client.GetStateUSPCode(), " / ", pr.Patient.Client.GetZipCodeName()),
                    faxClient = pr.Patient.Client.Fax,
                    phoneClient = pr.Patient.Client.Phone,
                    code = pr.Patient.Client.Code,
                    per_diemRate = pr.Patient.Client.PerDiemRate,
                    start_date = pr.Invoice.StartDate,
                    codeInvoice = pr.Invoice.Code,
                    dateInvoice = pr.Invoice.Date,
                    caption = string.Empty,
                    nameService = perDiemTypeFormatter((PerDiemType)cr.PerDiemType),
                    AdditionalFeeName = chargeLabelFormatter(cr),
                    cr.Units,
                    cr.Price,
                    cr.SinglePrice,
                    image = TypedBarCodeResolver.GetBarCode(pr.Invoice.Code, context),
                    nameHospital = procedure,
                    secretCode = pr.Invoice.SecretCode,
                    hasRecipeInvoice = false
                }).Where(i => i.Price > 0);

            // ToList runs the query once here, so the data source holds fixed rows rather than a
            // deferred query.
            AddDataSource("InvoicePerDiemTransaction", reportDateInvoices.ToList());
        }

        public override IEnumerable<Transaction> FilterReportDataGeneric(IEnumerable<Transaction> items)
        {
            return items;
        }
    }
}
