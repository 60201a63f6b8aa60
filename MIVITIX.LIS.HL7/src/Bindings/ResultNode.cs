/*
 * Holds a result value with unit, reference range, flag and symbol on top of ObservationBase;
 * Children nests nodes into a tree and starts null.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;

namespace Bindings
{
    class ResultNode : ObservationBase
    {
        public string ReferenceRange { get; set; }
        public string MeasuringUnit { get; set; }
        public string Flag { get; set; }
        public string Symbol { get; set; }
        public string Result { get; set; }
        public Nullable<ResultType> ResultType { get; set; }
        public IList<ResultNode> Children { get; set; }
    }
}
