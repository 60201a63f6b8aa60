using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;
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
    }
}
