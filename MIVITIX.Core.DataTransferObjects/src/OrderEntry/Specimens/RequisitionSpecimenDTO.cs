namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Specimens
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Specimens;
    using global::System;

    /// <summary>
    /// Marked serializable, in the same way as OrderSpecimenDTO.
    /// </summary>
    [Serializable]
    public class RequisitionSpecimenDTO : LISDTO
    {
        /// <summary>
        /// A parameterless constructor for serializers and binders.
        /// </summary>
        public RequisitionSpecimenDTO()
        {
        }

        /// <summary>
        /// The SpecimenType navigation of the entity must be loaded, or reading Code and Name
        /// throws.
        /// </summary>
        public RequisitionSpecimenDTO(RequisitionSpecimen o)
            : base()
        {
            this.Id = o.Id;
            this.RequisitionId = o.RequisitionId;
            this.SpecimenTypeId = o.SpecimenTypeId;
            // The Ammount of the entity is exposed here under the spelling Amount, unlike
            // OrderSpecimenDTO.
            this.Amount = o.Ammount;
            this.Code = o.SpecimenType.Code;
            this.Name = o.SpecimenType.Name;
            this.Automatic = o.Automatic;
            this.Active = o.Active;
        }

        /// <summary>
        /// Gets or sets RequisitionId.
        /// </summary>
        public int RequisitionId { get; set; }

        /// <summary>
        /// Gets or sets SpecimenTypeId.
        /// </summary>
        public int SpecimenTypeId { get; set; }

        /// <summary>
        /// Gets or sets Amount.
        /// </summary>
        public int Amount { get; set; }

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
