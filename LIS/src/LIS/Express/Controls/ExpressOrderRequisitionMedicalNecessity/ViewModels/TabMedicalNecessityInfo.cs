/*
 * Carries the free-text medical-necessity notes that the tab loads and returns.
 */
namespace LIS.Express.Controls.ExpressOrderRequisitionMedicalNecessity.ViewModels
{
    public class TabMedicalNecessityInfo
    {
        public string MedicalNecessityNotes { get; set; }
    }
}
