using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.HL7ExportLogs;
using MIVITIX.Core.Domain.Data.Entities.HL7ExportLogs;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.HL7ExportLogs
{
    /// <summary>
    /// HL7 export log service.
    /// </summary>
    public interface IHL7ExportLogService : IService<HL7ExportLogDTO>, IDisposable
    {
        /// <summary>
        /// Logs still pending export, as a composable query.
        /// </summary>
        IQueryable<HL7ExportLogDTO> GetPendingToExport(); 

        /// <summary>
        /// Batch insert of log entries.
        /// </summary>
        void Insert(IEnumerable<HL7ExportLogDTO> hl7Logs);

        /// <summary>
        /// Batch insert of log entries for orders that have no log of the same export type yet.
        /// </summary>
        void AddGenerateOnlyOnlyNotExported(IEnumerable<HL7ExportLogDTO> hl7Logs);
    }
}
