/*
 * Builds a flat list of report preview rows from order tests that have result text, a final
 * microbiology result or a preliminary result. Each kept test yields one row per interpreted
 * antibiotic result, one row per organism without such results, or a single test row. Preliminary
 * findings are appended after all other rows, one row per finding, for kept tests whose result is
 * null.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.LIS.Reports.Local.ViewModels;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.LIS.Reports.Local.Data
{
    public static partial class LaboratoryReportHelpers
    {
        public static List<LaboratoryResultViewModelPreview> GetMicrobiologyResultsPreview(IEnumerable<M2MOrderTest> tests)
        {
            var results = new List<LaboratoryResultViewModelPreview>();

            var tt = tests.Where(o => (!string.IsNullOrEmpty(o.GetResult()) || o.MicrobiologyFinalResult != null || o.HasMicroPreliminaryResult())).ToList();

            //For each test that has a result
            foreach (var t in tt)
            {
                if (t.MicrobiologyFinalResult?.Organisms != null)
                {
                    // A null or empty organism list falls through to the plain test row below.
                    if (t.MicrobiologyFinalResult.Organisms.Any())
                    {
                        foreach (var o in t.MicrobiologyFinalResult.Organisms)
                        {
                            //if any of the organisms have antibiotic results
                            if (o.M2MAntibioticM2MOrganismMicrobiologyFinalResults != null && o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Any(ao =>
                                    ao.InterpretationType != MicrobiologyInterpretationTypeEnum.None && ao.Mic != null))
                            {
                                // Only antibiotic entries with an interpretation and a MIC become
                                // rows; the organism itself gets no separate row here.
                                results.AddRange(o.M2MAntibioticM2MOrganismMicrobiologyFinalResults.Where(ao =>
                                        ao.InterpretationType != MicrobiologyInterpretationTypeEnum.None && ao.Mic != null)
                                    .Select(ao => new LaboratoryResultViewModelPreview(ao)));
                            }
                            else
                            {
                                results.Add(new LaboratoryResultViewModelPreview(o, t.MicrobiologyFinalResult));
                            }
                        }

                        // Skips the test-level row, since its organisms already produced rows.
                        continue;
                    }
                }

                results.Add(new LaboratoryResultViewModelPreview(t));
            }

            // A test whose result is null but has a final result still produces organism or test
            // rows above, and also produces these finding rows; an empty-string result produces no
            // finding rows here.
            var f = tt.Where(o => o.GetResult() == null && o.HasMicroPreliminaryResult()).SelectMany(o => o.MicrobiologyPreliminaryResult.M2MFindingMicrobiologyPreliminaryResults, (o, o1) => new LaboratoryResultViewModelPreview(o, o1));
            results.AddRange(f);

            return results;
        }
    }
}
