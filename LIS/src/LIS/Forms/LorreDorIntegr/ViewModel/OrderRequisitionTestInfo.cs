namespace LIS.Forms.LorreDorIntegr.ViewModel
{
    /// <summary>
    /// Class OrderRequisitionTestInfo.
    /// </summary>
    public class OrderRequisitionTestInfo
    {
        /// <summary>
        /// Gets or sets the test.
        /// </summary>
        /// <value>The test.</value>
        public string Test { get; set; }

        /// <summary>
        /// Gets or sets the reference lab.
        /// </summary>
        /// <value>The reference lab.</value>
        public string ReferenceLab { get; set; }

        /// <summary>
        /// Gets or sets the type of the billing.
        /// </summary>
        /// <value>The type of the billing.</value>
        public MIVITIX.Core.Shared.Enums.ReferenceLab.TestBillingType BillingType { get; set; }

        /// <summary>
        /// Gets or sets the payer id.
        /// </summary>
        /// <value>The payer id.</value>
        public int Payer { get; set; }

        /// <summary>
        /// Gets or sets the test id.
        /// </summary>
        /// <value>The test id.</value>
        public int TestId { get; set; }

        /// <summary>
        /// Gets or sets the order requisition id.
        /// </summary>
        /// <value>The order requisition id.</value>
        public int OrderRequisitionId { get; set; }

        /// <summary>
        /// Gets or sets the id of the patient the row belongs to.
        /// </summary>
        /// <value>The patient id.</value>
        public int PatientId { get; set; }
    }
}
