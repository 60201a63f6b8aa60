namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
    using global::System;

    /// <summary>
    /// Marked serializable so it can pass through binary or session serialization together with the
    /// other order DTOs.
    /// </summary>
    [Serializable]
    public class OrderSpecimenDTO : LISDTO
    {
        /// <summary>
        /// A parameterless constructor for serializers and binders, which fill in the properties
        /// afterwards.
        /// </summary>
        public OrderSpecimenDTO()
        {
        }

        /// <summary>
        /// The SpecimenType navigation of the entity must be loaded, or reading Code and Name
        /// throws.
        /// </summary>
        public OrderSpecimenDTO(Order_Specimen o)
            : base()
        {
            this.Id = o.Id;
            this.OrderId = o.OrderId;
            this.SpecimenTypeId = o.SpecimenTypeId;
            // The name Ammount matches the entity property and must stay spelled this way for
            // callers that bind to it.
            this.Ammount = o.Ammount;
            this.Automatic = o.Automatic;
            this.Code = o.SpecimenType.Code;
            this.Name = o.SpecimenType.Name;
            this.Active = o.Active;
        }

        /// <summary>
        /// Gets or sets OrderId.
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// Gets or sets SpecimenTypeId.
        /// </summary>
        public int SpecimenTypeId { get; set; }

        /// <summary>
        /// Gets or sets Ammount.
        /// </summary>
        public int Ammount { get; set; }

        /// <summary>
        /// Gets or sets Automatic.
        /// </summary>
        public bool Automatic { get; set; }

        /// <summary>
        /// Gets or sets Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name { get; set; }
    }
}
