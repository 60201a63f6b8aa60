using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Results.Pathology
{
    /// <summary>
    /// Class OrderPathologyXtraDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Pathology.LISDTO" />
    public class OrderPathologyXtraDTO: LISDTO
    {
        /// <summary>
        /// Gets or sets the patient code.
        /// </summary>
        /// <value>The patient code.</value>
        public string PatientCode { get; set; }
        /// <summary>
        /// Gets or sets the client code.
        /// </summary>
        /// <value>The client code.</value>
        public string ClientCode { get; set; }
        /// <summary>
        /// Gets or sets the name of the client.
        /// </summary>
        /// <value>The name of the client.</value>
        public string ClientName { get; set; }
        /// <summary>
        /// Gets or sets the client address.
        /// </summary>
        /// <value>The client address.</value>
        public string ClientAddress { get; set; }
        /// <summary>
        /// Gets or sets the report comment.
        /// </summary>
        /// <value>The report comment.</value>
        public string ReportComment { get; set; }
        /// <summary>
        /// Gets or sets the prefixes.
        /// </summary>
        /// <value>The prefixes.</value>
        public List<string> Prefixes { get; set; }
    }

}
