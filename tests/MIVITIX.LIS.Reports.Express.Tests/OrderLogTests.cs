using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.BuilderExpress;
using Xunit;

namespace MIVITIX.LIS.Reports.Express.Tests
{
    public class OrderLogTests
    {
        private static Order NewOrder(int id, string code, params M2MOrderTest[] tests) => new Order
        {
            Id = id,
            CodeValue = code,
            PatientFirstName = "Ana",
            PatientLastName = "Rivera",
            Patient = new Patient { Code = "P-77" },
            Tests = new List<M2MOrderTest>(tests),
        };

        private static M2MOrderTest NewTest(int id, string shortName, int level = 0, bool cancelled = false) =>
            new M2MOrderTest { TestId = id, Level = level, Cancelled = cancelled, Test = new Test { Id = id, ShortName = shortName } };

        private static string Export(OrderLogBuilder builder, params Order[] orders)
        {
            builder.ConfigureFor(orders, null);
            builder.Build();
            return System.Text.Encoding.ASCII.GetString(builder.ExportToPdf());
        }

        [Fact]
        public void OrderLogExportsEachOrderWithItsPatientAndTests()
        {
            using (var builder = new OrderLogBuilder(ReportTypeEnum.OrderLog, ReportFormat.Pdf))
            {
                var pdf = Export(builder, NewOrder(7, "ORD-0007", NewTest(3, "CBC"), NewTest(4, "BMP")));

                Assert.StartsWith("%PDF", pdf);
                Assert.Contains("ORD-0007", pdf);
                Assert.Contains("Rivera, Ana", pdf);
                Assert.Contains("P-77", pdf);
                Assert.Contains("CBC BMP", pdf);
            }
        }

        // The order log as the locator gives it for selected order ids: a cancelled order shows its first cancellation reason.
        [Fact]
        public void OrderLogReportShowsTheCancellationReasonOfACancelledOrder()
        {
            var order = NewOrder(11, "ORD-0011");
            order.Status = OrderStatus.Cancelled;
            order.CancellationReasons.Add(new CancellationReason { Name = "Specimen lost" });
            using (var builder = new ReportBuilderExpressLocator().Resolve<int>(ReportTypeEnum.OrderLogReport, ReportFormat.Pdf))
            {
                builder.ConfigureFor(new[] { 11 }, Database.Over<ISqlProviderService>(order));
                builder.Build();

                Assert.Contains("Specimen lost", System.Text.Encoding.ASCII.GetString(builder.ExportToPdf()));
            }
        }

        [Fact]
        public void OrderLogListsOnlyActiveTopLevelTestsThatPassTheDomainRestrictions()
        {
            using (var builder = new OrderLogBuilder(ReportTypeEnum.OrderLog, ReportFormat.Pdf))
            {
                builder.AddDomainRestriction<Test>(t => t.ShortName != "HIV");
                var pdf = Export(builder, NewOrder(8, "ORD-0008",
                    NewTest(1, "CBC"), NewTest(2, "WBC", level: 1), NewTest(5, "LIPID", cancelled: true), NewTest(6, "HIV")));

                Assert.Contains("CBC", pdf);
                Assert.DoesNotContain("WBC", pdf);
                Assert.DoesNotContain("LIPID", pdf);
                Assert.DoesNotContain("HIV", pdf);
            }
        }

        [Fact]
        public void OrderLogSkipsTheOrdersThatTheDomainRestrictionsExclude()
        {
            using (var builder = new OrderLogBuilder(ReportTypeEnum.OrderLog, ReportFormat.Pdf))
            {
                builder.AddDomainRestriction<Order>(o => o.CodeValue != "ORD-0010");
                var pdf = Export(builder, NewOrder(9, "ORD-0009", NewTest(1, "CBC")), NewOrder(10, "ORD-0010", NewTest(2, "BMP")));

                Assert.Contains("ORD-0009", pdf);
                Assert.DoesNotContain("ORD-0010", pdf);
            }
        }

        [Fact]
        public void DomainRestrictionsKeyedByATypeLeaveItemsOfOtherTypesAlone()
        {
            using (var builder = new OrderLogBuilder(ReportTypeEnum.OrderLog, ReportFormat.Pdf))
            {
                builder.AddDomainRestrictions(new Dictionary<Type, IEnumerable<Func<object, bool>>>
                {
                    [typeof(Order)] = new Func<object, bool>[] { o => ((Order)o).CodeValue != "ORD-0010" },
                    [typeof(Test)] = new Func<object, bool>[] { t => ((Test)t).ShortName != "HIV" },
                });
                var tests = new List<Test> { new Test { Id = 1, ShortName = "CBC" }, new Test { Id = 6, ShortName = "HIV" } };

                Assert.Equal(new[] { "CBC" }, builder.ApplyDomainRestrinctions((System.Collections.IEnumerable)tests).Cast<Test>().Select(t => t.ShortName));
            }
        }

        // A database whose repositories read the given orders; nothing else is called.
        private sealed class Database : RealProxy
        {
            private readonly Order[] _orders;

            private Database(Type type, Order[] orders) : base(type) { _orders = orders; }

            internal static T Over<T>(params Order[] orders) => (T)new Database(typeof(T), orders).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object value = call.MethodName switch
                {
                    "Create" or "GetRepository" => new Database(type, _orders).GetTransparentProxy(),
                    "GetAll" => _orders.AsQueryable(),
                    "Dispose" => null,
                    _ => throw new NotSupportedException(call.MethodName),
                };
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
