namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Class Observation.
    /// </summary>
    internal class Observation
    {
        /// <summary>
        /// Gets or sets the observation id.
        /// </summary>
        /// <value>The observation id.</value>
        public int ObservationId { get; set; }
        /// <summary>
        /// Gets or sets the requisition id.
        /// </summary>
        /// <value>The requisition id.</value>
        public int RequisitionId { get; set; }
        /// <summary>
        /// Gets or sets the test id.
        /// </summary>
        /// <value>The test id.</value>
        public int TestId { get; set; }
        /// <summary>
        /// Gets or sets the standing order owner id.
        /// </summary>
        /// <value>The standing order owner id.</value>
        public int? StandingOrderOwnerId { get; set; }
    }
}
