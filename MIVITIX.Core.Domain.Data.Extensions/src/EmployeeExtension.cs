/*
 * Builds employee display names and works out an employee's access for a permission group and
 * name.
 */
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions;

public static class EmployeeExtension
{
    public static string GetFullName(this Employee self)
    {
        // The comma appears only when both names are present, giving "Doe, Jane" or just "Doe".
        return
            $"{self.LastName}{(!string.IsNullOrEmpty(self.FirstName) && !string.IsNullOrEmpty(self.LastName) ? ", " : string.Empty)}{self.FirstName}";
    }

    public static string GetFullNamePrint(this Employee self)
    {
        return
            $"{self.FirstName} {self.LastName}{(!string.IsNullOrEmpty(self.Credentials) ? ", " + self.Credentials : string.Empty)}";
    }

    public static string GetFriendlyName(this Employee self)
    {
        // Falls back to Username when both names are empty.
        if (!string.IsNullOrEmpty(self.GetFullName()))
            return self.GetFullName();
        return self.Username;
    }

    public static AccessType GetAccess(this Employee self, string group, string name)
    {
        // The grants of every applicable permission are OR-ed together starting from
        // AccessType.No, so no match yields No.
        return self.Permissions.Where(p => p.CanApplyTo(group, name))
            .Aggregate(AccessType.No, (access, permission) => access | permission.Grant);
    }
}
