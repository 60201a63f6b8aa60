/*
 * Holds the employee fields that a grid or picker shows.
 */
namespace LIS.Express.ViewModels.Employees
{
    public class EmployeeGlassDTO : MIVITIX.Core.DataTransferObjects.LISDTO
    {
        public string Code { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// Formed as last name, comma, space, first name; a null part becomes empty text.
        /// </summary>
        public string FullName => $"{LastName}, {FirstName}";
        public string LastName { get; set; }
        public string Username { get; set; }
    }
}
