/*
 * Formats a salesman as last name, a comma, then first and middle names: L, F M.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

    public static class SalesmanExtension
    {
        public static string GetFullName(this Salesman self)
        {
            return $"{self.LastName}, {self.FirstName} {self.MiddleName}";
        }
    }
}
