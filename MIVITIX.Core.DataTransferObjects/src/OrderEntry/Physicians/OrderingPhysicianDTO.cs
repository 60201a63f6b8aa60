namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians
{
    /// <summary>
    /// Data transfer object for Ordering Physician
    /// </summary>
    public class OrderingPhysicianDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the Order ID
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// Gets or sets the physician code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the physician name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the physician NPI
        /// </summary>
        public string NPI { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderingPhysicianDTO"/> class.
        /// </summary>
        public OrderingPhysicianDTO()
        {
            // Defaults give a new, active, unsaved physician with empty rather than null code and
            // name.
            this.Id = 0;
            this.OrderId = 0;
            this.Active = true;
            this.Code = string.Empty;
            this.Name = string.Empty;
        }

        /// <summary>
        /// Copies the values of the provided ordering physician
        /// </summary>
        /// <param name="ordering">
        /// ordering Value
        /// </param>
        public OrderingPhysicianDTO(OrderingPhysicianDTO ordering)
        {
            // Copy constructor: all values are copied, including NPI; a null argument throws.
            this.Id = ordering.Id;
            this.OrderId = ordering.OrderId;
            this.Active = ordering.Active;
            this.Code = ordering.Code;
            this.Name = ordering.Name;
            this.NPI = ordering.NPI;
        }
    }
}
