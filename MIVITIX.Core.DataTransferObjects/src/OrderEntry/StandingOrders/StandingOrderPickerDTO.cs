namespace MIVITIX.Core.DataTransferObjects.OrderEntry.StandingOrders
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// One row of the standing order picker, with the test and frequency already formatted as text
    /// for display.
    /// </summary>
    public class StandingOrderPickerDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets ClientId.
        /// </summary>
        public int ClientId { get; set; }

        /// <summary>
        /// Gets or sets ClientName.
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// Gets or sets PatientId.
        /// </summary>
        public int PatientId { get; set; }

        /// <summary>
        /// Gets or sets Patient LastName.
        /// </summary>
        public string PatientLastName { get; set; }

        /// <summary>
        /// Gets or sets Patient FirstName.
        /// </summary>
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Gets or sets Test.
        /// </summary>
        public string Test { get; set; }

        /// <summary>
        /// Gets or sets Start.
        /// </summary>
        public DateTime? Start { get; set; }

        /// <summary>
        /// Gets or sets Frequency.
        /// </summary>
        public string Frequency { get; set; }

        /// <summary>
        /// Gets or sets End.
        /// </summary>
        public DateTime? End { get; set; }

        /// <summary>
        /// Gets or sets Next.
        /// </summary>
        public DateTime? Next { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public StandingOrderStatus Status { get; set; }
    }
}
