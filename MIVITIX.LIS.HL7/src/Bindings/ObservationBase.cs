/*
 * Holds the fields that every kind of test observation in a lab report shares: identifiers, order
 * numbers, dates, status, provider, test type and notes. Derived types add the result fields for
 * one kind of test.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.HL7.Models;

namespace Bindings
{
    internal abstract class ObservationBase
    {
        protected ObservationBase()
        {
        }

        public int ObservationId { get; set; }

        public string ObservationIdentifier { get; set; }

        public string ObservationName { get; set; }

        public string FillerOrderNumber { get; set; }

        public string PlacerOrderNumber { get; set; }

        /// <summary>
        /// Nullable, so an observation that is not yet released or entered has no date instead of a
        /// default DateTime.
        /// </summary>
        public DateTime? ReleasedDate { get; set; }

        public DateTime? ResultEnteredDate { get; set; }

        public TestStatus Status { get; set; }

        public OrderingProvider OrderingProvider { get; set; }

        public TestType TestType { get; set; }

        public string DiagnosticServiceSectionId { get; set; }

        public IList<CommentBuffer> Notes { get; set; }
    }
}
