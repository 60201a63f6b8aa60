/*
 * Declares a disposable employee service for permissions, comments, client links and business
 * hours, mostly as get and set pairs keyed by employee id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Security;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    public interface IEmployeeServices : IDisposable
    {
        EmployeeWithPermissionsDTO GetEmployeeWithPermissionsById(int employeeId);

        /// <summary>
        /// Takes the maximum amount first, then the employee id, and returns a bool.
        /// </summary>
        bool CanBeInsertedUpdated(int maxAmount, int employeeId);

        EmployeeCommentsDTO GetEmployeeComments(int employeeId);

        void SetEmployeeComments(int employeeId, EmployeeCommentsDTO dto);
        
        /// <summary>
        /// Client links use M2MClientEmployeeDTO both for reading and for updating.
        /// </summary>
        IEnumerable<M2MClientEmployeeDTO> GetEmployeeClients(int employeeId);

        void UpdateEmployeeClients(int employeeId, IEnumerable<M2MClientEmployeeDTO> clients);

        TimeRangeDTO GetBusinessHours(int employeeId);

        void SetBusinessHours(int employeeId, TimeRangeDTO rangeDto);

        /// <summary>
        /// Saves permissions from PermissionDTO items, while GetEmployeeWithPermissionsById reads
        /// them back together with the employee.
        /// </summary>
        void SaveEmployeePermissions(int employeeId, IEnumerable<PermissionDTO> dtos);
    }
}
