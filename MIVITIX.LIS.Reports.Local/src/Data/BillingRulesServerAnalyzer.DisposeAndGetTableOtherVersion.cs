/*
 * Releases the analyzer's unit of work on disposal and builds a one-column integer DataTable from
 * a sequence of ids, one row per id in input order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public partial class BillingRulesServerAnalyzer : IDisposable
    {
        public void Dispose()
        {
            if (unitOfWork != null)
            {
                unitOfWork.Dispose();
                // Clearing the field makes a second Dispose call do nothing.
                unitOfWork = null;
            }
        }

        public static DataTable GetTable(IEnumerable<int> ids)
        {
            var tableIds = new DataTable();
            var idColumn = tableIds.Columns.Add(TableHelperConstants.INSERT_TABLE_COLUMN_NAME, typeof(int));
            foreach (var itemID in ids)
            {
                var idRow = tableIds.NewRow();
                // The row joins the table before its first column is set; an empty sequence yields
                // a table with the column but no rows.
                tableIds.Rows.Add(idRow);
                idRow[0] = itemID;
            }
            return tableIds;
        }
    }
}
