/*
 * Builds epidemiology report rows from orders, one row for each pair of a non-cancelled
 * microbiology test that has a final result and an organism in that result not excluded from
 * epidemiology. The constructor runs the whole query once and keeps the rows, so the lookup
 * methods only filter that stored list by client. For each row, GetSources joins the test's source
 * short names, and GetInterpres sorts the organism's antibiotics into sensitive, resistant and
 * intermediate text held in an AntibioticSummary.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.DataExpress;
using MIVITIX.LIS.Reports.Express.ViewModels.Microbiology.Epidemiology;
using System.Collections.Generic;
using System.Linq;

namespace Aoe
{
    class EpidemiologyCultureReport
    {
        /// <summary>
        /// Filled once by the constructor and never changed afterwards, so orders altered later are
        /// not reflected.
        /// </summary>
        private readonly IList<EpidemiologyCultureTypeDetailsViewModel> EpidemiologyCultureTypeDetails;

        public EpidemiologyCultureReport(IEnumerable<Order> orders)
        {
            // ToList at the end forces evaluation here, so an exception thrown by GetInterpres
            // surfaces while constructing, not on first lookup.
            EpidemiologyCultureTypeDetails = orders
                .SelectMany(x => x.Tests)
                .Where(x => !x.Cancelled)
                .Where(x => x.Test.Type == TestType.Microbiology
                            && x.MicrobiologyFinalResult != null)
                .SelectMany(x => x.MicrobiologyFinalResult.Organisms
                            .Where(o => !o.Organism.ExcludeFromEpidemiology), (t, f) => new { t, f })
                .Select(x =>
                {
                    var interpre = GetInterpres(x.f.M2MAntibioticM2MOrganismMicrobiologyFinalResults);

                    return new EpidemiologyCultureTypeDetailsViewModel
                    {
                        ClientId = x.t.Order.PatientClientId,
                        OrganismId = x.f.OrganismId,
                        OrganismName = x.f.Organism.Name,
                        TestId = x.t.TestId,
                        TestName = x.t.Test.ShortName,
                        Sources = GetSources(x.t.M2MSourceM2MOrderTests),
                        Patient = PatientInfoManager.Get(x.t.Order),
                        AntibioticIntermediate = interpre.AntibioticIntermediate,
                        AntibioticResistant = interpre.AntibioticResistant,
                        AntibioticSensitive = interpre.AntibioticSensitive
                    };
                })
                .ToList();
        }

        private string GetSources(ICollection<M2MSourceM2MOrderTest> source)
        {
            // A null or empty collection gives an empty string.
            if (source == null || source.Count == 0)
            {
                return string.Empty;
            }

            var sources = source;

            // Each short name is followed by ", "; for sources "A" and "B" this builds "A, B, ",
            // and the trim below cuts the last two characters to give "A, B".
            var result = sources.Aggregate("", (current, m2MSourceM2Mordertest) => current +
                                                                                    m2MSourceM2Mordertest.Source.ShortName +
                                                                                    ", ");
            // With at least one source the string is at least two characters long, so the trailing
            // separator is removed here.
            if (result.Length > 1)
            {
                result = result.Substring(0, result.Length - 2);
            }
            return result;
        }

        private AntibioticSummary GetInterpres(ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> interpres)
        {
            // With no interpretations all three fields of the returned summary are null.
            if (interpres == null || interpres.Count == 0)
            {
                return new AntibioticSummary();
            }

            var interpretativeinformations = new AntibioticSummary();

            foreach (var interpre in interpres)
            {
                // Every name ends with a CRLF, so each category lists its names one per line.
                var antibioticsName = string.Format("{0}\r\n", interpre.Antibiotic.Name);

                switch (interpre.InterpretationType)
                {
                    case MicrobiologyInterpretationTypeEnum.Sensitive:
                        interpretativeinformations.AntibioticSensitive += antibioticsName;
                        break;
                    // Unknown interpretations are left out of all three lists.
                    case MicrobiologyInterpretationTypeEnum.Unknown:
                        break;
                    case MicrobiologyInterpretationTypeEnum.Resistant:
                        interpretativeinformations.AntibioticResistant += antibioticsName;
                        break;
                    case MicrobiologyInterpretationTypeEnum.Intermediate:
                        interpretativeinformations.AntibioticIntermediate += antibioticsName;
                        break;
                    default:
                        // Any enum value not handled above stops the whole report build with an
                        // exception.
                        throw new System.ArgumentOutOfRangeException();
                }
            }

            // A field stays null when no antibiotic fell in that category; otherwise its last two
            // characters, the final CRLF, are cut, so "X\r\nY\r\n" becomes "X\r\nY".
            if (interpretativeinformations.AntibioticSensitive != null)
            {
                if (interpretativeinformations.AntibioticSensitive.Length > 1)
                {
                    interpretativeinformations.AntibioticSensitive = interpretativeinformations.AntibioticSensitive.Substring(0, interpretativeinformations.AntibioticSensitive.Length - 2);
                }
            }

            if (interpretativeinformations.AntibioticResistant != null)
            {
                if (interpretativeinformations.AntibioticResistant.Length > 1)
                {
                    interpretativeinformations.AntibioticResistant = interpretativeinformations.AntibioticResistant.Substring(0, interpretativeinformations.AntibioticResistant.Length - 2);
                }
            }

            if (interpretativeinformations.AntibioticIntermediate != null)
            {
                if (interpretativeinformations.AntibioticIntermediate.Length > 1)
                {
                    interpretativeinformations.AntibioticIntermediate = interpretativeinformations.AntibioticIntermediate.Substring(0, interpretativeinformations.AntibioticIntermediate.Length - 2);
                }
            }

            return interpretativeinformations;
        }

        /// <summary>
        /// Builds a new list on every call; a client with no rows gets an empty list.
        /// </summary>
        public IList<EpidemiologyCultureTypeDetailsViewModel> GetClientDetailsList(int clientId)
        {
            return EpidemiologyCultureTypeDetails.Where(x => x.ClientId == clientId).ToList();
        }

        /// <summary>
        /// Same rows as GetClientDetailsList, returned through the non-generic IList interface.
        /// </summary>
        public System.Collections.IList GetClientDetails(int clientId)
        {
            return EpidemiologyCultureTypeDetails.Where(x => x.ClientId == clientId).ToList();
        }
    }

    /// <summary>
    /// Holds the CRLF-separated antibiotic names per interpretation; a property is null when no
    /// antibiotic had that interpretation.
    /// </summary>
    class AntibioticSummary
    {
        public string AntibioticSensitive { get; set; }
        public string AntibioticResistant { get; set; }
        public string AntibioticIntermediate { get; set; }
    }
}
