/*
 * Assigns a payer to one test on one requisition, by id; marked [Serializable].
 */
#region

using System;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.BillingInformations
{
    [Serializable]
    public class RequisitionTestBillingInfoDTO : LISDTO
    {
        public int TestId { get; set; }
        public int RequisitionId { get; set; }
        public int PayerId { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string AuthorizationNumberFive { get; set; }
        /// <summary>
        /// Five authorization numbers are strings, while PriorAuthorizationNumber below is an int.
        /// </summary>
        public string AuthorizationNumberFour { get; set; }
        public string AuthorizationNumberOne { get; set; }
        public string AuthorizationNumberThree { get; set; }
        public string AuthorizationNumberTwo { get; set; }
        public int BillingPatientInformationId { get; set; }
        /// <summary>
        /// Money values are decimal, so amounts such as 12.35 are held exactly in base ten.
        /// </summary>
        public decimal ExpectedInsurancePaymentAmount { get; set; }
        public decimal InsurancePaymentDiscountAmount { get; set; }
        public decimal PatientPaymentDiscountAmount { get; set; }
        public decimal PatientResponsibilityAmount { get; set; }
        public int PriorAuthorizationNumber { get; set; }
        public int RequisitionTestBillingInformationId { get; set; }
    }
}
