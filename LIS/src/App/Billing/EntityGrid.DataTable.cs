using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Moves grid rows between DTOs and a DataTable (the grids' DataTable mode): one column per
    /// public readable property (nullable types as their underlying type), and back, each row
    /// into a new T whose writable properties are set from the columns of the same name.
    /// </summary>
    internal static class DataRowConverter
    {
        internal static DataTable ConvertToDataTable<T>(this IEnumerable<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            var properties = typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            foreach (var property in properties)
            {
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            }

            foreach (var item in items)
            {
                table.Rows.Add(properties.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            }

            return table;
        }

        internal static List<T> ConvertRows<T>(IEnumerable<DataRow> rows)
        {
            var result = new List<T>();
            foreach (var row in rows)
            {
                var item = (T)Activator.CreateInstance(typeof(T));
                foreach (DataColumn column in row.Table.Columns)
                {
                    var property = typeof(T).GetProperty(column.ColumnName);
                    if (property != null && property.CanWrite)
                    {
                        property.SetValue(item, row[column] == DBNull.Value ? null : row[column]);
                    }
                }
                result.Add(item);
            }
            return result;
        }
    }
}
