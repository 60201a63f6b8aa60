using System;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using Xunit;

namespace MIVITIX.Core.Projections.Tests
{
    public class BillingMappingTests
    {
        [Fact]
        public void QuickEditOfAnInsuranceInvoiceWritesTheInsuredBackButNotThePayer()
        {
            var payer = new BillingPayer { Id = 4, Name = "Acme Health" };
            var billType = new BillingBillType { Id = 2, Name = "Insurance" };
            var information = new PatientBillingInformation
            {
                Id = 30, PatientId = 8, PayerId = 4, Payer = payer, BillTypeId = 2, BillType = billType,
                InsuranceId = "OLD-1", InsuredLastName = "Lee", InsuredBirthDate = new DateTime(1980, 5, 6)
            };

            QuitEditInsuranceInvoiceDTO dto = DataAccessMapper.Instance.Mapper.Map<PatientBillingInformation, QuitEditInsuranceInvoiceDTO>(information);
            Assert.Equal("Acme Health", dto.Payer);
            Assert.Equal("Insurance", dto.BillType);

            dto.InsuranceId = "NEW-2";
            dto.InsuredLastName = "Lee-Park";
            dto.PayerId = 99;
            dto.BillTypeId = 98;
            DataAccessMapper.Instance.Mapper.Map(dto, information);

            Assert.Equal("NEW-2", information.InsuranceId);
            Assert.Equal("Lee-Park", information.InsuredLastName);
            Assert.Equal(new DateTime(1980, 5, 6), information.InsuredBirthDate);
            Assert.Equal(4, information.PayerId);
            Assert.Same(payer, information.Payer);
            Assert.Equal(2, information.BillTypeId);
            Assert.Same(billType, information.BillType);
        }
    }
}
