namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billing subreport of the reference lab layouts (ReferenceLab, ReferenceLabFax; its designer file is not
    /// in the tree): one line per BillingInfoViewModel with the payer, the insurance and the insured.
    /// </summary>
    public class SubInsurance : FieldLinesReport
    {
        public SubInsurance() : base(80, "BillTo", "BillType", "Payer", "PayerAddress", "InsuranceId",
            "InsuranceGroupId", "InsuredName", "InsuredBirthDate", "InsuredRelationShip")
        {
        }
    }
}
