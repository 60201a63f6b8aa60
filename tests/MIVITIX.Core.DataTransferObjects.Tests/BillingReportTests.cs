using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using Xunit;

namespace MIVITIX.Core.DataTransferObjects.Tests
{
    public class BillingReportTests
    {
        [Fact]
        public void ClaimWithThirteenDiagnosesStillGetsItsTwelveLetters()
        {
            DiagnosisInsuranceDTO Dx(int n) => new DiagnosisInsuranceDTO { Code = "R" + n };
            var claim = new CMS1500
            {
                Charges = Enumerable.Range(0, 4).Select(i => new CMS1500ServiceLine
                {
                    Diagnosis1 = Dx(i * 4), Diagnosis2 = Dx(i * 4 + 1), Diagnosis3 = Dx(i * 4 + 2), Diagnosis4 = Dx(i * 4 + 3)
                }).ToList()
            };

            Dictionary<string, string> diagnoses = claim.Diagnoses;

            Assert.Equal(12, diagnoses.Count);
            Assert.Equal("R0", diagnoses["A"]);
        }

        [Fact]
        public void CollectionLetterAddressesTheGuarantorItWasGiven()
        {
            var letter = new CollectionLetterDTO
            {
                ResponsiblePartyContact = new ResponsiblePartyDTO { GuarantorAddress = "1 Main St", CityName = "Austin", State = "TX", ZipCode = "78701" }
            };

            Assert.Equal("1 Main St", letter.GarantorAddress);
            Assert.Equal("Austin,TX 78701", letter.GarantorAddressLineTwo);
        }
    }
}
