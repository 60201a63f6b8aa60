namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions.RequisitionTypes
{
    /// <summary>
    /// Requisition Type model
    /// </summary>
    public class RequisitionTypeDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the Requisition Type name.
        /// </summary>
        public string Name { get; set; }
    }
}
