using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billing subreport of the order and requisition layouts (OrderDetail, OrderDetailFax,
    /// RequisitionDetails, RequisitionLab, RequisitionLabFax; its designer file is not in the tree): one line per
    /// BillingInfoViewModel with the payer and the insurance.
    /// </summary>
    public class SubInsuranceMin : XtraReport
    {
        public SubInsuranceMin()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 110, "BillTo", "Payer", "PayerCode", "InsuranceId", "InsuredName"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
