namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// Records which user holds the lock on a requisition and when, with client and patient fields
    /// for showing who is affected.
    /// </summary>
    public class LockedRequisitionDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Requisition Id.
        /// </summary>
        public int RequisitionId { get; set; }

        /// <summary>
        /// Gets or sets User Id.
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Gets or sets Lock Time.
        /// </summary>
        public DateTime LockTime { get; set; }

        /// <summary>
        /// Gets or sets Release Time.
        /// </summary>
        public DateTime ReleaseTime { get; set; }

        /// <summary>
        /// Gets or sets Username.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets Requisition Code.
        /// </summary>
        public string RequisitionCode { get; set; }

        /// <summary>
        /// Gets or sets Client Code.
        /// </summary>
        public string ClientCode { get; set; }

        /// <summary>
        /// Gets or sets Client Name.
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// Gets or sets Patient Last Name.
        /// </summary>
        public string PatientLastName { get; set; }

        /// <summary>
        /// Gets or sets Patient First Name.
        /// </summary>
        public string PatientFirstName { get; set; }

        /// <summary>
        /// Gets or sets Patient Birthdate.
        /// </summary>
        public DateTime? PatientBirthdate { get; set; }

        /// <summary>
        /// A one-line summary for lists, for example "Requisition Code: R1, Patient: Doe, Jane";
        /// null names come out as empty text.
        /// </summary>
        public string Entry
        {
            get
            {
                return $"Requisition Code: {this.RequisitionCode}" +
                    $", Patient: {this.PatientLastName}, {this.PatientFirstName}";
            }
        }
    }
}
