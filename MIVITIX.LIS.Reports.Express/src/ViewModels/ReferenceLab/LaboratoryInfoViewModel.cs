namespace MIVITIX.LIS.Reports.Express.ViewModels.ReferenceLab
{
    /// <summary>
    /// View model containing laboratory information for the reference lab requisition report
    /// </summary>
    public class LaboratoryInfoViewModel
    {
        /// <summary>
        /// The empty public parameterless constructor lets the report designer and object
        /// initializers create this type; removing it while adding another constructor would break
        /// that.
        /// </summary>
        public LaboratoryInfoViewModel()
        {

        }

        /// <summary>
        /// Laboratory identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Laboratory code
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Laboratory logo
        /// </summary>
        public byte[] Logo { get; set; }
        /// <summary>
        /// Ref Lab Report Credited Signature.
        /// </summary>
        public byte[] ImageSignature { get; set; }
        /// <summary>
        /// Laboratory director name
        /// </summary>
        public string SignedBy { get; set; }
        /// <summary>
        /// Laboratory account number
        /// </summary>
        public string LabAccountNumber { get; set; }
        /// <summary>
        /// Laboratory address
        /// </summary>
        public string LabAddress { get; set; }
        /// <summary>
        /// Laboratory phone number
        /// </summary>
        public string LabPhone { get; set; }
        /// <summary>
        /// Laboratory fax number
        /// </summary>
        public string LabFax { get; set; }
        /// <summary>
        /// Laboratory name
        /// </summary>
        public string LaboratoryName { get; set; }
        /// <summary>
        /// Code for the reference laboratory the requisition is addressed to, kept apart from Code,
        /// which identifies this laboratory.
        /// </summary>
        public string CodeRefLab { get; set; }
    }
}
