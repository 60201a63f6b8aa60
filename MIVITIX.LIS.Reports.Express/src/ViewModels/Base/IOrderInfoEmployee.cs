/*
 * Read-write name strings for the lab director and the laboratory technologist.
 */
namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    public interface IOrderInfoEmployee
    {
        string LabDirector { get; set; }

        string LaboratoryTechnologistName { get; set; }
    }
}
