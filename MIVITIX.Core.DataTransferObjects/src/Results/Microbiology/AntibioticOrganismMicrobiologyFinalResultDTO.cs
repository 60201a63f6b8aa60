using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.Microbiology
{
    /// <summary>
    /// Class AntibioticOrganismMicrobiologyFinalResultDTO.
    /// </summary>
    /// <seealso cref="MIVITIX.Core.DataTransferObjects.Results.Microbiology.LISDTO" />
    public class AntibioticOrganismMicrobiologyFinalResultDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets the antibiotic.
        /// </summary>
        /// <value>The antibiotic.</value>
        public AntibioticDTO Antibiotic { get; set; }

        /// <summary>
        /// Gets or sets the type of the interpretation.
        /// </summary>
        /// <value>The type of the interpretation.</value>
        public MicrobiologyInterpretationTypeEnum InterpretationType { get; set; }

        /// <summary>
        /// Gets or sets the dosage.
        /// </summary>
        /// <value>The dosage.</value>
        public string Dossage { get; set; }

        /// <summary>
        /// Gets or sets the mic.
        /// </summary>
        /// <value>The mic.</value>
        public string Mic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has comment.
        /// </summary>
        /// <value><c>true</c> if this instance has comment; otherwise, <c>false</c>.</value>
        public bool HasComment { get; set; }

        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }

        /// <summary>
        /// Gets the antibiotic has comment.
        /// </summary>
        /// <value>The antibiotic has comment.</value>
        public string AntibioticHasComment => string.IsNullOrEmpty(this.Antibiotic?.Comments) ? "No" : "Yes";

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object" /> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            // Anything that is not this type, including null, is never equal.
            var dto = obj as AntibioticOrganismMicrobiologyFinalResultDTO;
            if (dto == null)
            {
                return false;
            }

            // Equality uses the interpretation, antibiotic id, dosage, MIC and comments, each
            // compared ordinally. Both Antibiotic objects must be set, or comparing their ids
            // throws. HasComment is not part of equality.
            return this.InterpretationType == dto.InterpretationType && this.Antibiotic.Id == dto.Antibiotic.Id &&
                   string.CompareOrdinal(this.Dossage, dto.Dossage) == 0 && string.CompareOrdinal(this.Mic, dto.Mic) == 0 &&
                   string.CompareOrdinal(this.Comments, dto.Comments) == 0;
        }
    }
}
