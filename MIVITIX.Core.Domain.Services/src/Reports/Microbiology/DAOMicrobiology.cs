/*
 * Builds per-client epidemiology report data from the released microbiology tests of a set of
 * orders. GetItems runs the query from GetMicrobiologyData once, which yields one flattened row
 * per released microbiology test. It groups the rows by client and passes each group to the
 * private builders, and each builder fills one section of the report: listings, counts,
 * percentages, or breakdowns by organism and test. The infection-rate builder also reads census
 * rows through the same EfUnitOfWork. The constructor creates and configures that unit of work,
 * and Dispose releases it.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Reports.Interfaces;
using MIVITIX.Core.DataTransferObjects.Reports.Epidemiology;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Reports.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;

namespace MIVITIX.Core.Domain.Services.Reports.Microbiology
{
    /// <summary>
    /// Owns one EfUnitOfWork for its whole lifetime, so every query made through an instance shares
    /// that context until Dispose is called.
    /// </summary>
    public class DAOMicrobiology : IDisposable, IDAOMicrobiologyReport
    {
        /// <summary>
        /// Flags are compared with exact, case-sensitive string equality, so a flag with any other
        /// spelling or casing is left out of every positive/negative count below.
        /// </summary>
        private const string positive = "POSITIVE";
        private const string negative = "NEGATIVE";
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        protected EfUnitOfWork _context;
        /// <summary>
        /// Opens the unit of work at once, so the instance holds a live context from construction
        /// onward.
        /// </summary>
        public DAOMicrobiology(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(connectionString);
            // With a null configuration the context keeps its own default proxy, change-tracking
            // and lazy-loading settings.
            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        /// <summary>
        /// Returns one report per client found among the given order ids; an empty id list or one
        /// that matches nothing gives an empty sequence. Each builder receives only the rows of its
        /// own client group. Client and Reports come from the group's first row because every row
        /// in a group holds the same client's data.
        /// </summary>
        public IEnumerable<EpidemiologyReportDTO> GetItems(IEnumerable<int> ids)
        {
            // ToList runs the database query once, because the rows are enumerated again by Any,
            // Min, Max, GroupBy and every builder.
            var results = GetMicrobiologyData(ids).ToList();
            if (!results.Any())
            {
                return Enumerable.Empty<EpidemiologyReportDTO>();
            }
            // The date range spans all clients, not each group. For example, if client A has
            // orders from January to March and client B from February to June, both reports show
            // January to June. Min would throw on an empty list, which the Any check above
            // prevents.
            var startDate = results.Min(t => t.Order.OrderDate);
            var endDate = results.Max(t => t.Order.OrderDate);
            return results.GroupBy(t => t.Client.Id).Select(t => new EpidemiologyReportDTO
            {
                Client = t.Select(x => x.Client).First(),
                Reports = t.Select(x => x.Reports).First(),
                StartDate = startDate,
                EndDate = endDate,
                MicrobiologySummary = GetMicrobiologySummary(t),
                SusceptibilitySummary = GetSusceptibilitySummary(t),
                EpidemiologyCultureTypeSummary = GetEpidemiologyCultureTypeSummary(t),
                BacterieIncidenceCultureType = GetBacterieIncidenceCultureType(t),
                BacterieIncidenceOrganism = GetBacterieIncidenceOrganism(t),
                BacterieIncidencePatient = GetBacterieIncidencePatient(t),
                MultiDrugOrganismIncidence = GetMultiDrugOrganismIncidence(t),
                IncidenceOfInfectionByOrganism = GetIncidenceOfInfectionByOrganism(t),
                InfectionRate = GetInfectionRate(t)
            }).ToList();
        }

        /// <summary>
        /// Counts positive results per client, month and year of Order.Date, then left-joins
        /// monthly census totals. Only months with at least one positive result get a row. A month
        /// with no census row gets Census 0. Sorting is by month only, so January of two different
        /// years end up next to each other.
        /// </summary>
        private IEnumerable<InfectionRateDTO> GetInfectionRate(IEnumerable<MicrobiologyResultDTO> items)
        {
            var itemsGrouped = items.Where(t => t.Flag == positive)
                .GroupBy(t => new { ClientId = t.Client.Id, t.Order.Date.Month, t.Order.Date.Year })
                .Select(grd => new
                {
                    i = new { Client = grd.Select(x => x.Client).First(), grd.Key.Month, grd.Key.Year },
                    Infections = grd.Count()
                }).ToList();
            // Reads every active census row for all clients and sums MonthlyAverageCensus per
            // client, month and year. For example, two rows of 40 and 35 for one client and month
            // give a census of 75. The join below then keeps only the current client's months.
            var census = _context.GetRepository<Data.Entities.Reports.Epidemiology>().GetActives()
                .GroupBy(c => new { c.ClientId, c.Month, c.Year })
                .Select(grd => new { ClientId = grd.Key.ClientId, grd.Key.Month, grd.Key.Year, Census = grd.Sum(t => t.MonthlyAverageCensus) }).ToList();
            // The cast to int? gives both key selectors the same anonymous type, which GroupJoin
            // needs in order to compile and to match keys; this means the census ClientId is
            // nullable. Census rows are already grouped by client, month and year, so each month
            // matches at most one of them, and DefaultIfEmpty supplies the null that becomes a
            // census of 0.
            return itemsGrouped.GroupJoin(census, i => new { ClientId = (int?)i.i.Client.Id, i.i.Month, i.i.Year }, c => new { c.ClientId, c.Month, c.Year },
                (i, pg) => new { i, pg }).SelectMany(a => a.pg.DefaultIfEmpty(), (a, subc) => new InfectionRateDTO()
                {
                    Client = a.i.i.Client,
                    Month = a.i.i.Month,
                    Year = a.i.i.Year,
                    Infections = a.i.Infections,
                    Census = subc == null ? 0 : subc.Census
                }).OrderBy(t => t.Month).ToList();
        }

        /// <summary>
        /// Counts every occurrence of each organism across the group's results, keyed by id and
        /// display name. Results without organisms add nothing. When there are no organisms at all,
        /// the method returns an empty sequence rather than a report with an empty list.
        /// </summary>
        private IEnumerable<IncidenceOfInfectionByOrganismDTO> GetIncidenceOfInfectionByOrganism(IEnumerable<MicrobiologyResultDTO> items)
        {
            var organisms = items.SelectMany(t => t.Organims)
                .GroupBy(t => new { t.OrganismId, t.OrganismName })
                .Select(t => new OrganismDTO
                {
                    OrganismId = t.Key.OrganismId,
                    OrganimName = t.Key.OrganismName,
                    Quantity = t.Count()
                })
                .ToArray();
            if (organisms.Any())
            {
                return new List<IncidenceOfInfectionByOrganismDTO>() { new IncidenceOfInfectionByOrganismDTO()
                {
                    // Items cannot be empty here, because organisms were found in it.
                    Client = items.Select(t => t.Client).First(),
                    organisms = organisms
                } };
            }
            return Enumerable.Empty<IncidenceOfInfectionByOrganismDTO>();
        }

        /// <summary>
        /// Pairs each multidrug-resistant organism with the result it came from, so the test id and
        /// test name are available when grouping. It yields one report holding per-organism counts
        /// and per-organism-per-test counts, or an empty sequence if no resistant organism is
        /// found.
        /// </summary>
        private IEnumerable<MultiDrugOrganismIncidenceDTO> GetMultiDrugOrganismIncidence(IEnumerable<MicrobiologyResultDTO> items)
        {
            var organisms = items.SelectMany(t => t.Organims.Where(o => o.MultiDrugResistant),
                (t, o) => new
                {
                    t = t,
                    o = o
                })
                .ToArray();
            if (organisms.Any())
            {
                var organismsDTO = new MultiDrugOrganismIncidenceDTO()
                {
                    Client = organisms.Select(a => a.t.Client).First(),
                    organisms = organisms
                        .GroupBy(t => new { t.o.OrganismId, t.o.OrganismName })
                        .Select(t => new OrganismDTO
                        {
                            OrganismId = t.Key.OrganismId,
                            OrganimName = t.Key.OrganismName,
                            Quantity = t.Count()
                        }).ToArray(),
                    OrganismCultureType = organisms
                        .GroupBy(t => new { t.o.OrganismId, t.o.OrganismName, t.t.TestId, t.t.TestName })
                        .Select(t => new OrganismCultureTypeDTO
                        {
                            OrganismId = t.Key.OrganismId,
                            OrganimName = t.Key.OrganismName,
                            TestId = t.Key.TestId,
                            TestName = t.Key.TestName,
                            Quantity = t.Count()
                        }).ToArray()
                };
                // Sums each organism's per-test counts, which gives its total number of resistant
                // occurrences across all tests.
                var totalTests = organismsDTO.OrganismCultureType.GroupBy(t => t.OrganismId)
                                    .Select(t => new { Id = t.Key, Total = t.Sum(a => a.Quantity) }).ToArray();
                foreach (var organism in organismsDTO.OrganismCultureType)
                {
                    // Single cannot fail, because the totals were grouped by the same OrganismId,
                    // so each id appears exactly once.
                    var total = totalTests.Single(t => t.Id == organism.OrganismId).Total;
                    // Prevalence is the share of an organism's occurrences that fall on this test.
                    // For example, 3 in one test and 1 in another give 75 and 25. The 100m literal
                    // makes the division decimal, and the total is at least the row's own
                    // quantity, so it is never zero.
                    organism.Prevalence = (organism.Quantity * 100m) / total;
                }

                return new List<MultiDrugOrganismIncidenceDTO>() { organismsDTO };
            }
            return Enumerable.Empty<MultiDrugOrganismIncidenceDTO>();
        }

        /// <summary>
        /// Yields one row per organism per result, so a result with no organisms yields no row. The
        /// sequence is not materialized and is built each time a consumer enumerates it.
        /// </summary>
        private IEnumerable<BacterieIncidencePatientDTO> GetBacterieIncidencePatient(IEnumerable<MicrobiologyResultDTO> items)
        {
            return items.SelectMany(t => t.Organims.Select(o => new BacterieIncidencePatientDTO()
            {
                Client = t.Client,
                Order = t.Order,
                Patient = t.Patient,
                OrganismId = o.OrganismId,
                OrganimName = o.OrganismName,
                Sources = t.SourceFormatted,
                TestId = t.TestId,
                TestName = t.TestName,
            }));
        }

        /// <summary>
        /// Computes each organism's share of all organism occurrences for the client.
        /// </summary>
        private IEnumerable<BacterieIncidenceOrganismDTO> GetBacterieIncidenceOrganism(IEnumerable<MicrobiologyResultDTO> items)
        {
            var organims = items.SelectMany(t => t.Organims, (t, o) => new
            {
                t = t,
                o = o
            }).ToArray();
            if (organims.Any())
            {
                // This is the denominator for every organism. For example, 10 occurrences in total
                // with 4 of organism X give X a prevalence of 40.
                var totalOrganims = organims.Count();
                // The organisms sequence has no ToArray, so its grouping and counts run again on
                // each enumeration of the property.
                var organismsDTO = new BacterieIncidenceOrganismDTO()
                {
                    Client = organims.Select(a => a.t.Client).First(),
                    organisms = organims.GroupBy(t => new { t.o.OrganismId, t.o.OrganismName })
                        .Select(t => new OrganismDTO()
                        {
                            OrganismId = t.Key.OrganismId,
                            OrganimName = t.Key.OrganismName,
                            Quantity = t.Count(),
                            Prevalence = (t.Count() * 100) / (decimal)totalOrganims
                        })
                };
                return new List<BacterieIncidenceOrganismDTO>() { organismsDTO };
            }
            return Enumerable.Empty<BacterieIncidenceOrganismDTO>();
        }

        /// <summary>
        /// Works like the multidrug method but without the resistance filter. It counts each
        /// organism per test, then expresses each count as a percentage of that organism's total
        /// over all tests.
        /// </summary>
        private IEnumerable<BacterieIncidenceCultureTypeDTO> GetBacterieIncidenceCultureType(IEnumerable<MicrobiologyResultDTO> items)
        {
            var organims = items.SelectMany(t => t.Organims, (t, o) => new
            {
                t = t,
                o = o
            }).ToArray();
            if (organims.Any())
            {
                var organismsDTO = new BacterieIncidenceCultureTypeDTO()
                {
                    Client = organims.Select(a => a.t.Client).First(),
                    OrganismCultureType = organims.GroupBy(t => new { t.o.OrganismId, t.o.OrganismName, t.t.TestId, t.t.TestName })
                        .Select(t => new OrganismCultureTypeDTO()
                        {
                            OrganismId = t.Key.OrganismId,
                            OrganimName = t.Key.OrganismName,
                            TestId = t.Key.TestId,
                            TestName = t.Key.TestName,
                            Quantity = t.Count()
                        }).ToArray()
                };
                // One total per OrganismId, so the Single lookup below finds exactly one match,
                // and each total is at least 1.
                var totalTests = organismsDTO.OrganismCultureType.GroupBy(t => t.OrganismId)
                                    .Select(t => new { Id = t.Key, Total = t.Sum(a => a.Quantity) }).ToArray();
                foreach (var organism in organismsDTO.OrganismCultureType)
                {
                    var total = totalTests.Single(t => t.Id == organism.OrganismId).Total;
                    // For example, an organism seen 2 times in one test and 6 times in others gets
                    // 25 for that test.
                    organism.Prevalence = (organism.Quantity * 100m) / total;
                }

                return new List<BacterieIncidenceCultureTypeDTO>() { organismsDTO };
            }
            return Enumerable.Empty<BacterieIncidenceCultureTypeDTO>();
        }

        /// <summary>
        /// Lists every result in the group as it stands, with no filter on flag or organisms, so
        /// results with an empty flag are also included.
        /// </summary>
        private IEnumerable<MicrobiologySummaryDTO> GetMicrobiologySummary(IEnumerable<MicrobiologyResultDTO> items)
        {
            return items.Select(t => new MicrobiologySummaryDTO()
            {
                Client = t.Client,
                Order = t.Order,
                Patient = t.Patient,
                TestName = t.TestName,
                TestId = t.TestId,
                Flag = t.Flag
            });
        }

        /// <summary>
        /// Counts positive and negative results per test, leaving out any other flag, and adds
        /// percentages.
        /// </summary>
        private IEnumerable<EpidemiologyCultureTypeSummaryDTO> GetEpidemiologyCultureTypeSummary(IEnumerable<MicrobiologyResultDTO> items)
        {
            var result = items.Where(t => !string.IsNullOrEmpty(t.Flag) && (t.Flag == positive || t.Flag == negative))
                            .GroupBy(t => new { ClientId = t.Client.Id, t.TestId, t.TestName })
                            .Select(t => new EpidemiologyCultureTypeSummaryDTO()
                            {
                                Client = t.Select(a => a.Client).First(),
                                TestId = t.Key.TestId,
                                TestName = t.Key.TestName,
                                NegativeQuantity = t.Count(x => x.Flag == negative),
                                PositiveQuantity = t.Count(x => x.Flag == positive)
                            })
                            .ToArray();
            // For example, 3 positive and 1 negative give 75 and 25. Every group holds at least
            // one positive or negative row, so the denominator is never zero.
            foreach (var test in result)
            {
                test.PositivePercent = (test.PositiveQuantity * 100m) / (test.PositiveQuantity + test.NegativeQuantity);
                test.NegativePercent = (test.NegativeQuantity * 100m) / (test.NegativeQuantity + test.PositiveQuantity);
            }
            return result;
        }

        /// <summary>
        /// Yields one row per organism per result. Each row lists the organism's antibiotic names
        /// grouped by interpretation and joined with semicolons. A group with no antibiotics gives
        /// an empty string.
        /// </summary>
        private IEnumerable<SusceptibilitySummaryDTO> GetSusceptibilitySummary(IEnumerable<MicrobiologyResultDTO> items)
        {
            return items.SelectMany(t =>
                                    t.Organims.Select(o => new SusceptibilitySummaryDTO()
                                    {
                                        Client = t.Client,
                                        TestName = t.TestName,
                                        TestId = t.TestId,
                                        Patient = t.Patient,
                                        Order = t.Order,
                                        OrganismId = o.OrganismId,
                                        OrganimName = o.OrganismName,
                                        Flag = t.Flag,
                                        Source = t.SourceFormatted,
                                        AntibioticSensitive = string.Join(";", o.Antibiotics.Where(a => a.Interpretation == Shared.Enums.MicrobiologyInterpretationTypeEnum.Sensitive).Select(a => a.AntibioticName)),
                                        AntibioticIntermediate = string.Join(";", o.Antibiotics.Where(a => a.Interpretation == Shared.Enums.MicrobiologyInterpretationTypeEnum.Intermediate).Select(a => a.AntibioticName)),
                                        AntibioticResistant = string.Join(";", o.Antibiotics.Where(a => a.Interpretation == Shared.Enums.MicrobiologyInterpretationTypeEnum.Resistant).Select(a => a.AntibioticName))
                                    }));
        }

        /// <summary>
        /// Builds a deferred query, and nothing runs until GetItems enumerates it. It keeps only
        /// tests of microbiology type that are released, on the orders whose ids are in the list.
        /// The flag comes from the valid run when the test result type is Microorganism, and from
        /// MicroFlag otherwise. Organisms excluded from epidemiology are dropped, and an empty
        /// short name falls back to the full name.
        /// </summary>
        private IEnumerable<MicrobiologyResultDTO> GetMicrobiologyData(IEnumerable<int> ids)
        {
            // When the client has an extra zip part, the zip is the code and the extra joined by a
            // hyphen; for example, 12345 and 6789 become 12345-6789. City and state fall back to
            // an empty string when the zip or city link is missing, and unit and room fall back
            // the same way when there is no room.
            var query = _context.GetRepository<Data.Entities.OrderEntry.Order>().GetAll(false)
                .Where(t => ids.Contains(t.Id))
                .SelectMany(t => t.Tests.Where(x => x.Test.Type == MIVITIX.Core.Shared.Enums.TestType.Microbiology && x.Released), (o, t) =>
                        new MicrobiologyResultDTO
                        {
                            Id = t.Id,
                            Client = new ClientDTO
                            {
                                Id = o.PatientClientId,
                                Name = o.PatientClient.Name,
                                Code = o.PatientClient.Code,
                                Address = o.PatientClient.Address,
                                City = o.PatientClient.ZipCode == null || o.PatientClient.ZipCode.City == null ? String.Empty : o.PatientClient.ZipCode.City.Name,
                                State = o.PatientClient.ZipCode.City != null && o.PatientClient.ZipCode.City.State != null ? o.PatientClient.ZipCode.City.State.USPCode : String.Empty,
                                ZipCode = o.PatientClient.ZipCodeExtra != "" ? o.PatientClient.ZipCode.Code + "-" + o.PatientClient.ZipCodeExtra : o.PatientClient.ZipCode.Code,
                                Phone = o.PatientClient.Phone,
                                Fax = o.PatientClient.Fax
                            },
                            Reports = new EpidemilogyReportsToPrintDTO
                            {
                                MicrobiologySummary = o.PatientClient.MicrobiologySummary,
                                EpidemiologyByCultureType = o.PatientClient.EpidemiologyByCultureType,
                                BacterialIncidenceByOrganism = o.PatientClient.BacterialIncidenceByOrganism,
                                BacterialIncidence = o.PatientClient.BacterialIncidence,
                                BacterialIncidenceSummary = o.PatientClient.BacterialIncidenceSummary,
                                EpidemiologyByCultureTypeSummary = o.PatientClient.EpidemiologyByCultureTypeSummary,
                                MultiDrugResistantOrganisms = o.PatientClient.MultiDrugResistantOrganisms,
                                IncidenceOfInfectionByOrganism = o.PatientClient.IncidenceOfInfectionByOrganism,
                                InfectionRate = o.PatientClient.InfectionRate
                            },
                            Patient = new PatientDTO
                            {
                                PatientId = o.PatientId,
                                Code = o.Patient.Code,
                                BirthDate = o.Patient.BirthDate,
                                FirstName = o.PatientFirstName,
                                LastName = o.PatientLastName,
                                Gender = o.PatientGender,
                                Unit = o.PatientRoom != null ? o.PatientRoom.Unit.Name : "",
                                Room = o.PatientRoom == null ? "" : (o.PatientRoom != null ? o.PatientRoom.Name : ""),
                                Bed = o.PatientBed
                            },
                            Order = new OrderDTO
                            {
                                OrderId = o.Id,
                                OrderCode = o.CodeValue,
                                OrderDate = o.OrderDate,
                                CollectionDate = o.CollectionDate,
                                ReportedDate = o.ReleasedDate
                            },
                            TestId = t.TestId,
                            TestName = t.Test.ShortName,
                            Flag = t.Test.ResultType == MIVITIX.Core.Shared.Enums.ResultType.Microorganism ? t.ValidRun.Flag : t.MicroFlag,
                            Sources = t.M2MSourceM2MOrderTests.Select(x => x.Source.Name).ToList(),
                            Organims = t.MicrobiologyFinalResult.Organisms.Where(x => !x.Organism.ExcludeFromEpidemiology).Select(x => new OrganismResultDTO
                            {
                                OrganismId = x.OrganismId,
                                OrganismName = x.Organism.ShortName == null || x.Organism.ShortName == "" ? x.Organism.Name : x.Organism.ShortName,
                                CultureQuantity = x.CultureQuantity != null ? x.CultureQuantity.Name : "",
                                MultiDrugResistant = x.Organism.MultiDrugResistant,
                                Antibiotics = x.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Select(a => new AntibioticResultDTO()
                                {
                                    AntibioticId = a.AntibioticId,
                                    AntibioticName = a.Antibiotic.Name,
                                    Interpretation = a.InterpretationType
                                }).ToList()
                            }).ToList()
                        });
            // Returned unexecuted, so the database is hit only when the caller enumerates the
            // result, and it is hit again on each enumeration.
            return query;
        }

        /// <summary>
        /// Releases the unit of work. The null-conditional call makes a second Dispose harmless for
        /// a null context.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
