using DevExpress.XtraReports.UI;

namespace MIVITIX.LIS.Reports.Express.DefinitionsExpress
{
    /// <summary>
    /// The billing subreport of the reference lab layouts (ReferenceLab, ReferenceLabFax; its designer file is not
    /// in the tree): one line per BillingInfoViewModel with the payer, the insurance and the insured.
    /// </summary>
    public class SubInsurance : XtraReport
    {
        public SubInsurance()
        {
            Bands.AddRange(new Band[]
            {
                new TopMarginBand { Name = "TopMargin" },
                FieldLines.Line("Detail", 80, "BillTo", "BillType", "Payer", "PayerAddress", "InsuranceId", "InsuranceGroupId", "InsuredName", "InsuredBirthDate", "InsuredRelationShip"),
                new BottomMarginBand { Name = "BottomMargin" }
            });
        }
    }
}
