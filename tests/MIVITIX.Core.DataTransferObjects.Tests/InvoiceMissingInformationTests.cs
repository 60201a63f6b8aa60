using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using Xunit;

namespace MIVITIX.Core.DataTransferObjects.Tests
{
    public class InvoiceMissingInformationTests
    {
        private static InvoiceInsuranceDTO Invoice(string insuranceId, decimal amount)
        {
            return new InvoiceInsuranceDTO
            {
                CollectionDate = new DateTime(2024, 2, 1),
                Billing = new BasicBillingInfoDTO
                {
                    requiredInfo = new RequiredInfo { InsuranceId = true, OrderDate = true, NumberOfDiagnoses = 0 },
                    InsurancedID = insuranceId
                },
                Charges = new List<ChargeInsuranceDTO>
                {
                    new ChargeInsuranceDTO { ChargeStatus = BillingChargeStatus.ACTIVE, CptCode = "80053", Amount = amount }
                }
            };
        }

        [Fact]
        public void AnInsuranceInvoiceIsRejectedWhileThePayersRequiredInformationIsMissing()
        {
            Assert.Equal(MissingTypes.Accepted, Invoice("INS-1", 25m).MissingType);
            // The payer requires the insurance id.
            Assert.Equal(MissingTypes.Rejected, Invoice("", 25m).MissingType);
            // An active charge without a price needs a price rule.
            Assert.Equal(MissingTypes.Rejected, Invoice("INS-1", 0m).MissingType);
        }
    }
}
