/*
 * Builds the send-out report for orders. It keeps each non-cancelled test entry whose test is
 * neither a plain test nor a panel and has a reference lab, and turns each one into a row of
 * patient, order and test fields that becomes the main data source. It also registers a
 * "SendOutSubReport" sub-report, whose handler loads billing rows for a patient id passed in as a
 * parameter. The handler queries through the unit of work saved by ConfigureForGeneric, so that
 * method must run first, and Dispose releases the unit of work.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class SendOutReportBuilder : ReportBuilder<Order>
    {
        private IUnitOfWork context;

        public SendOutReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, type, format)
        {
            // A builder made for any other report type throws at construction.
            if (type != ReportTypeEnum.Order_Send_Out)
            {
                throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            // Kept for subreportProcessing, which runs later and queries through it.
            this.context = context;
            var orders = ApplyDomainRestrinctions(items.Select(x => x).AsEnumerable());

            // Requiring a non-null ReferenceLab here is what lets REF_LAB read its Name without a
            // null check.
            var tps = from o in orders
                      from tp in o.Tests
                      where !tp.Cancelled
                          && (tp.Test.Type != TestType.Test
                            && tp.Test.Type != TestType.Panel
                            && tp.Test.ReferenceLab != null
                            )
                      select new
                      {
                          // In PatientCityStateZip, each of city, state and zip uses the order's
                          // own value when its id is set and otherwise falls back to the patient's
                          // value. FirstTestSetup is empty when there is no parent test.
                          PatientCode = tp.Order.PatientCode(),
                          FirstTestSetup = tp.ParentTest != null ? tp.ParentTest.Name : string.Empty,
                          PatientName = tp.Order.Patient.FullName(),
                          DOB = tp.Order.PatientDOB(),
                          PatientAddress = tp.Order.PatientAddress,
                          PatientCityStateZip = string.Format("{0} ,{1}  {2}", tp.Order.PatientCityId.HasValue ? tp.Order.PatientCityName() : tp.Order.Patient.CityName(), tp.Order.PatientStateId.HasValue ? tp.Order.PatientStateCodeName() : tp.Order.Patient.StateCode(), tp.Order.PatientZipCodeId.HasValue ? tp.Order.PatientFullZipCodeNumber() : tp.Order.Patient.ZipCodeReal()),
                          PatientPhone = tp.Order.PatientPhone(),
                          OrderNo = tp.Order.PatientId,
                          TestName = tp.Test.ShortName,
                          CODE = tp.Test.Code,
                          REF_LAB = tp.Test.ReferenceLab.Name
                      };

            // ToList runs the query once, so the data source gets a fixed list rather than a
            // deferred query.
            var plist = tps.ToList();

            AddSubReport("SendOutSubReport");

            AddDataSource(plist);
            AddSubreportProcessing(subreportProcessing);
        }

        private void subreportProcessing(object sender, IReportSubprocessingEventArgs e)
        {
            //Create DataSource for "BillTypes" sub-report;
            if (e.ParametersCount > 0)
            {
                // Only the first ReceiveId value is read, and int.Parse throws if it is not an
                // integer. If the event has no parameters, no BillTypes source is added.
                var receiveId = int.Parse(e.GetParameterValue("ReceiveId", 0));
                var patients = context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients.Patient>().GetActives();

                // Everything after AsEnumerable, including BillTypeName and PayerName, runs in
                // memory on the loaded billing entries.
                var billItems = patients.Where(x => x.Id == receiveId)
                                 .SelectMany(p => p.BillingInformation)
                                 .AsEnumerable()
                                 .Select(im => new
                                 {
                                     BillType = im.BillTypeName(),
                                     Payer = im.PayerName(),
                                     Insurance = im.InsuranceId,
                                     IGroup = im.InstanceGroupId
                                 }).ToList();

                e.AddDataSource("BillTypes", billItems);
            }
        }

        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            // Keeps an order only if at least one of its non-cancelled tests belongs to an order
            // that is not Rejected. An order with no such tests is dropped.
            return items.Where(x => x.NotCancelledTests().Any(tp => tp.Order.Status != OrderStatus.Rejected));
        }

        public override void Dispose()
        {
            // Setting the field to null means a second Dispose call skips disposing the unit of
            // work again.
            if (context != null)
            {
                context.Dispose();
                context = null;
            }

            base.Dispose();
        }
    }
}
