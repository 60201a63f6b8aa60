using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Archive.Helpers;
using MIVITIX.Core.BusinessLogic.Archive.PriceManagers;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.BusinessLogic.Services.Audit;
using MIVITIX.Core.BusinessLogic.Services.Billing.Rules;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.Billing.Utils;
using MIVITIX.Core.BusinessLogic.Services.LabManagement;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Results.ClinicalRanges;
using MIVITIX.Core.BusinessLogic.Services.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Rules.Calls;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using Xunit;

namespace MIVITIX.Core.BusinessLogic.Tests
{
    /// <summary>
    /// The rules the desktop jobs rest on that need no database, reached through 002's services as
    /// ProviderService creates them (a connection string is only kept; no query runs here).
    /// </summary>
    public class BusinessRulesTests
    {
        private static readonly ProviderService Provider = new ProviderService("Data Source=(none);Initial Catalog=MIVITIX;Integrated Security=True");

        // Master files, users and result history: the screens load their service through CreateBasicOperationService.
        [Theory]
        [InlineData(typeof(ClinicalRangeAlphaDTO), typeof(ClinicalRangeAlphaService))]
        [InlineData(typeof(BillingPriceRuleDTO), typeof(BillingPriceRuleServices))]
        [InlineData(typeof(PatientMergeAuditDTO), typeof(PatientMergeAuditServices))]
        [InlineData(typeof(EmployeeDto), typeof(EmployeeServices))]
        [InlineData(typeof(ResultHistoryStandardDTO), typeof(ResultStandardServices))]
        public void CreateBasicOperationService_GivesTheScreensService(Type dto, Type expected)
        {
            var create = typeof(ProviderService).GetMethod(nameof(ProviderService.CreateBasicOperationService)).MakeGenericMethod(dto);
            using (var service = (IDisposable)create.Invoke(Provider, null))
                Assert.IsType(expected, service);
        }

        [Fact]
        public void OrderEntry_InternalComment_UpdatesOwnLatestOrStartsNew()
        {
            var mine = new OrderInternalCommentDTO { Id = 5, OrderId = 1, Origin = LocationType.Anonymous, EmployeeId = 7, Text = "old" };
            var existing = new[] { mine, new OrderInternalCommentDTO { Id = 6, OrderId = 1, Origin = LocationType.Anonymous, EmployeeId = 8 } };

            var updated = OrderServices.AddOrUpdateInternalComment(1, existing, "new", LocationType.Anonymous, 7).Single();
            var started = OrderServices.AddOrUpdateInternalComment(1, existing, "other", LocationType.Anonymous, 9).Single();

            Assert.Same(mine, updated);
            Assert.Equal("new", mine.Text);
            Assert.Equal(0, started.Id);
            Assert.Equal((1, 9, "other"), (started.OrderId, started.EmployeeId.Value, started.Text));
        }

        // StandingOrderHelper cancels a requisition by giving it a reason; the requisition screens and reports read it as Cancelled.
        [Fact]
        public void OrderEntry_RequisitionStatus_FollowsItsCancellationReasons()
        {
            var requisition = new Requisition { Status = RequisitionStatus.Active };
            requisition.CancellationReasons.Add(new CancellationReason { Name = "Standing order cancelled" });
            RequisitionHelper.UpdateStatus(requisition);
            Assert.Equal(RequisitionStatus.Cancelled, requisition.Status);

            requisition.CancellationReasons.Clear();
            RequisitionHelper.UpdateStatus(requisition);
            Assert.Equal(RequisitionStatus.Active, requisition.Status);
        }

        [Fact]
        public void Results_UnreportableRules_MatchActiveRulesOnNumericValues()
        {
            var below = new UnreportableResultDTO { Id = 1, Active = true, ComparisonOperator = ComparisonOperator.LessThan, Value = 5 };
            var above = new UnreportableResultDTO { Id = 2, Active = true, ComparisonOperator = ComparisonOperator.GreaterOrEqualThan, Value = 100 };
            var inactive = new UnreportableResultDTO { Id = 3, Active = false, ComparisonOperator = ComparisonOperator.LessThan, Value = 50 };
            var rules = new[] { below, above, inactive };

            Assert.Equal(new[] { 1 }, ResultStandardServices.MatchUnreportableResultRules(rules, "4.9").Select(r => r.Id));
            Assert.Equal(new[] { 2 }, ResultStandardServices.MatchUnreportableResultRules(rules, "100").Select(r => r.Id));
            Assert.Empty(ResultStandardServices.MatchUnreportableResultRules(rules, "20"));
            Assert.Empty(ResultStandardServices.MatchUnreportableResultRules(rules, "POS"));
        }

