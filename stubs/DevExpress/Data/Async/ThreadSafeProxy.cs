// Stand-in for DevExpress.Data.Async.Helpers (DevExpress not served): an instant-feedback grid hands out each row
// wrapped in a read-only proxy; OriginalRow is the row the query gave.
using System.ComponentModel;

namespace DevExpress.Data.Async.Helpers
{
    public class ReadonlyThreadSafeProxyForObjectFromAnotherThread
    {
        public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow) { OriginalRow = originalRow; }
        public object OriginalRow { get; }

        /// <summary>A property of the original row, by name (dotted paths walk nested objects).</summary>
        public object GetValue(string propertyName)
        {
            object current = OriginalRow;
            foreach (var part in (propertyName ?? string.Empty).Split('.'))
            {
                if (current == null) return null;
                var property = TypeDescriptor.GetProperties(current).Find(part, false);
                if (property == null) return null;
                current = property.GetValue(current);
            }
            return current;
        }

        public override string ToString() => OriginalRow?.ToString() ?? string.Empty;
    }
}
