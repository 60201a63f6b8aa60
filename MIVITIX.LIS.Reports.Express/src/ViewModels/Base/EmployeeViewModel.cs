/*
 * Holds an employee's numeric id, name and code as plain settable properties.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class EmployeeViewModel
    {
        public EmployeeViewModel()
        {
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }
    }
}
