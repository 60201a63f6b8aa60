using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local.Builders;
using MIVITIX.LIS.Reports.Local.Data;
using Xunit;

namespace MIVITIX.LIS.Reports.Local.Tests
{
    public class LaboratoryReportHelpersTests
    {
        // The laboratory and micro results reports list a microbiology test's final results before every preliminary
        // finding: one line per reportable antibiotic of an organism (an antibiotic with no interpretation gives none).
        [Fact]
        public void MicrobiologyResultsListReportableAntibioticsThenPreliminaryFindings()
        {
            var order = new Order { Id = 1, Status = OrderStatus.Completed };
            var test = new M2MOrderTest
            {
                Id = 2, OrderId = 1, Order = order, TestId = 3, Released = true,
                Test = new Test { Id = 3, Code = "CULT", Name = "Urine culture", ShortName = "Urine culture", Type = TestType.Microbiology },
            };
            test.ParentTest = test.Test;
            var final = new MicrobiologyFinalResult { Parent = test, Organisms = new List<M2MOrganismMicrobiologyFinalResult>() };
            var organism = new M2MOrganismMicrobiologyFinalResult
            {
                OrganismId = 4, Organism = new Organism { Id = 4, Name = "E. coli" }, MicrobiologyFinalResult = final,
                M2MAntibioticM2MOrganismMicrobiologyFinalResults = new List<M2MAntibioticM2MOrganismMicrobiologyFinalResult>(),
            };
            foreach (var (id, name, interpretation) in new[] { (5, "Ampicillin", MicrobiologyInterpretationTypeEnum.Resistant), (6, "Colistin", MicrobiologyInterpretationTypeEnum.None) })
            {
                organism.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Add(new M2MAntibioticM2MOrganismMicrobiologyFinalResult
                {
                    AntibioticId = id, Antibiotic = new Antibiotic { Id = id, Name = name }, InterpretationType = interpretation,
                    M2MOrganismMicrobiologyFinalResult = organism,
                });
            }
            final.Organisms.Add(organism);
            test.MicrobiologyFinalResult = final;
            test.MicrobiologyPreliminaryResult = new MicrobiologyPreliminaryResult
            {
                M2MFindingMicrobiologyPreliminaryResults = new List<M2MFindingMicrobiologyPreliminaryResult>
                {
                    new M2MFindingMicrobiologyPreliminaryResult { FindingId = 7, Finding = new Finding { Id = 7, Name = "Gram-negative rods" } }
                }
            };

            var lines = LaboratoryReportHelpers.GetMicrobiologyResults(new[] { test });

            Assert.Equal(new[] { "Ampicillin", null }, lines.Select(l => l.AntibioticName));
            Assert.Equal("E. coli", lines[0].OrganismName);
            Assert.Equal("Gram-negative rods", lines[1].FindingName);
        }

        private class MicroResultsProbe : MicroResultsReportBuilder
        {
            public MicroResultsProbe() : base(null, ReportTypeEnum.MicroResultsVerificationReport, ReportFormat.Pdf)
            {
                AddSetting(new ReportParams(new Dictionary<string, object>()));
            }

            public IList Rows => DataSources.Values.Single();
        }

        // The micro results verification report lists only orders with a microbiology test: an order of other
        // tests alone gets no row.
        [Fact]
        public void MicroResultsReportLeavesOutOrdersWithoutMicrobiologyTests()
        {
            var order = new Order { Id = 1, Status = OrderStatus.Completed, Patient = new Patient { Id = 2, Code = "P-2" } };
            order.Tests.Add(new M2MOrderTest
            {
                Id = 2, OrderId = 1, Order = order, TestId = 3, Released = true,
                Test = new Test { Id = 3, Code = "GLU", Name = "Glucose", ShortName = "GLU", Type = TestType.Normal },
            });
            var builder = new MicroResultsProbe();

            builder.ConfigureForGeneric(new List<Order> { order }, UnitOfWork.Over(new List<M2MOrderTest>()));

            Assert.Empty(builder.Rows);
        }

        private class MissingInformationProbe : MissingInformationReportBuilder
        {
            public MissingInformationProbe() : base(null, ReportTypeEnum.MissingInformationReport, ReportFormat.Pdf) { }

            public IList Rows => DataSources.Values.Single();
        }

        // The missing information report lists what each order lacks, here a responsible-party order whose patient
        // has no address.
        [Fact]
        public void MissingInformationReportListsWhatEachOrderLacks()
        {
            var order = new Order
            {
                Id = 1, CodeValue = "ORD-0001", BillingInfoType = BillingType.RP, InvoiceDatas = new List<InvoiceData>(),
                Patient = new Patient { Id = 2, Contacts = new List<ResponsiblePartyContacts>(), Attorney = new List<ResponsiblePartyAttorney>() },
            };
            var builder = new MissingInformationProbe();

            builder.ConfigureForGeneric(new List<Order> { order }, null);

            Assert.Equal(new[] { "ORD-0001" }, builder.Rows.Cast<RequiredResult>().Select(r => r.Code));
        }

        // Invoices come from EF as proxies deriving from the entity; InvoiceFactory looks them up by that base type.
        private class LoadedInvoice : InvoiceOrder
        {
        }

