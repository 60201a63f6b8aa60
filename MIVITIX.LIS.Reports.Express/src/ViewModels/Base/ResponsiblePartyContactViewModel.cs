namespace MIVITIX.LIS.Reports.Express.ViewModels.Base
{
    /// <summary>
    /// ResponsibleParty and  ResponsiblePartyAddress Information.
    /// </summary>
    public class ResponsiblePartyContactViewModel
    {
        #region Public Properties
        /// <summary>
        /// Responsible PartyAddress Phone Number.
        /// </summary>      
        public string GuarantorTel { get; set; }

        /// <summary>
        /// Responsible PartyAddress Name.
        /// </summary>       
        public string GuarantorName { get; set; }

        /// <summary>
        /// Responsible PartyAddress Full Address.
        /// </summary>       
        public string GuarantorAddress { get; set; }

        /// <summary>
        /// Responsible PartyAddress Place.
        /// </summary>       
        public string GuarantorRelationShip { get; set; }

        /// <summary>
        /// Gets and Set ResponsibleParty.PatientId for link to relational information.
        /// </summary>
        public int OwnerId { get; set; }

        #endregion Public Properties
    }
}
