using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.OrderRequisition
{
    /// <summary>
    /// Class OrderRequisitionResultDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.LISDTO" />
    public class OrderRequisitionResultDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the owner code.
        /// </summary>
        /// <value>The owner code.</value>
        public string OwnerCode { get; set; }
        /// <summary>
        /// Gets or sets the owner identifier.
        /// </summary>
        /// <value>The owner identifier.</value>
        public int OwnerId { get; set; }
        /// <summary>
        /// Gets or sets the test code.
        /// </summary>
        /// <value>The test code.</value>
        public string TestCode { get; set; }
        /// <summary>
        /// Gets or sets the name of the test.
        /// </summary>
        /// <value>The name of the test.</value>
        public string TestName { get; set; }
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public string Unit { get; set; }
        /// <summary>
        /// Gets or sets the reference range.
        /// </summary>
        /// <value>The reference range.</value>
        public string RefRange { get; set; }
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public TestStatus Status { get; set; }
        /// <summary>
        /// Gets or sets the type of the test.
        /// </summary>
        /// <value>The type of the test.</value>
        public TestType TestType { get; set; }
        /// <summary>
        /// Gets or sets the type of the result.
        /// </summary>
        /// <value>The type of the result.</value>
        public ResultType ResultType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OrderRequisitionResultDTO"/> is associated.
        /// </summary>
        /// <value><c>true</c> if associated; otherwise, <c>false</c>.</value>
        public bool Associated { get; set; }
        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Level { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public bool HasInvoice { get; set; }
        public string IdMasterFile { get; set; }
        public bool IsVerified { get; set; }
    }
}
