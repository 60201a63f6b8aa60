/*
 * Groups observations of one type under a single order, and repeats the order-level identifiers,
 * status, release date, provider and test type next to them.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.HL7.Models;
using System;
using System.Collections.Generic;

namespace Bindings
{
    /// <summary>
    /// The constraint allows only ObservationBase subclasses for T, so one report holds a single
    /// kind of observation, such as ToxicologyObservation.
    /// </summary>
    internal class OrderReport<T> where T:ObservationBase
    {
        public OrderReport()
        {
            
        }

        public string Identifier { get; set; }

        public string Name { get; set; }

        public string PlacerOrderNumber { get; set; }

        public string FillerOrderNumber { get; set; }

        public TestStatus Status { get; set; }

        public DateTime? ReleasedDate { get; set; }

        public OrderingProvider OrderingProvider { get; set; }

        public TestType TestType { get; set; }

        public string DiagnosticServiceSectionId { get; set; }

        public IList<T> Observations { get; set; }

        public IList<CommentBuffer> Notes { get; set;  }
    }
}
