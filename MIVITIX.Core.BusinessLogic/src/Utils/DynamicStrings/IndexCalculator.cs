/*
 * Abstract base whose subclasses supply a comment index; Dispose does nothing unless a subclass
 * extends it.
 */
using System;

namespace MIVITIX.Core.BusinessLogic.Utils.DynamicStrings
{
    public abstract class IndexCalculator : IDisposable
    {
        public abstract int GetCommentIndex();

        public virtual void Dispose()
        {

        }
    }
}
