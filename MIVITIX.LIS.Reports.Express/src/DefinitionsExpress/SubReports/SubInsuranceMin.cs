namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billing subreport of the order and requisition layouts (OrderDetail, OrderDetailFax,
    /// RequisitionDetails, RequisitionLab, RequisitionLabFax; its designer file is not in the tree): one line per
    /// BillingInfoViewModel with the payer and the insurance.
    /// </summary>
    public class SubInsuranceMin : FieldLinesReport
    {
        public SubInsuranceMin() : base(110, "BillTo", "Payer", "PayerCode", "InsuranceId", "InsuredName")
        {
        }
    }
}
