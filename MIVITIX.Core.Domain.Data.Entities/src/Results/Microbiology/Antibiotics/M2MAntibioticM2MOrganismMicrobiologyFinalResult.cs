/*
 * Records an antibiotic against one organism final-result row, with an interpretation type, dosage
 * and MIC text of up to 150 characters each, and a comment; the organism row lists these in its
 * own collection.
 */
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics
{
    public class M2MAntibioticM2MOrganismMicrobiologyFinalResult : LISEntity
    {
        public int AntibioticId { get; set; }
        public virtual Antibiotic Antibiotic { get; set; }

        public int M2MOrganismMicrobiologyFinalResultId { get; set; }
        public virtual Organisms.M2MOrganismMicrobiologyFinalResult M2MOrganismMicrobiologyFinalResult { get; set; }

        public MicrobiologyInterpretationTypeEnum InterpretationType { get; set; }

        [MaxLength(150)]
        public string Dossage { get; set; }

        [MaxLength(150)]
        public string Mic { get; set; }
        public string Comment { get; set; }
    }
}
