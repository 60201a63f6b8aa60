/*
 * Carries a patient's bill type, payer, insurance and group identifiers and a sort value; it has
 * no logic and is marked obsolete.
 */
using System;
 
namespace MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing
{
    [Obsolete("This wont be used anymore.")]
    public class BillingInfoViewModel
    {
        public string BillType { get; set; }
        public string Payer { get; set; }
        public string InsuranceId { get; set; }
        public string InsuranceGroupId { get; set; }
        public int Sort { get; set; }
        public int PatientId { get; set; }
    }
} 
