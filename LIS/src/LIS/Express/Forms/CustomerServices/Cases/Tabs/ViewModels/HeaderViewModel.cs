/*
 * Carries five plain text fields with public setters, and performs no validation or formatting on
 * them.
 */
namespace LIS.Express.Forms.CustomerServices.Cases.Tabs.ViewModels
{
    public class HeaderViewModel
    {
        public string Subject { get; set; }
        public string Category { get; set; }
        public string Subcategory { get; set; }
        public string AssignedTo { get; set; }
        public string Client { get; set; }

        /// <summary>
        /// Sets nothing, so every property stays null until it is assigned.
        /// </summary>
        public HeaderViewModel()
        {
        }
    }
}
