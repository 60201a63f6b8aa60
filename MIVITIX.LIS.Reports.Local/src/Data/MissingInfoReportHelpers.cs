/*
 * Converts a sequence of integer ids into a one-column DataTable named TestIds, with one row per
 * id in enumeration order; an empty sequence yields the column with no rows.
 */
using System.Collections.Generic;
using System.Data;
using MIVITIX.Core.BusinessLogic;
using MIVITIX.LIS.Reports.Core;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static class MissingInfoReportHelpers
    {
        public static DataTable GetTable(IEnumerable<int> ids)
        {
            var table = new DataTable();

            var colOne = table.Columns.Add("TestIds", typeof(int));

            foreach (var id in ids)
            {
                var row = table.NewRow();
                table.Rows.Add(row);
                row[0] = id;
            }

            return table;
        }
    }
}
