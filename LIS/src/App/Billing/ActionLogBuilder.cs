/*
 * Builds audit ActionLog entries that record corrections to an order's test results and changes to
 * an order's status. Each public builder stamps the log with the current local time,
 * UserAuthenticator.CurrentUserId, a location, a log type and ActionType.Create, then fills
 * Changes with ScalarChange text entries. Result logs collect per-result entries from
 * CreateResultChanges or CreateAddedResultChange, driven by flags already set on each TestResult3.
 * When there is nothing to record, a builder returns null instead of a log, so callers must check
 * for null before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Shared.Enums;
namespace App.Billing
{
	  internal class ActionLogBuilder
	{
        public ActionLogBuilder() { }
        /// <summary>
        /// Emits zero to three entries for one result, checked in a fixed order (Result, Comment,
        /// Document link), one per change flag that is set; the flags are read from the result, not
        /// computed here.
        /// </summary>
        private List<Change> CreateResultChanges(TestResult3 result)
        {
            var changes = new List<Change>();

            if (result.ResultChanged)
            {
                // A special result is logged as its SpecialResult text; otherwise the qualifier
                // and number are joined with an underscore, so "<" and 5 give "<_5".
                var newResult = result.ResultType == ResultType.Special
                    ? result.SpecialResult
                    : $@"{result.SpecialResult}_{result.NumericResult}";

                // For non-special results, the old value puts the source qualifier before the
                // source value in parentheses, so "<" and "5" give "< (5)".
                var oldResult = result.ResultType == ResultType.Special
                    ? result.SourceResult
                    : result.SourceSpecialResult + $@" ({result.SourceResult})";
                // Added is tested first, so an empty source result is logged as added even when
                // the new value is also empty.
                var isAdded = string.IsNullOrEmpty(result.SourceResult);

                // Removal is judged on the raw SpecialResult or Result field, not on the formatted
                // newResult, which for non-special results always contains at least the
                // underscore.
                var isRemoved = string.IsNullOrEmpty(result.ResultType == ResultType.Special
                    ? result.SpecialResult
                    : result.Result);

                var text = isAdded
                    ? @"Added Result: " + newResult + " (" + result.Name
                    : isRemoved
                        ? @"Removed Result: " + oldResult + " (" + result.Name
                        : @"Changed Result: " + oldResult + @" to " + newResult +
                            " (" + result.Name;

                changes.Add(new ScalarChange { Value = text, PropertyName = "Result" });
            }

            if (result.CommentChanged)
            {
                // Empty source comment means added; otherwise an empty current comment means
                // removed; anything else counts as changed.
                var action = string.IsNullOrEmpty(result.SourceComment)
                    ? "Added"
                    : (string.IsNullOrEmpty(result.Comment) ? "Removed" : "Changed");

                changes.Add(new ScalarChange { Value = action + $@" Comment: {result.Name}", PropertyName = "Comment" });
            }

            if (result.DocumentIdsChanged)
            {
                // Added or removed applies only when one side has no document ids; when both sides
                // have ids, the entry reads "Changed".
                var isLinked = (!result.SourceDocumentIds.Any() && result.DocumentIds.Any());
                var isUnlinked = (!result.DocumentIds.Any() && result.SourceDocumentIds.Any());

                var documentAction = isLinked
                    ? "Added"
                    : (isUnlinked ? "Removed" : "Changed");

                changes.Add(new ScalarChange { Value = documentAction + $@" Document link: {result.Name}", PropertyName = "Document link" });
            }

            return changes;
        }
        /// <summary>
        /// Logs result-entry corrections for every result in the order, discarding the log when no
        /// result produced any entry.
        /// </summary>
        public ActionLog CreateResultsLog(OrderRow order)
        {
            var resultActionLog = new ResultsActionLog
            {
                DateTime = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                LocationType = LocationType.ResultEntry,
                LogType = LogType.Correction,
                OrderId = order.Id,
                Type = ActionType.Create
            };
            // SelectMany keeps the order of order.Results and flattens each result's list, so one
            // result may add up to three entries.
            var changes = order.Results.SelectMany(CreateResultChanges).ToList();
            resultActionLog.Changes = changes;

            if (!changes.Any())
                return null;

            return resultActionLog;
        }
        /// <summary>
        /// Uses the reporting log type and the caller's location, unlike the result logs, which use
        /// the correction log type.
        /// </summary>
        public ActionLog CreateOrderStatusLog(OrderStatus oldStatus, OrderStatus newStatus, int orderId, string note, LocationType locationType)
        {
            // Equal statuses produce no log at all.
            if (oldStatus == newStatus)
                return null;

            var orderActionLog = new OrderActionLog
            {
                DateTime = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                LocationType = locationType,
                LogType = LogType.Reporting,
                OrderId = orderId,
                Type = ActionType.Create,
                Changes = new List<Change>
                {
                    new ScalarChange
                    {
                        // The note follows after a space, so statuses A and B with note "x" give
                        // "Changed Status: A to B x".
                        PropertyName = "Status",
                        Value = $@"Changed Status: {oldStatus} to {newStatus} {note}"
                    }
                }
            };
            return orderActionLog;
        }
        /// <summary>
        /// Same shape as CreateResultsLog but with the remote location, and only results whose
        /// ReleasedChanged flag is set are logged.
        /// </summary>
        public ActionLog CreateFilteredResultsLog(OrderRow order)
        {
            var resultActionLog = new ResultsActionLog
            {
                DateTime = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                LocationType = LocationType.Remote,
                LogType = LogType.Correction,
                OrderId = order.Id,
                Type = ActionType.Create
            };

            // Each selected result is logged as added regardless of its source value, and comment
            // or document flags are not consulted.
            var changes = order.Results.Where(result => result.ReleasedChanged).Select(CreateAddedResultChange).ToList();

            resultActionLog.Changes = changes;

            if (!changes.Any())
                return null;

            return resultActionLog;
        }
        /// <summary>
        /// Formats the new value the same way as CreateResultChanges but always uses the "Added
        /// Result" text.
        /// </summary>
        private Change CreateAddedResultChange(TestResult3 result)
        {
            var newResult = result.ResultType == ResultType.Special
                ? result.SpecialResult
                : $@"{result.SpecialResult}_{result.NumericResult}";

            return new ScalarChange { Value = @"Added Result: " + newResult + " (" + result.Name, PropertyName = "Result" };
        }
        public ActionLog CreateEmptyResultsLog(IEnumerable<OrderRow> orders, OrderRow order)
        {
            var resultActionLog = new ResultsActionLog
            {
                DateTime = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                LocationType = LocationType.ResultEntry,
                LogType = LogType.Correction,
                OrderId = order.Id,
                Type = ActionType.Create
            };
            return null;
        }
        /// <summary>
        /// Applies the same three flag checks and texts as the one-argument overload to result.
        /// </summary>
        private List<Change> CreateResultChanges(IEnumerable<TestResult3> results, TestResult3 result)
        {
            var changes = new List<Change>();

            if (result.ResultChanged)
            {
                var newResult = result.ResultType == ResultType.Special
                    ? result.SpecialResult
                    : $@"{result.SpecialResult}_{result.NumericResult}";

                var oldResult = result.ResultType == ResultType.Special
                    ? result.SourceResult
                    : result.SourceSpecialResult + $@" ({result.SourceResult})";
                var isAdded = string.IsNullOrEmpty(result.SourceResult);

                var isRemoved = string.IsNullOrEmpty(result.ResultType == ResultType.Special
                    ? result.SpecialResult
                    : result.Result);

                var text = isAdded
                    ? @"Added Result: " + newResult + " (" + result.Name
                    : isRemoved
                        ? @"Removed Result: " + oldResult + " (" + result.Name
                        : @"Changed Result: " + oldResult + @" to " + newResult +
                            " (" + result.Name;

                changes.Add(new ScalarChange { Value = text, PropertyName = "Result" });
            }

            if (result.CommentChanged)
            {
                var action = string.IsNullOrEmpty(result.SourceComment)
                    ? "Added"
                    : (string.IsNullOrEmpty(result.Comment) ? "Removed" : "Changed");

                changes.Add(new ScalarChange { Value = action + $@" Comment: {result.Name}", PropertyName = "Comment" });
            }

            if (result.DocumentIdsChanged)
            {
                var isLinked = (!result.SourceDocumentIds.Any() && result.DocumentIds.Any());
                var isUnlinked = (!result.DocumentIds.Any() && result.SourceDocumentIds.Any());

                var documentAction = isLinked
                    ? "Added"
                    : (isUnlinked ? "Removed" : "Changed");

                changes.Add(new ScalarChange { Value = documentAction + $@" Document link: {result.Name}", PropertyName = "Document link" });
            }

            return changes;
        }
    }
  }
