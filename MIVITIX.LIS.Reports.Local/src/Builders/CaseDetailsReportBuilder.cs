/*
 * Builds a case report: each Case becomes a flat row of text and flags for the main data source,
 * four subreports are registered, and subreport requests are answered by loading the case again by
 * Id and supplying rows for its patients, requisitions, orders, standing orders or transactions,
 * chosen by a Tag parameter. Main rows are built when ConfigureForGeneric runs, while subreport
 * rows are built only when the report engine raises the processing callback. Disposing the builder
 * also disposes Context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Builders
{
    public class CaseDetailsReportBuilder : ReportBuilder<Case>
    {
        private const string __CLIENT_TYPE_CODE_MASTER = "MASTER";

        /// <summary>
        /// The type argument is only validated, and the base always receives CaseReport.
        /// </summary>
        public CaseDetailsReportBuilder(IReportProxy report, ReportTypeEnum type, ReportFormat format)
            : base(report, ReportTypeEnum.CaseReport, format)
        {
            // This check runs after the base constructor has already run, so a wrong type throws
            // from a partly built object rather than being passed on.
            if (type != ReportTypeEnum.CaseReport)
                throw new System.InvalidOperationException();
        }

        public override void ConfigureForGeneric(IList<Case> items, IUnitOfWork context)
        {
            // Each formatter concatenates with Aggregate from an empty seed, so an empty list
            // gives "". Every name is followed by ", ", so physicians A and B give "A, B, ".
            // Comments are joined as whole blocks from FormatCommentItem instead.
            Func<IList<CaseInternalComment>, string> FormatAllComments =
                list => list.Aggregate("", (current, comment) => current + FormatCommentItem(comment));
            Func<IList<Physician>, string> FormatAllPhysicians =
                list => list.Aggregate("", (current, physician) => current + physician.FullName() + ", ");
            Func<IList<Salesman>, string> FormatAllSalesmen =
                list => list.Aggregate("", (current, salesman) => current + salesman.GetFullName() + ", ");
            Func<IList<Destination>, string> FormatAllDestinations =
                list => list.Aggregate("", (current, destination) => current + destination.GetFormattedName() + ", ");
            Func<IList<Document>, string> FormatAllDocuments =
                list => list.Aggregate("", (current, document) => current + document.Name + ", ");

            // One anonymous row is built per case. A null CreatedBy, Assignee or Client becomes an
            // empty string, and the related collections are copied with ToList and flattened to
            // text. The Has* fields only record whether a collection has any element, and its rows
            // are built later in the subreport callback. The final ToList materializes every row
            // here, so all navigations are read before AddDataSource.
            var data = items.Select(
                    x => new
                    {
                        x.Id,
                        x.Code,
                        CreatedBy = x.CreatedBy != null ? x.CreatedBy.GetFullName() : string.Empty,
                        x.Status,
                        x.CreationDate,
                        x.UpdatedDate,
                        x.Priority,
                        Assigned = x.Assignee != null ? x.Assignee.GetFullName() : string.Empty,
                        x.Subject,
                        x.Description,
                        x.CallerName,
                        x.Phone,
                        x.Fax,
                        x.Email,
                        ClientName = x.Client != null ? x.Client.Name : string.Empty,
                        InternalComments = FormatAllComments(x.InternalComments.ToList()),
                        Physicians = FormatAllPhysicians(x.Physicians.ToList()),
                        Salesmen = FormatAllSalesmen(x.Salesmen.ToList()),
                        Destinations = FormatAllDestinations(x.Destinations.ToList()),
                        Documents = FormatAllDocuments(x.Documents.ToList()),
                        HasPatients = x.Patients.Any(),
                        HasOrders = x.Orders.Any(),
                        HasRequisitions = x.Requisitions.Any(),
                        HasStandings = x.StandingOrders.Any(),
                        HasTransactions = x.Transactions.Any()
                    }).ToList();

            #region Subreports

            // Subreports are registered by identifier before the main data source and the
            // processing callback are attached.
            AddSubReport("29509");
            AddSubReport("29525");
            AddSubReport("29538");
            AddSubReport("29535");

            #endregion

            AddDataSource(data);


            // This runs whenever a subreport needs data. It does nothing unless at least one
            // parameter is present and Id parses as an int. The case is then fetched again through
            // Context rather than taken from items, so Context must still be usable when the
            // report renders.
            AddSubreportProcessing((sender, e) =>
            {
                int subId;
                if (e.ParametersCount > 0 && int.TryParse(e.GetParameterValue("Id", 0), out subId))
                {
                    // Tag is compared by exact, case-sensitive equality, and a tag that matches
                    // none of the five branches adds no data source.
                    var tag = e.GetParameterValue("Tag", 0);
                    var caseItem = Context.GetRepository<Case>().GetById(subId);

                    if (tag == "Patient")
                    {
                        // Every branch registers its rows under the same name, "Parent", so each
                        // subreport reads one data source whose columns depend on the tag. Select
                        // is deferred, so the rows are produced when the report enumerates them.
                        var dataPatients = caseItem.Patients.Select(x => new
                        {
                            x.Id,
                            x.Code,
                            FullName = x.FullName(),
                            x.BirthDate,
                            FullAddress = x.PatientFullAddress(),
                            ClientName = x.ClientName(),
                            x.Gender
                        });

                        e.AddDataSource("Parent", dataPatients);
                    }
                    else if (tag == "Requisitions")
                    {
                        // Requisition and order rows share the same columns, with orders adding
                        // BillingStatus. BirthDate is read through the Patient navigation.
                        var dataRequisitions = caseItem.Requisitions.Select(x => new
                        {
                            x.CodeValue,
                            PatientFullName = x.PatientFullName(),
                            x.Patient.BirthDate,
                            ClientName = x.ClientName(),
                            Unit = x.UnitName(),
                            Room = x.PatientRoomAndBed(),
                            Tests = x.RootTestsDisplay(),
                            x.Status
                        });

                        e.AddDataSource("Parent", dataRequisitions);
                    }
                    else if (tag == "Orders")
                    {
                        var dataOrders = caseItem.Orders.Select(x => new
                        {
                            x.CodeValue,
                            PatientFullName = x.PatientFullName(),
                            x.Patient.BirthDate,
                            ClientName = x.ClientName(),
                            Unit = x.UnitName(),
                            Room = x.PatientRoomAndBed(),
                            Tests = x.RootTestsDisplay(),
                            x.Status,
                            BillingStatus = x.FullBillingStatus()
                        });

                        e.AddDataSource("Parent", dataOrders);
                    }
                    else if (tag == "Standings")
                    {
                        // Standing order rows take the patient name and the test short name
                        // through navigations, and the schedule values come from the scheduler
                        // helpers.
                        var dataStandings = caseItem.StandingOrders.Select(x => new
                        {
                            ClientName = x.ClientName(),
                            PatientFullName = x.Patient.FullName(),
                            ShortTestName = x.Test.ShortName,
                            ScheduleFrecuency = x.SchedulerDisplayFrecuency(),
                            ScheduleEndDate = x.SchedulerEndDate(),
                            ScheduleStartDate = x.SchedulerStartDate(),
                            Next = x.SchedulerNext(),
                            x.Status
                        });

                        e.AddDataSource("Parent", dataStandings);
                    }
                    else if (tag == "Transactions")
                    {
                        // Most transaction columns are computed by TransactionBusinessManager from
                        // the transaction, and TransactionType is passed as its ToString text.
                        var dataTransactions = caseItem.Transactions.Select(x => new
                        {
                            x.Code,
                            BillToFormatter = TransactionBusinessManager.BillToFormatter(x),
                            PayerName = TransactionBusinessManager.PayerName(x),
                            x.Date,
                            x.BillType,
                            TransactionType = x.TransactionType.ToString(),
                            Amount = TransactionBusinessManager.Amount(x),
                            FormattedText = TransactionBusinessManager.GetDetailsFormatter(x),
                            AdjustmentCodes = TransactionBusinessManager.GetAdjustmentCodes(x),
                            RemarkCodes = TransactionBusinessManager.GetRemarkCodes(x),
                            StatusFormatter = TransactionBusinessManager.BillingStatusBase(x)
                        });

                        e.AddDataSource("Parent", dataTransactions);
                    }
                }
            });
        }

        /// <summary>
        /// Builds one block: the author (or "-" when Employee is null), the date as dd/MM/yyyy and
        /// the time as 24-hour HH:mm, then the text on its own line and a line of underscores. Each
        /// part ends with Environment.NewLine, so consecutive blocks stay separated. In these
        /// custom formats "/" and ":" are replaced by the current culture's separators.
        /// </summary>
        private string FormatCommentItem(CaseInternalComment comment)
        {
            return $"Created by: {(comment.Employee != null ? comment.Employee.GetFullName(): "-")} C.D.:{comment.Date.ToString("dd/MM/yyyy")} C.H.:{comment.Date.ToString("HH:mm")}{System.Environment.NewLine}{comment.Text}{System.Environment.NewLine}____________________________________________{System.Environment.NewLine}";
        }

        /// <summary>
        /// Context is disposed before the base class and then set to null, so a second Dispose call
        /// skips it. After this, the subreport callback can no longer load cases.
        /// </summary>
        public override void Dispose()
        {
            if (Context != null)
            {
                Context.Dispose();
                Context = null;
            }

            base.Dispose();
        }
    }
}
