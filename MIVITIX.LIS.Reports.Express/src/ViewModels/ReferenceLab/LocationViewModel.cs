namespace MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab
{
    /// <summary>
    /// View model containing location information for the reference lab requisition report
    /// </summary>
    public class LocationViewModel
    {
        /// <summary>
        /// Kept public and parameterless so the report data source and object initializers can
        /// create instances; every field starts null.
        /// </summary>
        public LocationViewModel()
        {
                
        }

        /// <summary>
        /// Laboratory name
        /// </summary>
        public string LabName { get; set; }
        /// <summary>
        /// Location address
        /// </summary>
        public string LocationAddress { get; set; }
        /// <summary>
        /// Location phone number
        /// </summary>
        public string LocationPhone { get; set; }
        /// <summary>
        /// Location fax number
        /// </summary>
        public string LocationFax { get; set; }
    }
}
