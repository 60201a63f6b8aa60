/*
 * Turns a list of cases into one flat, anonymous-typed row per case and hands those rows to the
 * base report builder as its data source. The builder serves only the generic case report type,
 * and the constructor enforces this before any configuration can run.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class CaseReportBuilder : ReportBuilder<Case>
    {
        /// <summary>
        /// The base always receives CaseReportGeneric, and any other requested type makes
        /// construction fail with InvalidOperationException, so a built instance is never tied to a
        /// different report.
        /// </summary>
        public CaseReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.CaseReportGeneric, format)
        {
            if (type != ReportTypeEnum.CaseReportGeneric)
            {
                throw new InvalidOperationException();
            }
        }

        public override void ConfigureForGeneric(IList<Case> items, IUnitOfWork context)
        {
            // Row order follows the input list. A missing creator, assignee or client becomes an
            // empty string rather than null, so those name columns never hold null.
            var viewModels = items.Select(c => new
            {
                Id = c.Id, // hidden, for sorting only.
                Case = c.Code,
                Owner = c.CreatedBy != null ? c.CreatedBy.GetFullName() : string.Empty,
                Status = c.Status,
                Created = c.CreationDate,
                Updated = c.UpdatedDate,
                Priority = c.Priority,
                Assignee = c.Assignee != null ? c.Assignee.GetFullName() : string.Empty,
                Subject = c.Subject,
                Description = c.Description,
                CallerName = c.CallerName,
                Phone = c.Phone,
                Fax = c.Fax,
                Email = c.Email,
                Customer = c.Client != null ? c.Client.Name : string.Empty,
            }).ToList();
            AddDataSource(viewModels);
        }
    }
}
