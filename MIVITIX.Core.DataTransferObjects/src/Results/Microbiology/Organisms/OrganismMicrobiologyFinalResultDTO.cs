/*
 * Holds one organism's final microbiology result: culture quantity, growth, comments and
 * antibiotic results. It defines value equality between two such results.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms
{
    public class OrganismMicrobiologyFinalResultDTO : LISDTO
    {
        public int? CultureQuantityId { get; set; }
        public string CultureQuantityName { get; set; }
        public OrganismDTO Organism { get; set; }
        public bool HasComment { get; set; }
        public bool SlowGrowth { get; set; }
        public string Comments { get; set; }
        public IEnumerable<AntibioticOrganismMicrobiologyFinalResultDTO> Antibiotics { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is OrganismMicrobiologyFinalResultDTO source)) return false;

            // Cheap checks run first, and Organism and Antibiotics must be non-null on both sides.
            // HasComment and CultureQuantityName are not compared, and Comments compares
            // ordinally, so case differences count.
            if (CultureQuantityId != source.CultureQuantityId
                || Organism.Id != source.Organism.Id
                || SlowGrowth != source.SlowGrowth
                || Antibiotics.Count() != source.Antibiotics.Count()
                || string.CompareOrdinal(Comments, source.Comments) != 0)
                return false;

            // Pairs antibiotics by Id. With ids {1,2} against {1,3} only one pair forms. Duplicate
            // ids multiply the pairs, so {1,1} against {1,1} gives four. Either case fails the
            // count check below.
            var antibiotics = this.Antibiotics.Join(source.Antibiotics, x => x.Id, x => x.Id, (antibiotic, antibioticSource) => new { antibiotic, antibioticSource }).ToList();

            if (this.Antibiotics.Count() != antibiotics.Count)
                return false;

            foreach (var x in antibiotics)
            {
                // Each pair then defers to the antibiotic result's own Equals.
                if (!x.antibiotic.Equals(x.antibioticSource))
                    return false;
            }

            return true;
        }
    }
}
