using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.OrderRequisition
{
    /// <summary>
    /// Class OrderRequisitionDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.OrderRequisition.LISDTO" />
    public class OrderRequisitionDTO : LISDTO
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderRequisitionDTO"/> class.
        /// </summary>
        public OrderRequisitionDTO()
        {
            // Starts with an empty list so that TestDisplay can run before any results are
            // assigned.
            this.Results = new List<OrderRequisitionResultDTO>();
        }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the client.
        /// </summary>
        /// <value>The client.</value>
        public string Client { get; set; }
        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        /// <value>The unit.</value>
        public string Unit { get; set; }
        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName { get; set; }
        /// <summary>
        /// Gets or sets the name of the first.
        /// </summary>
        /// <value>The name of the first.</value>
        public string FirstName { get; set; }
        /// <summary>
        /// Gets or sets the birth date.
        /// </summary>
        /// <value>The birth date.</value>
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// Gets or sets the patient code.
        /// </summary>
        /// <value>The patient code.</value>
        public string PatientCode { get; set; }
        /// <summary>
        /// Gets or sets the order date.
        /// </summary>
        /// <value>The order date.</value>
        public DateTime OrderDate { get; set; }
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public OrderStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the r status.
        /// </summary>
        /// <value>The r status.</value>
        public RequisitionStatus RStatus { get; set; }

        /// <summary>
        /// Gets or sets the collection date.
        /// </summary>
        /// <value>The collection date.</value>
        public DateTime? CollectionDate { get; set; }
        /// <summary>
        /// Gets or sets the results.
        /// </summary>
        /// <value>The results.</value>
        public IEnumerable<OrderRequisitionResultDTO> Results { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is requisition.
        /// </summary>
        /// <value><c>true</c> if this instance is requisition; otherwise, <c>false</c>.</value>
        public bool IsRequisition { get; set; }

        /// <summary>
        /// Gets the test display.
        /// </summary>
        /// <value>The test display.</value>
        public string TestDisplay
        {
            get
            {
                // Only top-level entries (Level 0) are listed, in their stored order. If Results
                // is set to null, this throws.
                string[] requestedTests =
                    this.Results.Where(t => t.Level == 0).Select(t => t.TestName).ToArray();
                // Example: names "CBC" and "BMP" produce "CBC, BMP". No level-0 results produce an
                // empty string.
                return string.Join(", ", requestedTests);
            }
        }

        /// <summary>
        /// Gets the status formatted.
        /// </summary>
        /// <value>The status formatted.</value>
        public string StatusFormatted => !IsRequisition? Enum.GetName(typeof(OrderStatus), this.Status).ToUpper() : Enum.GetName(typeof(RequisitionStatus), this.RStatus).ToUpper();
    }
}
