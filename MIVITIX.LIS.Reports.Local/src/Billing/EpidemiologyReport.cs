/*
 * Builds the epidemiology breakdown report from a list of orders. ConfigureForGeneric computes
 * per-client count summaries, registers the date parameters, eleven subreports and two data
 * sources, then hooks HandleSubreportProcessing. That handler later supplies each subreport's rows
 * for the one client named by its PatientClientId and SubTypeReport parameters. The unit of work
 * handed to ConfigureForGeneric is kept in _context and read by the BCID subreport, so
 * configuration must come before subreport processing; Dispose releases it.
 * FilterReportDataGeneric keeps only orders that have a non-cancelled microbiology test with a
 * final result.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Reports;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Core;
using MIVITIX.LIS.Reports.Local;
using MIVITIX.LIS.Reports.Local.ViewModels;

namespace Billing
{
    internal class EpidemiologyReport : ReportBuilder<Order>
    {
        /// <summary>
        /// Set only in ConfigureForGeneric and read only by the BCID_37 branch, so that branch
        /// needs configuration to have run first. Dispose releases it and sets it back to null.
        /// </summary>
        private IUnitOfWork _context;
        /// <summary>
        /// The report type is fixed to EpidemiologyBreakdown_35; callers choose only the proxy and
        /// the output format.
        /// </summary>
        public EpidemiologyReport(IReportProxy reportProxy, ReportFormat reportFormat) : base(reportProxy, ReportTypeEnum.EpidemiologyBreakdown_35, reportFormat) { }

        /// <summary>
        /// These names serve both as the report parameter names and as the keys used to read the
        /// owner's date values.
        /// </summary>
        private const string StartDateParameterName = "StartDate";
        private const string EndDateParameterName = "EndDate";

        public override void ConfigureForGeneric(IList<Order> items, IUnitOfWork context)
        {
            _context = context;

            // ToList materialises the incoming items once, so the counting lambdas below enumerate
            // a list rather than re-running the caller's sequence.
            var data = items
                .Select(c => c)
                .ToList();

            // Counts non-cancelled tests with a non-empty MicroFlag, not orders. For example, a
            // client with two orders holding 3 and 1 flagged tests yields 4.
            Func<int, int> totalOrders = (int id) => {
                return data
                        .Where(p => p.PatientClientId == id)
                        .SelectMany(p => p.Tests)
                        .Where(t => t.Cancelled == false && !string.IsNullOrEmpty(t.MicroFlag))
                        .Count();
            };

            // Counts antibiotic results on final results for the client whose interpretation
            // matches the type argument.
            Func<int, MicrobiologyInterpretationTypeEnum, int> totalAntibioticInterpretations = (int id, MicrobiologyInterpretationTypeEnum type) => {
                // Unlike totalOrganisms, this count does not skip organisms marked
                // ExcludeFromEpidemiology.
                return data
                        .Where(p => p.PatientClientId == id)
                        .SelectMany(p => p.Tests)
                        .Where(t => t.Cancelled == false && t.MicrobiologyFinalResult != null)
                        .SelectMany(t => t.MicrobiologyFinalResult.Organisms)
                        .SelectMany(t => t.M2MAntibioticM2MOrganismMicrobiologyFinalResults)
                        .Where(a => a.InterpretationType == type)
                        .Count();
            };

            // Counts organism rows on final results of non-cancelled tests, skipping organisms
            // marked ExcludeFromEpidemiology.
            Func<int, int> totalOrganisms = (int id) => {
                return data
                        .Where(p => p.PatientClientId == id)
                        .SelectMany(p => p.Tests)
                        .Where(t => t.Cancelled == false && t.MicrobiologyFinalResult != null)
                        .SelectMany(t => t.MicrobiologyFinalResult.Organisms)
                        .Where(o => o.Organism.ExcludeFromEpidemiology == false)
                        .Count();
            };

            // Applies the same filters as totalOrganisms plus MultiDrugResistant, so for any
            // client it never exceeds totalOrganisms.
            Func<int, int> totalResistantOrganisms = (int id) => {
                return
                    data
                    .Where(p => p.PatientClientId == id)
                    .SelectMany(p => p.Tests)
                    .Where(t => t.Cancelled == false && t.MicrobiologyFinalResult != null)
                    .SelectMany(t => t.MicrobiologyFinalResult.Organisms)
                    .Where(o => o.Organism.MultiDrugResistant == true && o.Organism.ExcludeFromEpidemiology == false)
                    .Count();
            };

            // Counts non-cancelled microbiology-type tests whether or not they have a final result
            // yet.
            Func<int, int> totalMicrobiologyTests = (int id) => {
                return data
                        .Where(p => p.PatientClientId == id)
                        .SelectMany(p => p.Tests)
                        .Where(t => t.Cancelled == false && t.Test.Type == TestType.Microbiology_32)
                        .Count();
            };

            // Each client group calls every counting lambda, and each lambda rescans all of data.
            // Cost therefore grows with the number of clients times the number of orders. The
            // result is registered below under the name mappedOrders.
            var mappedOrders = data
                .GroupBy(p => p.PatientClientId)
                .Select(group => new
                {
                    test = group.Key,
                    potentialInfections = totalOrders(group.Key),
                    drugResistant = totalResistantOrganisms(group.Key),
                    infection = totalMicrobiologyTests(group.Key),
                    organism = totalOrganisms(group.Key),
                    organismSensitive = totalAntibioticInterpretations(group.Key, MicrobiologyInterpretationTypeEnum.Intermediate_8),
                    organismResistant = totalAntibioticInterpretations(group.Key, MicrobiologyInterpretationTypeEnum.Resistant_2),
                    antibiotic = totalAntibioticInterpretations(group.Key, MicrobiologyInterpretationTypeEnum.Sensitive_1),
                })
                .Where(c => c.test != 0 || c.drugResistant != 0 || c.infection != 0 || c.organism != 0
                            || c.organismResistant != 0 || c.organismSensitive != 0 || c.antibiotic != 0)
                .ToList();

            // Both values are strings in CoreConstants.DateTimeFormat, or empty when the owner has
            // no value for that date.
            AddParameter(StartDateParameterName, GetStartDateParameter());
            var endDateParameter = AddParameter(EndDateParameterName, GetEndDateParameter());

            // Each subreport type added here has its own case in HandleSubreportProcessing. A type
            // without a case reaches the default branch and gets no data source.
            AddSubReport(ReportTypeEnum.Microbiology_17);
            AddSubReport(ReportTypeEnum.CultureYeast_30);
            AddSubReport(ReportTypeEnum.EpidemiologyDrugResistant_26);
            AddSubReport(ReportTypeEnum.EpidemiologyClostridiumDifficile_27);
            AddSubReport(ReportTypeEnum.EpidemiologyOxacillin_28);
            AddSubReport(ReportTypeEnum.EpidemiologyVancomycin_29);
            AddSubReport(ReportTypeEnum.EpidemiologyCultures_31);
            AddSubReport(ReportTypeEnum.EpidemiologyUrinalysis_32);
            AddSubReport(ReportTypeEnum.EpidemiologyPathogensView_33);
            AddSubReport(ReportTypeEnum.EpidemiologyAntibioticsView_34);
            AddSubReport(ReportTypeEnum.BCID_37);

            // The restricted orders go in as the unnamed data source; the per-client summary is
            // registered under an explicit name.
            AddDataSource(ApplyDomainRestrinctions(data).ToList());
            AddDataSource("mappedOrders", mappedOrders);

            // The handler is attached after the data sources, so it can rely on them when
            // subreports ask for data.
            AddSubreportProcessing(HandleSubreportProcessing);
        }

        /// <summary>
        /// Runs once per subreport instance. It narrows the orders to one client, then builds rows
        /// for the requested sub-type and adds them under the name OrderTests.
        /// </summary>
        private void HandleSubreportProcessing(object sender, IReportSubprocessingEventArgs e)
        {
            int clientId;
            // Leaves the subreport without data when it has no parameters or when the first
            // PatientClientId value is not an integer, such as "abc".
            if (e.ParametersCount <= 0 || !int.TryParse(e.GetParameterValue("PatientClientId", 0), out clientId))
            {
                return;
            }

            var dataSource = GetDataSource();
            if (dataSource == null)
            {
                return;
            }

            // Restrictions are applied again here to the client's orders, and again inside each
            // branch to the derived rows.
            var orders = ApplyDomainRestrinctions(dataSource.Where(p => p.PatientClientId == clientId).ToList());

            // there are more then one sub-type that are handle between
            // the other branch of this if statement. 
           var reportType = EnumHelper.StringToValue<ReportTypeEnum>(e.GetParameterValue("SubTypeReport", 0));

            switch (reportType)
            {
                // Lists non-cancelled microbiology tests. This branch also adds an empty
                // OrderTestAntibiotics source, so that dataset is present even with no rows.
                case ReportTypeEnum.Microbiology_17:
                    var microTests = ApplyDomainRestrinctions(orders
                        .SelectMany(p => p.Tests)
                        .Where(p => p.Cancelled == false && p.Test.Type == TestType.Microbiology_32))
                        .Select(p => new ViewOrderTest(p)).ToList();

                    e.AddDataSource("OrderTests", microTests);
                    e.AddDataSource("OrderTestAntibiotics", new List<BinaryValueHolder>());

                    break;
                // Uses the same test filter as Microbiology_17, but additionally requires a
                // non-empty MicroFlag.
                case ReportTypeEnum.CultureYeast_30:
                    var yeastTests = ApplyDomainRestrinctions(orders
                    .SelectMany(p => p.Tests)
                    .Where(p => p.Cancelled == false && p.Test.Type == TestType.Microbiology_32 && !string.IsNullOrEmpty(p.MicroFlag)))
                    .Select(p => new ViewOrderTest(p)).ToList();

                    e.AddDataSource("OrderTests", yeastTests);

                    break;
                // All six types share one query that produces one row per non-excluded organism on
                // a final result. Only PathogensView_33 tightens the filter.
                case ReportTypeEnum.EpidemiologyDrugResistant_26:
                case ReportTypeEnum.EpidemiologyClostridiumDifficile_27:
                case ReportTypeEnum.EpidemiologyOxacillin_28:
                case ReportTypeEnum.EpidemiologyVancomycin_29:
                case ReportTypeEnum.EpidemiologyPathogensView_33:
                case ReportTypeEnum.EpidemiologyAntibioticsView_34:
                    Func<M2MOrganismMicrobiologyFinalResult, bool> organismFilter = o => o.Organism.ExcludeFromEpidemiology == false;
                    // PathogensView_33 shows only multi-drug-resistant organisms.
                    if (reportType == ReportTypeEnum.EpidemiologyPathogensView_33)
                    {
                        organismFilter = o => o.Organism.ExcludeFromEpidemiology == false && o.Organism.MultiDrugResistant == true;
                    }

                    var organismTests = ApplyDomainRestrinctions(orders.SelectMany(p => p.Tests)
                        .Where(p => p.Cancelled == false && p.Test.Type == TestType.Microbiology_32 && p.MicrobiologyFinalResult != null)
                        .SelectMany(p => p.MicrobiologyFinalResult.Organisms)
                        .Where(organismFilter))
                        .Select(p => new ViewOrderTest(p)).ToList();

                    e.AddDataSource("OrderTests", organismTests);
                    break;
                case ReportTypeEnum.EpidemiologyCultures_31:
                case ReportTypeEnum.EpidemiologyUrinalysis_32:
                    // Cultures_31 and Urinalysis_32 receive identical rows: antibiotic results
                    // interpreted Resistant or Intermediate. Sensitive results are left out.
                    Func<M2MAntibioticM2MOrganismMicrobiologyFinalResult, bool> antibioticInterpretationType = a =>
                        a.InterpretationType == MicrobiologyInterpretationTypeEnum.Resistant_2
                        || a.InterpretationType == MicrobiologyInterpretationTypeEnum.Intermediate_8;

                    var antibiotics = ApplyDomainRestrinctions(orders.SelectMany(p => p.Tests)
                        .Where(p => p.Cancelled == false && p.Test.Type == TestType.Microbiology_32 && p.MicrobiologyFinalResult != null)
                        .SelectMany(p => p.MicrobiologyFinalResult.Organisms)
                        .SelectMany(p => p.M2MAntibioticM2MOrganismMicrobiologyFinalResults)
                        .Where(antibioticInterpretationType))
                        .Select(p => new ViewOrderTest(p)).ToList();

                    e.AddDataSource("OrderTests", antibiotics);
                    break;
                // Counts infections per client and order month, then attaches that client's census
                // for the same month.
                case ReportTypeEnum.BCID_37:
                    // ToList ends the query against the source after the cancellation filter. The
                    // type and flag check, the client extension calls and the grouping then run in
                    // memory. A test qualifies only if its MicroFlag equals
                    // Microbiology.Urine_Infection.
                    var test = orders.SelectMany(p => p.Tests)
                        .Where(p => p.Cancelled == false)
                        .ToList()
                        .Where(p => p.Test.Type == TestType.Microbiology_32 && p.MicroFlag == Microbiology.Urine_Infection)
                        .GroupBy(c => new
                    {
                        clientid = c.Order.ClientId(),
                        clientcode = c.Order.ClientCode(),
                        clientname = c.Order.ClientName(),
                        clientaddress = c.Order.ClientAddress(),
                        c.Order.OrderDate.Month,
                        c.Order.OrderDate.Year
                    }
                    ).Select(c => new
                    {
                        c.Key.clientid, c.Key.clientcode,
                        c.Key.clientname, c.Key.clientaddress, c.Key.Month, c.Key.Year, Infections = c.Count()
                    }).ToList();

                    // This read covers all active epidemiology records, not just the current
                    // client; the join below picks out the matching ones.
                    var epi = _context.GetRepository<Epidemiology>().GetActives();

                    // Sums MonthlyAverageCensus per client, month and year. For example, two
                    // records of 40 and 35 for one client in March give a Census of 75.
                    var census = epi
                        .GroupBy(p => new { p.ClientId, p.Month, p.Year })
                        .Select(p => new
                        {
                            p.Key.ClientId,
                            p.Key.Month,
                            p.Key.Year,
                            Census = p.Sum(x => x.MonthlyAverageCensus)
                        }).ToList();

                    // This is a left join, so every infection row is kept, and Census falls back
                    // to 0 when no census row matches client, month and year.
                    var t = (from h in test
                        join
                            ep in census on new {
                                // The cast to int? is required because anonymous join keys must
                                // have identical property types, and ep.ClientId is int?.
                                ClientId = (int?)h.clientid,
                                h.Month,
                                h.Year
                            }
                            equals new { ep.ClientId, ep.Month, ep.Year } into leftJoin 
                            from g in leftJoin.DefaultIfEmpty()
                            select
                                new
                                {
                                    h.clientid,
                                    h.clientcode,
                                    h.clientname,
                                    h.clientaddress,
                                    h.Month,
                                    h.Year,
                                    h.Infections,
                                    Census = g == null ? 0 : g.Census
                                }).ToList();

                    e.AddDataSource("OrderTests", t);
                    break;
                // Unknown sub-types add no data source, so the subreport renders without rows.
                default:
                    return;
            }
        }

        /// <summary>
        /// The cast assumes the owner value is a DateTime or null; any other type throws
        /// InvalidCastException.
        /// </summary>
        private string GetStartDateParameter()
        {
            DateTime? value = (DateTime?) GetOwnerParameter(StartDateParameterName);
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return value.Value.ToString(CoreConstants.DateTimeFormat);
        }

        /// <summary>
        /// Mirrors GetStartDateParameter for the end date, with the same cast rule.
        /// </summary>
        private string GetEndDateParameter()
        {
            DateTime? value = (DateTime?) GetOwnerParameter(EndDateParameterName);
            if (!value.HasValue)
            {
                return string.Empty;
            }

            return value.Value.ToString(CoreConstants.DateTimeFormat);
        }

        /// <summary>
        /// An order passes if at least one test from NotCancelledTests is a microbiology test that
        /// already has a final result.
        /// </summary>
        public override IEnumerable<Order> FilterReportDataGeneric(IEnumerable<Order> items)
        {
            return items.Where(p => p.NotCancelledTests().Any(t => t.Test.Type == TestType.Microbiology_32 && t.MicrobiologyFinalResult != null)).Select(c => c);
        }

        /// <summary>
        /// Setting _context to null after disposing means a second Dispose call skips it. The base
        /// class is disposed after that.
        /// </summary>
        public override void Dispose()
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }

            base.Dispose();
        }
    }

}
