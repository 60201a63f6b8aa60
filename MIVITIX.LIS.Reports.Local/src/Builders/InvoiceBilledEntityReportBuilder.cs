/*
 * Builds invoice report data from billed-entity rows. The constructor accepts only the three
 * invoice report types. ConfigureForGeneric then loads the active orders those rows reference,
 * pairs each row with its order, and flattens both into ViewInvoice records. Those records become
 * one data source, registered through the base builder alongside an empty transaction list, a
 * sub-report and a parameter.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class InvoiceBilledEntityReportBuilder : ReportBuilder<BilledEntityViewModel>
    {
        public InvoiceBilledEntityReportBuilder(IReportProxy report,
            ReportTypeEnum type = ReportTypeEnum.Default,
            ReportFormat format = ReportFormat.Pdf) : base(report, type, format) {
            // Any other type throws, including the Default value of the optional parameter, so
            // callers must pass an invoice type explicitly.
            switch (type) {
                case ReportTypeEnum.InvoiceBillForOrder:
                case ReportTypeEnum.InvoiceBillForClient:
                case ReportTypeEnum.InvoiceBilledEntity:
                    break;
                default:
                    throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<BilledEntityViewModel> items, IUnitOfWork context) {
            // Reuses the input when it is already a List and copies it otherwise.
            var itemsOrder = items as List<BilledEntityViewModel> ?? items.ToList();
            // Grouping by OrderId yields each id once, so the repository filter gets distinct ids.
            var ordersId = itemsOrder.GroupBy(x => x.OrderId).Select(c => c.Key).ToArray();
            var orders = context.GetRepository<Order>().GetActives()
                .Where(c => ordersId.Contains(c.Id)).ToList();

            // The left join followed by the null filter behaves as an inner join, so rows whose
            // order is not active or not found are dropped. For example, rows with OrderIds 5, 5
            // and 9, where only order 5 is active, give two invoices. Names containing '/' keep
            // only the text before the first slash. Patient city, state and zip come from the
            // order when its own ids are set and from the Patient otherwise. BilledDate is the
            // build time.
            var result = itemsOrder.GroupJoin(orders, 
                x => x.OrderId, 
                y => y.Id,
                (x, y) => new {i = x, pg = y}).SelectMany(x => x.pg.DefaultIfEmpty(), (x, order) => new {x.i, order}).Where(x => x.order != null).Select(
                x => new ViewInvoice {
                    ClientName = x.order.ClientName(),
                    ClientAddressShort = x.order.PatientClient.Address,
                    ClientCityState = string.Format("{0}, {1}  {2}",
                        x.order.PatientClient.GetCityName(),
                        x.order.PatientClient.GetStateUSPCode(),
                        x.order.PatientClient.GetZipCodeName()),
                    CptCodes = x.i.CptCode,
                    InvoiceName = x.i.Name.Contains("/") ? x.i.Name.Split('/')[0] : x.i.Name,
                    GetBillableType = x.i.BillableType.ToString(),
                    PatientFullName = x.order.PatientFullName(),
                    PatientPhone = x.order.PatientPhone(),
                    PatientFax = x.order.Patient.Fax,
                    PatientFullAddress = x.order.PatientFullAddress(),
                    PatientAddress = x.order.PatientAddress ?? x.order.Patient.Address,
                    PatientCityStateZipCode = string.Format("{0}, {1}  {2}",
                        x.order.PatientCityId != null
                            ? x.order.PatientCityName()
                            : x.order.Patient.CityName(),
                        x.order.PatientStateId != null
                            ? x.order.PatientStateCodeName()
                            : x.order.Patient.StateCode(),
                        x.order.PatientZipCodeId != null
                            ? x.order.PatientFullZipCodeNumber()
                            : x.order.Patient.ZipCodeReal()),
                    PatientCode = x.order.PatientCode(),
                    PatientDOB = x.order.PatientDOB(),
                    OrderCode = x.order.CodeValue,
                    UnitCount = x.i.UnitCount,
                    Price = x.i.Price,
                    OrderId = x.i.OrderId,
                    BilledDate = DateTime.Now,
                    CollectionDate = x.order.CollectionDate ?? x.order.OrderDate
                }).ToList();


            AddSubReport("0V2o5fbesxTlN+ClswRkWvdrhdJ4Bm+brMtlzbzy0x4=");
            AddDataSource("NOJlGmr1M0pYZgEcNXTfX2uY48KgmjWG7naolbDBLoU=", result);
            // An empty ViewTransaction list registers this source with no rows.
            AddDataSource("U+g5DUldktt08Q5JAy0T6PxcplLO7mNmv2gx+txLvYo=",
                new List<ViewTransaction>());
            AddParameter("p/bqfoW/qh7QKeaF9RlAsA==", "DescriptionSubReport");
        }

        /// <summary>
        /// No filtering is applied, so every item reaches ConfigureForGeneric.
        /// </summary>
        public override IEnumerable<BilledEntityViewModel> FilterReportDataGeneric(IEnumerable<BilledEntityViewModel> items) => items;
    }
}
