/*
 * Models one antibiotic line under an organism's final result: the antibiotic, its interpretation,
 * dosage, MIC text and comments. OrganismFinalResultDetails relies on this Equals when it compares
 * organisms and on this Clone when it copies them. The AutoMapper profile maps the class both ways
 * with AntibioticOrganismMicrobiologyFinalResultDTO. It also maps it one way into
 * AntibioticFinalResultComparisonDTO.
 */
using AutoMapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class AntibioticOrganismFinalResultDetails : LISDTO, System.ICloneable
    {
        #region Private Fields

        private MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO _antibiotic;
        /// <summary>
        /// Nullable, so a line can exist before any interpretation is chosen; two unset values
        /// compare equal.
        /// </summary>
        private MicrobiologyInterpretationTypeEnum? _interpretationType;
        private string _dosage;
        private string _mic;
        private string _comments;

        #endregion

        #region Public Constructor

        public AntibioticOrganismFinalResultDetails() : base()
        {
        }

        #endregion

        #region Public Properties

        public MIVITIX.Core.DataTransferObjects.Results.Microbiology.Antibiotics.AntibioticDTO Antibiotic
        {
            set
            {
                _antibiotic = value;
            }
            get
            {
                return _antibiotic;
            }
        }

        public MicrobiologyInterpretationTypeEnum? InterpretationType
        {
            set
            {
                _interpretationType = value;
            }
            get
            {
                return _interpretationType;
            }
        }

        public string Dossage
        {
            set
            {
                _dosage = value;
            }
            get
            {
                return _dosage;
            }
        }

        public string Mic
        {
            set
            {
                _mic = value;
            }
            get
            {
                return _mic;
            }
        }

        /// <summary>
        /// Any non-null, non-empty text counts, including text that is only whitespace.
        /// </summary>
        public bool HasComments
        {
            get
            {
                return !string.IsNullOrEmpty(Comments);
            }
        }

        /// <summary>
        /// Reads the comments of the referenced antibiotic, not this line's own Comments. The
        /// null-conditional returns an empty string when Antibiotic is unset rather than throwing.
        /// </summary>
        public string AntibioticHasComment
        {
            get
            {
                return string.IsNullOrEmpty(Antibiotic?.Comments) ? string.Empty : "Antibiotic has comments";
            }
        }

        public string Comments
        {
            set
            {
                _comments = value;
            }
            get
            {
                return _comments;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Value equality that ignores Id and Active, so a clone, or a freshly mapped copy, can
        /// match a stored row. The antibiotic is compared only by Id, and two lines with no
        /// antibiotic count as equal. Strings are compared ordinally: the check is case-sensitive,
        /// null equals null, but null differs from the empty string. For example, Mic "0.5" against
        /// "0.50" makes the lines unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var source = obj as AntibioticOrganismFinalResultDetails;
            if (source == null)
            {
                return false;
            }

            return source.InterpretationType == InterpretationType &&
                   source.Antibiotic?.Id == Antibiotic?.Id &&
                   string.CompareOrdinal(source.Dossage, Dossage) == 0 &&
                   string.CompareOrdinal(source.Mic, Mic) == 0 &&
                   string.CompareOrdinal(source.Comments, Comments) == 0;
        }

        #endregion

        /// <summary>
        /// Shallow copy: the clone shares the same AntibioticDTO instance. Id and Active are
        /// carried over, so the copy keeps the row's identity.
        /// </summary>
        public object Clone()
        {
            return new AntibioticOrganismFinalResultDetails()
            {
                Id = this.Id,
                Antibiotic = this.Antibiotic,
                Dossage = this.Dossage,
                Mic = this.Mic,
                InterpretationType = this.InterpretationType,
                Comments = this.Comments,
                Active = this.Active
            };
        }
    }
}

namespace App.Billing
{
    internal class AntibioticOrganismMapProfile : Profile
    {
        public AntibioticOrganismMapProfile()
        {
            // ReverseMap also sets up the details-to-DTO direction, for sending edited lines back.
            CreateMap<AntibioticOrganismMicrobiologyFinalResultDTO, AntibioticOrganismFinalResultDetails>()
                .ReverseMap();

            // One-way only; nothing maps comparison objects back into details.
            CreateMap<AntibioticOrganismFinalResultDetails, AntibioticFinalResultComparisonDTO>()
                ;
        }
    }
}
