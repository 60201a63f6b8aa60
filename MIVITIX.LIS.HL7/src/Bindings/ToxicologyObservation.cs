/*
 * Adds toxicology result fields to the shared observation fields, and keeps every value as a
 * string.
 */
using System.Collections.Generic;

namespace Bindings
{
    internal class ToxicologyObservation:ObservationBase
    {
        public ToxicologyObservation()
        {
        }

        public string CutOff { get; set; }

        public string Result { get; set; }

        public string RxVerification { get; set; }

        public string DetectionWindow { get; set; }

        public string SpecialResult { get; set; }

        /// <summary>
        /// Holds nested observations of the same type, which can form a tree.
        /// </summary>
        public IList<ToxicologyObservation> Children { get; set; }
    }
}
