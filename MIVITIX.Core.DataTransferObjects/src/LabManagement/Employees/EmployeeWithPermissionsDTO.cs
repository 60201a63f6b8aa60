/*
 * Extends EmployeeDto with a list of PermissionDTO, which stays null until it is assigned.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Security;

namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

public class EmployeeWithPermissionsDTO : EmployeeDto
{
    public List<PermissionDTO> Permissions { get; set; }
    
    public EmployeeWithPermissionsDTO()
    {
    }
}
