/*
 * Carries grid row-selection event data, fixed once constructed: a DTO sequence, search lookup
 * editors keyed by column string, and a row count.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Core.ExpressGridEditEntity
{
   public class RowselectedEventArgs : EventArgs
   {
      #region Public Properties

      public readonly IEnumerable<LISDTO> ListDto;
      public readonly Dictionary<string, RepositoryItemSearchLookUpEdit> ColumnLookups;
      public readonly int RowCount;

      #endregion

      /// <summary>
      /// Leaves both references null and RowCount zero.
      /// </summary>
      public RowselectedEventArgs()
      {  
      }

      /// <summary>
      /// Keeps the passed references themselves, so handlers see later changes to the dictionary or
      /// sequence.
      /// </summary>
      public RowselectedEventArgs(Dictionary<string, RepositoryItemSearchLookUpEdit> columnLookups, int rowCount, IEnumerable<LISDTO> listDto)
      {
         ColumnLookups = columnLookups;
         RowCount = rowCount;
         ListDto = listDto;
      }
   }
}
