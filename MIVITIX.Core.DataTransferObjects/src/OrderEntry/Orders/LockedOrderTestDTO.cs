/*
 * Carries one locked order test for display: the test, order and user holding the lock, when it
 * was locked and released, and the order, client, patient and test details shown beside it.
 */
namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    using global::System;
    using MIVITIX.Core.Shared.Enums;

    public class LockedOrderTestDTO : LISDTO
    {
        #region Public properties

        public int OrderTestId { get; set; }

        public int OrderId { get; set; }

        public int UserId { get; set; }

        public DateTime LockTime { get; set; }

        public DateTime ReleaseTime { get; set; }

        public string Username { get; set; }

        public string OrderCode { get; set; }

        public string ClientCode { get; set; }

        public string ClientName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientFirstName { get; set; }

        public DateTime? PatientBirthdate { get; set; }

        public string TestName { get; set; }

        public TestType TestType { get; set; }

        public TestStatus Status { get; set; }
        #endregion Public properties

        #region Read only properties
        /// <summary>
        /// Builds a one-line label from the order code and the patient's last and first names. With
        /// OrderCode "A1", last name "L" and first name "F" it yields "Order Code: A1, Patient: L,
        /// F"; a null part appears as empty text.
        /// </summary>
        public string Entry => $"Order Code: {this.OrderCode}, Patient: {this.PatientLastName}, {this.PatientFirstName}";
        #endregion Read only properties
    }
}
