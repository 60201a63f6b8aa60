/*
 * Links the order given by OrderId to two staff name strings and implements IOrderInfoEmployee;
 * nothing is validated.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public class OrderInfoEmployeeViewModel : IOrderInfoEmployee
    {
        public OrderInfoEmployeeViewModel()
        {
        }

        public int OrderId { get; set; }

        public string LabDirector { get; set; }

        public string LaboratoryTechnologistName { get; set; }
    }
}
