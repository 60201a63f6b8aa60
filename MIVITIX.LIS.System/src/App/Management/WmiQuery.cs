/*
 * Wraps a named WMI query so it can be shown as text. The name, scope and query are kept exactly
 * as given, and none of them may be null.
 */
namespace App.Management
{
    internal class WmiQuery : INamed
    {
        private readonly string scope, query, name;

        public WmiQuery(string name, string scope, string query)
        {
            this.name = name ?? throw new System.ArgumentNullException(nameof(name));
            this.scope = scope ?? throw new System.ArgumentNullException(nameof(scope));
            this.query = query ?? throw new System.ArgumentNullException(nameof(query));
        }

        public string Name => name;

        /// <summary>
        /// Calls WmiManagement.Query afresh on every call and joins what it returns with no
        /// separator, so nothing is cached between calls.
        /// </summary>
        public string ToDisplayString()
            => string.Concat(MIVITIX.LIS.Windows.WMI.WmiManagement.Query(scope, query));
    }
}
