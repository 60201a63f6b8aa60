/*
 * Turns order, requisition and order-test comments into report rows that each hold one line of
 * text per column. The public GetOrderComments and GetRequisitionComments collect requisition,
 * specimen, patient and client comments, remove exact duplicates, join them per Id and hand each
 * joined text with its alert to the private GetOrderComments overload, which splits both on line
 * feeds into numbered rows. LgetCommentLinesP and LgetCommentLines pick the result, report and
 * clinical range comments of each order test and pass them to GetCommentLines, which splits them
 * at fixed widths into numbered rows. The class is static and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Local.Utils;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class OrderReportHelpers
    {
        public static IEnumerable<ResultCommentViewModel> GetOrderComments(IList<Order> items,
            ReportTypeEnum reportType = ReportTypeEnum.Patient)
        {
            // Every order adds an entry here, even when RequisitionComments is null or empty, so
            // an order with only an alert still reaches the later steps; entries with neither
            // comment nor alert are dropped further down.
            var commentLines = items.Select(c => new
            {
                c.Id,
                Alert = c.OrderEntryAlert,
                comment = c.RequisitionComments
            }).ToList();

            // Specimen comments join only when non-empty and form their own entry, so they come
            // out as a separate line after the requisition comment.
            commentLines.AddRange(items.Where(c => !string.IsNullOrEmpty(c.SpecimenComments)).Select(c => new
            {
                c.Id,
                Alert = c.OrderEntryAlert,
                comment = c.SpecimenComments
            }));

            // The patient's requisition comment is added unless the order's RequisitionComments
            // already contains both the patient prefix and that text. This skips a patient comment
            // that was already copied into the requisition comment, so it is not printed twice.
            var resultLine = items
                .Where(c => !string.IsNullOrEmpty(c.Patient.RequisitionsComment) &&
                            (c.RequisitionComments == null ||
                             !c.RequisitionComments.Contains(StringHelpers.PatientRequisitionCommentPrefix) ||
                             !c.RequisitionComments.Contains(c.Patient.RequisitionsComment))).Select(c => new
                            {
                                c.Id,
                                Alert = c.OrderEntryAlert,
                                comment = c.Patient.RequisitionsComment
                            });

            commentLines.AddRange(resultLine);

            // Same check as for the patient comment, using the client prefix and the client's
            // requisition comment.
            var resultLineClient = items
                .Where(c => !string.IsNullOrEmpty(c.PatientClient.RequisitionsComment) &&
                            (c.RequisitionComments == null ||
                             !c.RequisitionComments.Contains(StringHelpers.ClientRequisitionCommentPrefix) ||
                             !c.RequisitionComments.Contains(c.PatientClient.RequisitionsComment))).Select(c => new
                            {
                                c.Id,
                                Alert = c.OrderEntryAlert,
                                comment = c.PatientClient.RequisitionsComment
                            });

            commentLines.AddRange(resultLineClient);

            // Grouping on Id, alert and text keeps one copy of each identical entry, for example a
            // specimen comment equal to the requisition comment. The filter then drops entries
            // with both an empty comment and an empty alert.
            var combinedComments = commentLines.GroupBy(c => new { c.Id, c.Alert, c.comment })
                .Select(c => new { c.Key.Id, c.Key.Alert, c.Key.comment })
                .Where(c => (!string.IsNullOrEmpty(c.comment) || !string.IsNullOrEmpty(c.Alert)))
                .ToList();

            // One group per order Id and alert. Its comments are trimmed, empty ones skipped, and
            // joined with MultiLineEnter in the order they were added: requisition, specimen,
            // patient, client. Example: order 5 with requisition "A " and specimen "B" gets "A",
            // MultiLineEnter, "B" as one text, which the private overload then splits on line
            // feeds.
            return combinedComments.GroupBy(c => new { c.Id, c.Alert })
                .Select(c =>
                    new
                    {
                        c.Key.Id,
                        c.Key.Alert,
                        comment = string.Join(StringHelpers.MultiLineEnter,
                            combinedComments.Where(y => y.Id == c.Key.Id)
                                .Where(s => !string.IsNullOrEmpty(s.comment))
                                .Select(s => s.comment.Trim())
                                .ToArray())
                    })
                .SelectMany(c => GetOrderComments(c.Id, c.Alert, c.comment));
        }

        /// <summary>
        /// Applies the same collect, deduplicate and join steps as GetOrderComments to
        /// requisitions, and returns rows built by the same private overload.
        /// </summary>
        public static IEnumerable<ResultCommentViewModel> GetRequisitionComments(
            IList<Requisition> items, ReportTypeEnum reportType = ReportTypeEnum.Patient)
        {
            var commentLines = items.Select(c => new
            {
                c.Id,
                Alert = c.OrderEntryAlert,
                comment = c.RequisitionComments
            }).ToList();

            commentLines.AddRange(items.Where(c => !string.IsNullOrEmpty(c.SpecimenComments)).Select(c => new
            {
                c.Id,
                Alert = c.OrderEntryAlert,
                comment = c.SpecimenComments
            }));

            // A patient comment already held in RequisitionComments together with the patient
            // prefix is skipped, so it is not printed twice.
            var resultLine = items
                .Where(c => !string.IsNullOrEmpty(c.Patient.RequisitionsComment) &&
                            (c.RequisitionComments == null ||
                             !c.RequisitionComments.Contains(StringHelpers.PatientRequisitionCommentPrefix) ||
                             !c.RequisitionComments.Contains(c.Patient.RequisitionsComment))).Select(c => new
                            {
                                c.Id,
                                Alert = c.OrderEntryAlert,
                                comment = c.Patient.RequisitionsComment
                            });

            commentLines.AddRange(resultLine);

            var resultLineClient = items
                .Where(c => !string.IsNullOrEmpty(c.PatientClient.RequisitionsComment) &&
                            (c.RequisitionComments == null ||
                             !c.RequisitionComments.Contains(StringHelpers.ClientRequisitionCommentPrefix) ||
                             !c.RequisitionComments.Contains(c.PatientClient.RequisitionsComment))).Select(c => new
                            {
                                c.Id,
                                Alert = c.OrderEntryAlert,
                                comment = c.PatientClient.RequisitionsComment
                            });

            commentLines.AddRange(resultLineClient);

            // Drops duplicate entries and any entry whose comment and alert are both empty.
            var combinedComments = commentLines.GroupBy(c => new { c.Id, c.Alert, c.comment })
                .Select(c => new { c.Key.Id, c.Key.Alert, c.Key.comment })
                .Where(c => (!string.IsNullOrEmpty(c.comment) || !string.IsNullOrEmpty(c.Alert)))
                .ToList();

            return combinedComments.GroupBy(c => new { c.Id, c.Alert })
                .Select(c =>
                    new
                    {
                        c.Key.Id,
                        c.Key.Alert,
                        comment = string.Join(StringHelpers.MultiLineEnter,
                            combinedComments.Where(y => y.Id == c.Key.Id)
                                .Where(s => !string.IsNullOrEmpty(s.comment))
                                .Select(s => s.comment.Trim())
                                .ToArray())
                    })
                .SelectMany(c => GetOrderComments(c.Id, c.Alert, c.comment));
        }

        /// <summary>
        /// Makes preview rows for each order test. When items is given, the comment and clinical
        /// range comment come from the item with the same Id instead of from the order test. Tests
        /// are not filtered first; a test whose chosen comments are all empty gets no rows, because
        /// GetCommentLines returns an empty list.
        /// </summary>
        public static IEnumerable<LaboratoryResultViewModelPreview> LgetCommentLinesP(
            this IEnumerable<M2MOrderTest> ots, IList<ToxicologyByTestViewModel> items = null,
            ReportToxicologyResultType reporttype = ReportToxicologyResultType.Default)
        {
            var lines = new List<LaboratoryResultViewModelPreview>();
            foreach (var m2MOrderTest in ots)
            {
                string ResultComment = null;
                string ResultReportComment = null;
                string ClinicalRangeReportComment = null;

                // A cancelled test shows only its cancellation comment. The report and clinical
                // range columns stay null, so no text from those columns appears for it.
                if (m2MOrderTest.Cancelled)
                {
                    ResultComment = m2MOrderTest.CanceledComments;
                }
                else
                {
                    // FirstOrDefault gives null when no item has this test's Id. The result column
                    // for that test is then empty.
                    ResultComment = items == null
                        ? m2MOrderTest.Comments
                        : items.Where(c => c.Id == m2MOrderTest.Id)
                            .Select(c => c.Comment).FirstOrDefault();
                    ResultReportComment = m2MOrderTest.Test.ResultReportComments;
                    ClinicalRangeReportComment = items == null
                        ? m2MOrderTest.ClinicalRangeComment
                        : items.Where(c => c.Id == m2MOrderTest.Id).Select(c => c.ClinicalRangeComment)
                            .FirstOrDefault();
                }

                var commentLinesCancel = GetCommentLines(ResultComment, ResultReportComment,
                    ClinicalRangeReportComment);
                // Each split line becomes its own row for the same order test, numbered by the
                // 1-based index from GetCommentLines.
                lines.AddRange(commentLinesCancel.Select(c =>
                    new LaboratoryResultViewModelPreview(m2MOrderTest, reporttype, c.index)
                    {
                        HideComments = c.HideComments, ResultComment = c.ResultComment,
                        ResultReportComment = c.TestReportComment, ClinicalRangeComment = c.ClinicalRangeComment
                    }));
            }
            return lines;
        }

        /// <summary>
        /// Same as LgetCommentLinesP, without lookup items. Tests without any comment text are
        /// filtered out first.
        /// </summary>
        public static IEnumerable<LaboratoryResultViewModel> LgetCommentLines(this IEnumerable<M2MOrderTest> ots,
            ReportToxicologyResultType reporttype = ReportToxicologyResultType.Default)
        {
            var lines = new List<LaboratoryResultViewModel>();
            // The filter accepts a test if any of its four comment fields is set. A cancelled test
            // that passes only because of Comments or ClinicalRangeComment still gives no rows,
            // because only CanceledComments is used for it.
            var orderTests = ots.Where(m2MOrderTest => !string.IsNullOrEmpty(m2MOrderTest.Comments) ||
                    !string.IsNullOrEmpty(m2MOrderTest.Test.ResultReportComments) ||
                    !string.IsNullOrEmpty(m2MOrderTest.CanceledComments) ||
                    !string.IsNullOrEmpty(m2MOrderTest.ClinicalRangeComment))
                .ToList();
            foreach (var m2MOrderTest in orderTests)
            {
                string ResultComment = null;
                string ResultReportComment = null;
                string ClinicalRangeReportComment = null;

                if (m2MOrderTest.Cancelled)
                {
                    ResultComment = m2MOrderTest.CanceledComments;
                }
                else
                {
                    ResultComment = m2MOrderTest.Comments;
                    ResultReportComment = m2MOrderTest.Test.ResultReportComments;
                    ClinicalRangeReportComment = m2MOrderTest.ClinicalRangeComment;
                }

                var commentLinesCancel = GetCommentLines(ResultComment, ResultReportComment,
                    ClinicalRangeReportComment);
                lines.AddRange(commentLinesCancel.Select(c =>
                    new LaboratoryResultViewModel(m2MOrderTest, reporttype, c.index)
                    {
                        HideComments = c.HideComments, ResultComment = c.ResultComment,
                        ResultReportComment = c.TestReportComment, ClinicalRangeComment = c.ClinicalRangeComment
                    }));
            }
            return lines;
        }

        /// <summary>
        /// Pairs the alert lines with the joined comment lines row by row. Alert lines go to
        /// ResultComment and comment lines go to TestReportComment. Example: alert "x\ny" and
        /// comment "c" give rows (x, c, 1) and (y, null, 2).
        /// </summary>
        private static IEnumerable<ResultCommentViewModel> GetOrderComments(int Id, string Alert, string comment)
        {
            var list = new List<ResultCommentViewModel>();
            // A null alert or comment gives an empty array. An empty string still splits into one
            // empty element, so an empty alert with a comment still fills one ResultComment slot
            // per row from that single element.
            var Lines = Alert?.Split('\n') ?? new string[] { };
            var RequisitionLines = comment?.Split('\n') ?? new string[] { };

            var count = Lines.Length;
            var Requisitioncount = RequisitionLines.Length;

            // The longer of the two lists sets the row count. The shorter list fills its column
            // with null once it runs out.
            var max = Math.Max(count, Requisitioncount);
            for (var index = 0; index < max; index++)
            {
                // HideComments is set to true on every row created here, and index counts from 1.
                list.Add(new ResultCommentViewModel()
                {
                    Id = Id,
                    HideComments = true,
                    ResultComment = index < count ? Lines[index] : null,
                    TestReportComment = index < Requisitioncount ? RequisitionLines[index] : null,
                    index = index + 1
                });
            }

            return list;
        }

        /// <summary>
        /// Splits each comment with SplitLineToMultiline at widths of 60, 48 and 33 for the result,
        /// report and clinical range columns. It then zips the three results into numbered rows,
        /// where a row's cell is null once its column runs out of lines.
        /// </summary>
        private static IEnumerable<ResultCommentViewModel> GetCommentLines(string ResultComment,
            string ResultReportComment, string ClinicalRangeReportComment)
        {
            var list = new List<ResultCommentViewModel>();
            // Null or empty input gives no lines instead of calling the splitter, so a comment
            // that is entirely empty adds no rows.
            var ResultCommentLines = !string.IsNullOrEmpty(ResultComment)
                ? StringHelpers.SplitLineToMultiline(ResultComment, 60)
                : new string[] { };
            var ResultReportCommentLines = !string.IsNullOrEmpty(ResultReportComment)
                ? StringHelpers.SplitLineToMultiline(ResultReportComment, 48)
                : new string[] { };
            var ClinicalRangeReportCommentLines = !string.IsNullOrEmpty(ClinicalRangeReportComment)
                ? StringHelpers.SplitLineToMultiline(ClinicalRangeReportComment, 33)
                : new string[] { };

            // GetMaxValue over the three line counts sets how many rows are built. When all three
            // counts are zero the loop does not run and the list is empty.
            var max = MIVITIX.Core.BusinessLogic.Utils.Utils.GetMaxValue(ResultCommentLines.Length,
                ResultReportCommentLines.Length, ClinicalRangeReportCommentLines.Length);

            for (var index = 0; index < max; index++)
            {
                // The index is 1-based. The view models built by LgetCommentLines and
                // LgetCommentLinesP take it to number the comment lines of one order test.
                list.Add(new ResultCommentViewModel()
                {
                    HideComments = true,
                    ResultComment = index < ResultCommentLines.Length ? ResultCommentLines[index] : null,
                    TestReportComment = index < ResultReportCommentLines.Length
                        ? ResultReportCommentLines[index]
                        : null,
                    ClinicalRangeComment = index < ClinicalRangeReportCommentLines.Length
                        ? ClinicalRangeReportCommentLines[index]
                        : null,
                    index = index + 1
                });
            }

            return list;
        }
    }
}
