using System;

namespace MIVITIX.Core.Shared.Extensions
{
    /// <summary>
    /// Object helpers for use inside expressions.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs <paramref name="action"/> on the object and returns the same object, so values that
        /// depend on other members can be set right after an object initializer.
        /// </summary>
        public static T With<T>(this T source, Action<T> action)
        {
            action(source);
            return source;
        }
    }
}
