using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;
using MIVITIX.Core.Domain.Data.Extensions;
using Xunit;

namespace MIVITIX.Core.Domain.Data.Entities.Tests
{
    public class EntityRuleTests
    {
        private static List<string> Errors(object entity)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(entity, new ValidationContext(entity), results, validateAllProperties: true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        /// <summary>
        /// Clinical ranges match a patient when MinAge &lt;= age &lt;= MaxAge, a zero bound being open.
        /// </summary>
        [Fact]
        public void AgesCompareByYearsThenMonthsThenDays()
        {
            var patient = new Age { Years = 1, Months = 2 };

            Assert.True(new Age { Years = 1 } <= patient);
            Assert.False(new Age { Years = 1, Months = 2, Days = 1 } <= patient);
            Assert.True(new Age { Years = 2 } >= patient);
            Assert.True(new Age().IsZero);
            Assert.False(patient.IsZero);
            Assert.Equal("1 Y, 2 M", patient.ToString());
        }

        [Fact]
        public void BillingRangeMustNotEndBeforeItStarts()
        {
            Assert.Empty(Errors(new BillingRange(2020, 1, 1, 2020, 1, 1)));
            Assert.Equal(new[] { "InitYear must be smaller than FinalYear" }, Errors(new BillingRange(2021, 1, 1, 2020, 12, 31)));
            Assert.Equal(new[] { "InitMonth must be smaller than FinalMonth" }, Errors(new BillingRange(2020, 5, 1, 2020, 3, 1)));
            Assert.Equal(new[] { "InitDay must be smaller than FinalDay" }, Errors(new BillingRange(2020, 3, 9, 2020, 3, 1)));
        }

        [Fact]
        public void AdjustmentCodeAndBillingRuleBoundsAreChecked()
        {
            var code = new BillingAdjusmentCode { Code = "CO-45", Description = "Charge exceeds fee schedule" };
            Assert.Empty(Errors(code));

            code.Code = "CO 45!";
            code.Start = new DateTime(2026, 2, 1);
            code.Stop = new DateTime(2026, 1, 1);
            var errors = Errors(code);
            Assert.Contains("Code: Use (-), (_), (.), letters and numbers only please", errors);

            code.Code = "CO45";
            Assert.Equal(new[] { "Start must be smaller than Stop" }, Errors(code));

            Assert.Equal(new[] { "From must be smaller than To" }, Errors(new BBillingRule { From = 5, To = 3 }));
            Assert.Empty(Errors(new BBillingRule { From = 4, To = 4 }));
        }

        [Fact]
        public void CardPaymentKeepsOnlyTheLastFourDigitsAndNoSecurityCode()
        {
            var payment = new Archive.Payment { CreditCardNumber = "4111111111111111", SecurityCode = "123" };

            Assert.Equal("************1111", payment.CreditCardNumber);
            Assert.Null(payment.SecurityCode);
        }

        [Fact]
        public void PageRowBoundsAreOneBased()
        {
            var page = new PageItems<int>(Enumerable.Range(41, 15), pageIndex: 2, pageSize: 20, pageCount: 3, rowCount: 15, itemsCount: 55);
            Assert.Equal(41, page.RowStartIndex);
            Assert.Equal(55, page.RowEndIndex);

            var empty = new PageItems<int>(Enumerable.Empty<int>(), 0, 20, 1, 0, 0);
            Assert.Equal(0, empty.RowStartIndex);
        }
    }
}
