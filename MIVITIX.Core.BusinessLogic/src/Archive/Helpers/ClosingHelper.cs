/*
 * Bundles a predicate over T with a message and an argument array kept alongside it.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public class ClosingHelper<T>
    {
     
        public Predicate<T> Predicate { get; set; }

        public Object[] Args { get; set; }

        public string Message { get; set; }

    }
}
