namespace Bindings
{
    using System;
    using System.Collections.Generic;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Extensions;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.HL7.Models;
    using MIVITIX.LIS.HL7.Models.Groups;
    using System.Linq;
    using MIVITIX.LIS.HL7.Models.Enums;

    /// <summary>
    /// Maps one order test into report, observation or toxicology shapes. Every mapper reads
    /// test.Test and test.Order without null checks, so both must be loaded before calling.
    /// </summary>
    static class OrderTestMapping
    {
        /// <summary>
        /// Used to map a <see cref="M2MOrderTest"/> to an order report model and map all it's schema.
        /// </summary>
        /// <param name="test">The <see cref="M2MOrderTest"/> from the client.</param>
        /// <returns>An order report model.</returns>
        internal static OrderReport<T> ToOrderReport<T>(this M2MOrderTest test) where T : ObservationBase
        {
            // A cancelled test always reports as Cancelled, whatever status it has stored. The two
            // observation mappers repeat this rule so all three shapes agree.
            var m = new OrderReport<T>
            {
                Identifier = test.Test.Code,
                Name = test.Test.Name,
                FillerOrderNumber = test.Order.CodeValue,
                PlacerOrderNumber = test.PlacerOrderNumber,
                TestType = test.Test.Type,
                OrderingProvider = test.Physician.ToOrderingProvider(),
                ReleasedDate = test.ReleasedDate,
                Status = test.Cancelled ? TestStatus.Cancelled : test.Status,
                Observations = new List<T>(),
                Notes = new List<CommentBuffer>(),
            };

            // Create comment at order level if available, only for Screen and Confirmation
            if (test.Test.Type == TestType.Screen || test.Test.Type == TestType.Confirmation)
            {
                // Only a non-empty comment is added, so Notes stays an empty list instead of
                // holding a blank note.
                if (!string.IsNullOrEmpty(test.Test.ResultReportComments))
                {
                    m.Notes.Add(test.Test.ResultReportComments.ToReportNote());
                }
            }

            return m;
        }

        /// <summary>
        /// Used to map a <see cref="M2MOrderTest"/> to an observation model and map all it's schema.
        /// </summary>
        /// <param name="test">The <see cref="M2MOrderTest"/> from the client.</param>
        /// <returns>An observation model.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the test is null.</exception>
        internal static ResultNode ToObservation(this M2MOrderTest test)
        {
            // Unlike ToOrderReport, a null test fails here immediately instead of at the first
            // member access.
            if (test == null)
            {
                throw new ArgumentNullException();
            }

            // Notes always gets exactly two entries, in this order: the test's own comments, then
            // the test definition's report comments. An empty or null source still yields an empty
            // CommentBuffer, so each note keeps its position.
            var m = new ResultNode
            {
                ObservationId = test.TestId,
                ObservationIdentifier = test.Test.Code,
                ObservationName = test.Test.Name,
                PlacerOrderNumber = test.PlacerOrderNumber,
                FillerOrderNumber = test.Order.CodeValue,
                ReleasedDate = test.ReleasedDate,
                ResultEnteredDate = test.GetResultEnteredDate(),
                MeasuringUnit = test.MeasuringUnit,
                ReferenceRange = test.ReferenceRange,
                Status = test.Cancelled ? TestStatus.Cancelled : test.Status,
                Flag = test.GetFlag(),
                TestType = test.Test.Type,
                ResultType = !test.Test.ResultType.Equals(null) ? test.Test.ResultType : null,
                Symbol = test.GetSymbol(),
                Result = test.GetResultRounded(),
                OrderingProvider = test.Physician.ToOrderingProvider(),
                Notes = ResultTextHelpers.ToReportNotes(new[] { test.Comments, test.Test.ResultReportComments }).ToList(),
                Children = new List<ResultNode>()
            };

            return m;
        }

        /// <summary>
        /// Used to map a <see cref="M2MOrderTest"/> to a toxicology observation model and map all it's schema.
        /// </summary>
        /// <param name="test">The <see cref="M2MOrderTest"/> from the client.</param>
        /// <returns>A toxicology observation model.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the test is null.</exception>
        internal static ToxicologyObservation ToToxicologyObservation(this M2MOrderTest test)
        {
            if (test == null)
            {
                throw new ArgumentNullException();
            }

            // DiagnosticServiceSectionId is fixed to "TOX" for every toxicology observation.
            // SpecialResult is null when the test has no valid run. Children starts empty and is
            // filled by the caller.
            var m = new ToxicologyObservation
            {
                ObservationId = test.TestId,
                ObservationIdentifier = test.Test.Code,
                ObservationName = test.Test.Name,
                PlacerOrderNumber = test.PlacerOrderNumber,
                FillerOrderNumber = test.Order.CodeValue,
                ReleasedDate = test.ReleasedDate,
                ResultEnteredDate = test.GetResultEnteredDate(),
                Status = test.Cancelled ? TestStatus.Cancelled : test.Status,
                Result = test.GetReportAs(),
                CutOff = test.GetCutoff(),
                RxVerification = test.GetToxicologyVerification(),
                DetectionWindow = test.Test.DetectionWindow,
                SpecialResult = test.ValidRun?.SpecialResult,
                TestType = test.Test.Type,
                DiagnosticServiceSectionId = "TOX",
                Notes = ResultTextHelpers.ToReportNotes(new[] { test.Comments, test.Test.ResultReportComments }).ToList(),
                Children = new List<ToxicologyObservation>()
            };

            return m;
        }
    }
}
