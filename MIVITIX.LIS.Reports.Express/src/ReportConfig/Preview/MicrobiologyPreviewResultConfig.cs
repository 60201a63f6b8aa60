/*
 * Holds one microbiology result for preview as plain text fields plus two lists kept in insertion
 * order: organisms, each with its own antibiotic list, and sources. Callers fill the lists only
 * through AddOrganim, AddSource and Organim.AddAntibiotic. Each of these builds the item from its
 * arguments and appends it. AddOrganim and AddSource also return the new item so more data can be
 * attached to it. The Organims, Sources and Antibiotics properties expose the lists as IEnumerable
 * for reading.
 */
using System.Collections.Generic;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Reports.Express.Enums;

namespace MIVITIX.LIS.Reports.Express.ReportConfig.Preview
{
    public class MicrobiologyPreviewResultConfig : IPreviewResultConfig{
        public MicrobiologyPreviewResultConfig() {}
        public ReportCategory Category { get; set; }
        public int OrderId { get; set; }
        public int TestId { get; set; }
        public string Findings { get; set; }
        public string CollectionSites { get; set; }
        public string MicroFlag { get; set; }
        public string PreliminaryComment { get; set; }
        public string FinalResultComment { get; set; }
        public string ClinicalRangeComment { get; set; }
        public bool StillPending { get; set; }
        /// <summary>
        /// Backing list for Organims. It is readonly, so it is never replaced and only appended to,
        /// and nothing checks for a duplicate OrganismId.
        /// </summary>
        private readonly IList<Organim> _organims = new List<Organim>();
        public IEnumerable<Organim> Organims => _organims;
        /// <summary>
        /// Returns the appended organism so the caller can add antibiotics to it. CultureQuantityId
        /// is not an argument, so it stays 0 unless it is set on the returned object.
        /// </summary>
        public Organim AddOrganim(int id, string name, string cultureQuantityName, string organismComment, string m2mOrganismComment)
        {
            var result = new Organim{ OrganismId = id, OrganismName = name, CultureQuantityName = cultureQuantityName, OrganismComment = organismComment, M2MOrganismComment = m2mOrganismComment};
            _organims.Add(result);
            return result;
        }
        public class Organim
        {
            public Organim() {}
            public int OrganismId { get; set; }
            public string OrganismName { get; set; }
            public string CultureQuantityName { get; set; }
            public int CultureQuantityId { get; set; }
            public string OrganismComment { get; set; }
            public string M2MOrganismComment { get; set; }
            private readonly IList<Antibiotic> _antibiotics = new List<Antibiotic>();
            /// <summary>
            /// Sets only the string interpretation; InterpretationType keeps its default value
            /// unless it is set separately. It returns nothing, so the new entry can be reached
            /// only through Antibiotics.
            /// </summary>
            public void AddAntibiotic(int id, string name, string mic, string microbiologyInterpretationType, string comment){
                _antibiotics.Add(new Antibiotic{ Id = id, Name = name, Mic = mic, MicrobiologyInterpretationType = microbiologyInterpretationType, Comment = comment});
            }
            public IEnumerable<Antibiotic> Antibiotics => _antibiotics;
            public class Antibiotic
            {
                public Antibiotic() {}
                public int Id { get; set; }
                public string Mic { get; set; }
                public string MicrobiologyInterpretationType { get; set; }
                public string Name { get; set; }
                public string Comment { get; set; }
                public MicrobiologyInterpretationTypeEnum InterpretationType { get; set; }
            }
        }
        private readonly IList<Source> _sources = new List<Source>();
        public IEnumerable<Source> Sources => _sources;
        public bool ShowAllTest { get; set; }

        /// <summary>
        /// Appends a source in call order and returns it. Sources are kept apart from organisms,
        /// and nothing links one to the other.
        /// </summary>
        public Source AddSource(int findingId, string findingName, string cultureQuantityName)
        {
            var result = new Source{ FindingId = findingId, FindingName = findingName, CultureQuantityName = cultureQuantityName};
            _sources.Add(result);
            return result;
        }
        public class Source
        {
            public Source() {}
            public int FindingId { get; set; }
            public string FindingName { get; set; }
            public string CultureQuantityName { get; set; }
        }
    }
}
