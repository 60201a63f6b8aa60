/*
 * Turns already loaded requisitions into a requisition log report. The constructor admits only the
 * by-requisition log type. ConfigureForGeneric maps each requisition to one flat row through
 * ToLogRows and registers those rows as the data source. The two layout methods supply the
 * standard and fax report definitions.
 */
using MIVITIX.LIS.Reports.Express.ReportConfig;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Enums;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.ViewModels.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.LIS.Reports.Express.Extensions;

namespace MIVITIX.LIS.Reports.Express.BuilderExpress
{
    /// <summary>
    /// Typed on Requisition, so callers pass entity objects rather than the ids that the standing
    /// order builders query by.
    /// </summary>
    public class RequisitionLogByReqBuilder : ReportBuilderExpress<Requisition>
    {
        public RequisitionLogByReqBuilder(ReportTypeEnum type, ReportFormat format) : base(type, format)
        {
            // Each builder accepts only its own report type; any other value throws before a
            // report can be built.
            if (type != ReportTypeEnum.RequisitionLog_ByReq) throw new InvalidOperationException();
        }

        protected override void ConfigureForGeneric(IList<Requisition> orders)
        {
            // In each row, RootTestsDisplay joins the short names of the uncancelled level-0
            // tests, each followed by a space, so tests CBC and BMP give "CBC BMP ".
            // CancellationReason holds the first reason's name only when the status is Cancelled
            // and reasons exist; otherwise it is empty.
            AddDataSource(ToLogRows(orders));
        }

        /// <summary>The log rows; RequisitionLogBuilder takes them too, for the requisitions of the ids it is given.</summary>
        internal static List<OrderLogViewModel> ToLogRows(IEnumerable<Requisition> orders)
        {
            // One view model per requisition, in input order; an empty list yields an empty data
            // source.
            return orders.Select(o => new OrderLogViewModel
            {
                Id = o.Id,
                ClientCode = o.ClientCode(),
                ClientName = o.ClientName(),
                ClientAddress = o.ClientAddress(),
                CollectionDate = o.CollectionDate.ToShortDateUtc(),
                OrderDate = o.OrderDate.ToShortDateUtc(),
                CodeValue = o.CodeValue,
                PatientFullName = o.PatientFullName(),
                PatientCode = o.PatientCode(),
                PatientDob = o.PatientDOB().ToShortDate(),
                PatientRoomAndBed = o.PatientRoomAndBed(),
                UnitName = o.PatientUnit?.Name ?? string.Empty,
                ReportComment = o.RequisitionComments,
                StatusValue = o.Status.ToString(),
                CancellationReason = o.Status == RequisitionStatus.Cancelled && (o.CancellationReasons != null && o.CancellationReasons.Any()) ? o.CancellationReasons.First().Name : string.Empty,
                RootTestsDisplay = o.Tests.Where(t => t.Level == 0).Where(t => !t.Cancelled).Aggregate("", (s, requisitionTest) => s + $"{requisitionTest.Test.ShortName} "),
            }).ToList();
        }

        protected override XtraReport GetReport()
        {
            // Layout for the regular format; the fax layout comes from GetReportFaxVersion.
            return new DefinitionsExpress.RequisitionLog();
        }

        protected override XtraReport GetReportFaxVersion()
        {
            // Fax counterpart of the layout returned by GetReport.
            return new DefinitionsExpress.Fax.RequisitionLogFax();
        }
    }
}
