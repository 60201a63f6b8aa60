using System;
using System.Collections.Generic;

namespace MIVITIX.LIS.Interfaces
{
    /// <summary>
    /// Loading LIS orders to a file
    /// </summary>
    public interface IExporter : IDisposable
    {
        /// <summary>
        /// Write orders to a file
        /// </summary>
        /// <param name="orderIds">Order identifier</param>
        /// <param name="filePath">Path to a file</param>
        /// <param name="employeeId">Identifier of the employee that has initiated the export</param>
        void Write( IEnumerable< int > orderIds, string filePath, int? employeeId );
    }
}