        // Over two or more invoices, a line's BalanceTotal adds its invoice's balance to those of the invoices
        // before it.
        [Fact]
        public void TransactionBalanceTotalAddsUpTheInvoicesBeforeIt()
        {
            LoadedInvoice InvoiceOf(int id, decimal price) => new LoadedInvoice
            {
                Id = id, Code = "INV-" + id, TransactionType = TransactionType.Invoice, Date = new DateTime(2021, 3, id),
                BilledEntities = new List<BilledEntity> { new BilledEntity { Price = price } },
            };

            var lines = new Transaction[] { InvoiceOf(1, 100m), InvoiceOf(2, 50m) }.GetViewTransactions();

            Assert.Equal(new[] { "100", "150" }, lines.Select(l => l.BalanceTotal));
        }

        private class TransactionsProbe : TransactionsReportBuilder
        {
            public TransactionsProbe(ReportTypeEnum type) : base(null, type, ReportFormat.Pdf) { }

            public string Parameter(string name) => Parameters[name];
        }

        // The refunds, adjustments and price-change reports share the transaction layout; the report is labelled with
        // the type the user chose.
        [Fact]
        public void TransactionsReportIsLabelledWithTheChosenTypeOnTheSharedLayout()
        {
            var builder = new TransactionsProbe(ReportTypeEnum.RefundsProcessed);

            builder.ConfigureForGeneric(new List<Transaction>(), null);

            Assert.Equal("RefundsProcessed", builder.Parameter("TransactionsParameter"));
            Assert.Equal("Primary.TransactionSample.Pdf", builder.Path);
        }

        // The cumulative report screen hands the builder entries with no client list (SelectedClientToFilter null);
        // the report keeps a patient's ordinary tests and leaves out the calculated ones (testsToExclude), and
        // those of a cancelled order.
        [Fact]
        public void CumulativeResultsKeepOrdinaryTestsOfOrdersNotCancelledWithoutClientList()
        {
            var client = new Client
            {
                Id = 5, Name = "Clinic", ZipCode = new ZipCode { Code = "00901", City = new City { Name = "San Juan", State = new State { USPCode = "PR" } } },
            };
            var order = new Order
            {
                Id = 1, Status = OrderStatus.Completed, PatientId = 2, Patient = new Patient { Id = 2, ClientId = 5 },
                PatientClientId = 5, PatientClient = client, OrderDate = new DateTime(2021, 3, 5),
            };
            M2MOrderTest OrderTest(int id, int testId, TestType type) => new M2MOrderTest
            {
                Id = id, OrderId = 1, Order = order, TestId = testId,
                Test = new Test { Id = testId, Code = "T" + testId, Name = "Test " + testId, ShortName = "T" + testId, Type = type },
            };
            var tests = new List<M2MOrderTest> { OrderTest(10, 3, TestType.Normal), OrderTest(11, 4, TestType.Calculated) };
            var entries = new[] { 3, 4 }.Select(testId => new CummulativeDataViewModel
            {
                PatientId = 2, TestId = testId, M2mId = 11, Count = 1, CurrentClient = true, CurrentClientId = 5, SelectedClientToFilter = null,
            });

            var results = CummulativeReportHelper.GetResults(entries, 7, UnitOfWork.Over(tests)).ToList();

            Assert.Equal(new[] { 10 }, results.Select(r => r.Id));

            order.Status = OrderStatus.Cancelled; // as OrderService stores a cancelled order
            Assert.Empty(CummulativeReportHelper.GetResults(entries, 7, UnitOfWork.Over(tests)));
        }

        // A patient's medication row of the toxicology results preview notes the order's medication entries
        // (M2MMedicationOrder ids) for that medication.
        [Fact]
        public void ToxicologyPreviewNotesMedicationOrderIdsOfTheMedication()
        {
            var order = new Order { Id = 1, Status = OrderStatus.Completed, Medications = new List<M2MMedicationOrder>() };
            var medication = new Medication { Id = 7, Name = "Oxycodone" };
            order.Medications.Add(new M2MMedicationOrder { Id = 20, OrderId = 1, Order = order, MedicationId = 7, Medication = medication });
            var test = new M2MOrderTest
            {
                Id = 2, OrderId = 1, Order = order, TestId = 3,
                Test = new Test { Id = 3, Code = "OXY", Name = "Oxycodone", ShortName = "OXY", Type = TestType.Normal },
            };
            var items = new List<ToxicologyByTestViewModel>
            {
                new ToxicologyByTestViewModel { Id = 2, M2MOrderTestId = 2, ToxicologyResultType = ToxicologyResultType.PatMdz, Memo = "", ScreenOrTestName = "OXY" }
            };

            var rows = LaboratoryReportHelpers.GetToxicologyResultss(new List<M2MOrderTest> { test }, items, out _);

            Assert.Equal("20", rows.Single(r => r.Description == "Oxycodone").Notes);
        }

        // A unit of work whose repositories read the given order tests, and no other entities; nothing else is called.
        private sealed class UnitOfWork : RealProxy
        {
            private readonly IList<M2MOrderTest> _tests;

            private UnitOfWork(Type type, IList<M2MOrderTest> tests) : base(type) { _tests = tests; }

            internal static IUnitOfWork Over(IList<M2MOrderTest> tests) => (IUnitOfWork)new UnitOfWork(typeof(IUnitOfWork), tests).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName switch
                {
                    "GetRepository" => new UnitOfWork(type, _tests).GetTransparentProxy(),
                    "GetAll" or "GetActives" when type == typeof(IQueryable<M2MOrderTest>) => _tests.AsQueryable(),
                    "GetAll" or "GetActives" => Array.CreateInstance(type.GetGenericArguments()[0], 0).AsQueryable(),
                    _ => throw new NotSupportedException(call.MethodName),
                };
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