        [Fact]
        public void BillingInvoices_MissingInfo_ReportsHoldNoChargesAndZeroPrice()
        {
            var held = new InvoiceClientPatientDTO { OrderId = 1, CasesWithHoldBilling = "C-9" };
            var zeroByRule = new InvoiceClientPatientDTO
            {
                OrderId = 2,
                Charges = new List<ChargeClientPatientDTO> { new ChargeClientPatientDTO { PriceRuleId = 4, Amount = 0, ChargeStatus = BillingChargeStatus.Active } }
            };
            var zeroManual = new InvoiceClientPatientDTO
            {
                OrderId = 3,
                Charges = new List<ChargeClientPatientDTO>
                {
                    new ChargeClientPatientDTO { Amount = 0, Description = "CBC", ChargeStatus = BillingChargeStatus.Active },
                    new ChargeClientPatientDTO { Amount = 12, Description = "BMP", ChargeStatus = BillingChargeStatus.Active }
                }
            };
            var paidByPatient = new InvoiceClientPatientDTO
            {
                OrderId = 4, PatientResponsability = true,
                Charges = new List<ChargeClientPatientDTO> { new ChargeClientPatientDTO { Amount = 0, Description = "CBC", ChargeStatus = BillingChargeStatus.Active } }
            };

            using (var service = Provider.Create<InvoiceClientService>())
            {
                var found = service.CheckMissingInfo(new[] { held, zeroByRule, zeroManual, paidByPatient })
                    .Select(r => (r.OrderId, r.RequiredField)).ToList();

                Assert.Equal(new[] { (1, "On Hold by Case: C-9"), (1, "No Charges"), (2, "No Charges"), (3, "CBC ( Price = 0 )") }, found);
            }
        }

        [Fact]
        public void BillingPayments_PostingRules_CompileOnlyActiveRulesWithTheirCodes()
        {
            var active = new BillingPaymentPostingRule
            {
                Id = 1, Active = true,
                AdjustmentCodes = new List<BillingAdjusmentCode> { new BillingAdjusmentCode { Code = "co45" }, new BillingAdjusmentCode { Code = " " } },
                GroupCodes = new List<BillingAdjustmentGroupCode> { new BillingAdjustmentGroupCode { Code = "PR" } }
            };
            var inactive = new BillingPaymentPostingRule { Id = 2, Active = false };

            using (var service = Provider.Create<PaymentPostingRuleServices>())
            {
                var compiled = service.CompileRules(new[] { active, inactive }).Single();

                Assert.Equal(1, compiled.RuleId);
                Assert.True(compiled.AdjustmentCodes.SetEquals(new[] { "CO45" }));
                Assert.Contains("pr", compiled.GroupCodes);
                Assert.Empty(compiled.RemarkCodes);
            }
        }

        // Call results: each rule is checked against the order's tests; a rule with an empty physician list applies to
        // any physician, a test with no valid run (microbiology results only) fails a pathology rule, and a toxicology
        // rule's cut-off flags are matched against the test's flag.
        [Fact]
        public void Calls_RuleCheck_PathologyAndToxicologyRules()
        {
            var pathology = new CallRule { TestType = TestType.Pathology, PathologyResult = "MALIGNANT", Priority = OrderPriority.None, RulePhysicians = new List<Physician>() };
            var commented = new M2MOrderTest { PhysicianId = 5, ValidRun = new TestRun { ResultComments = new List<TestRunResultComment> { new TestRunResultComment { ResultComment = "MALIGNANT CELLS SEEN" } } } };
            var toxicology = new CallRule
            {
                TestType = TestType.Toxicology, Priority = OrderPriority.None, ToxicologyCalculatedConcentration = "", ToxicologyResultExpression = ComparisonOperator.NoMatter,
                ToxicologyRxVerification = ToxicologyRxVerification.NoMatter, ToxicologySpecificCutOffFlag = SpecificCutOffFlag.Critical
            };
            M2MOrderTest Tox(string flag) => new M2MOrderTest { Test = new Test(), ValidRun = new TestRun { Result = "900", SpecialResult = "POSITIVE", Flag = flag } };

            Assert.True(CallRuleHelper.Check(pathology, commented));
            Assert.False(CallRuleHelper.Check(pathology, new M2MOrderTest { PhysicianId = 5 }));
            Assert.True(CallRuleHelper.Check(toxicology, Tox("CRITICAL")));
            Assert.False(CallRuleHelper.Check(toxicology, Tox("N")));
        }

        // Archived billable items are priced by the manager of the entity type a loaded (proxied) row derives from; a
        // sensitivity carries no pricing rules and is priced at 0.
        [Fact]
        public void Billing_ArchivedSensitivity_IsPricedAtZero()
        {
            Assert.Equal(0m, new LoadedSensitivity { Price = 12 }.GetVirtualPrice(BillingType.Cash));
        }

        private class LoadedSensitivity : Domain.Data.Entities.Archive.Sensitivity { }

        // Price, billing, modifier and diagnosis rules find their overlapping rules by comparing id lists.
        [Theory]
        [InlineData(new int[0], new int[0], ComparisonResult.Equal)]
        [InlineData(new[] { 1, 2 }, new[] { 2, 1 }, ComparisonResult.Equal)]
        [InlineData(new[] { 1, 2, 3 }, new[] { 3 }, ComparisonResult.LargerContainsSmaller)]
        [InlineData(new int[0], new[] { 3 }, ComparisonResult.SmallerContainedInLarger)]
        [InlineData(new[] { 1, 4 }, new[] { 1, 2, 3 }, ComparisonResult.NotComparable)]
        public void BillingRules_CompareListItems(int[] rule, int[] other, ComparisonResult expected)
        {
            Assert.Equal(expected, ListUtils.CompareListItems(rule.ToList(), other.ToList()));
        }
    }
}
