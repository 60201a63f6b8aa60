/*
 * Models one organism's final result together with its antibiotic lines. Equals first compares the
 * scalar fields and the list sizes. It then pairs antibiotic lines by antibiotic Id and hands each
 * pair to AntibioticOrganismFinalResultDetails.Equals, so the order of lines does not matter.
 * Clone copies the scalars and shares the OrganismDTO, but clones each antibiotic line on its own.
 * The AutoMapper profile maps the class both ways with OrganismMicrobiologyFinalResultDTO and one
 * way into the comparison DTO.
 */
using AutoMapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Comparison;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;
using System.Collections.Generic;
using System.Linq;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class OrganismFinalResultDetails : LISDTO, System.ICloneable
    {
        #region Private Fields

        private int? _cultureQuantityId;
        private MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms.OrganismDTO _organism;
        private bool _slowGrowth;
        private List<AntibioticOrganismFinalResultDetails> _antibiotics;
        private string _comments;

        #endregion

        #region Public Constructor

        /// <summary>
        /// Starting with an empty list keeps the Count, Join and Select calls in Equals and Clone
        /// from hitting null. A null set later through the setter would make them throw.
        /// </summary>
        public OrganismFinalResultDetails() : base()
        {
            Antibiotics = new List<AntibioticOrganismFinalResultDetails>();
        }

        #endregion

        #region Public Properties

        public int? CultureQuantityId
        {
            set
            {
                _cultureQuantityId = value;
            }
            get
            {
                return _cultureQuantityId;
            }
        }

        public MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms.OrganismDTO Organism
        {
            set
            {
                _organism = value;
            }
            get
            {
                return _organism;
            }
        }

        public bool HasComments
        {
            get
            {
                return !string.IsNullOrEmpty(Comments);
            }
        }

        public bool SlowGrowth
        {
            set
            {
                _slowGrowth = value;
            }
            get
            {
                return _slowGrowth;
            }
        }

        public List<AntibioticOrganismFinalResultDetails> Antibiotics
        {
            get
            {
                return _antibiotics;
            }

            set
            {
                _antibiotics = value;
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
        /// Ignores Id and Active. Organism must be set on both objects, and every antibiotic line
        /// must have an Antibiotic, because both are dereferenced without null checks.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (!(obj is OrganismFinalResultDetails source))
            {
                return false;
            }

            // The cheap scalar and count checks come first, so a mismatch returns before any join
            // is built.
            if (source.CultureQuantityId != CultureQuantityId || 
                source.Organism.Id != Organism.Id || 
                source.SlowGrowth != SlowGrowth ||
                source.Antibiotics.Count != Antibiotics.Count ||
                string.CompareOrdinal(source.Comments, Comments) != 0)
            {
                return false;
            }

            // An inner join on antibiotic Id produces one pair for every matching combination. For
            // example, ids [1,2] against [1,3] yield a single pair, for id 1.
            var joinedAntibioticCollection = Antibiotics.Join(
                source.Antibiotics,
                antibiotic => antibiotic.Antibiotic.Id,
                antibioticSource => antibioticSource.Antibiotic.Id,
                (antibiotic, antibioticSource) => new { antibiotic,  antibioticSource}).ToList();

            // Since both lists already have the same size, any unmatched Id leaves fewer pairs,
            // while a repeated Id creates extra pairs; either way the count differs. With [1,2]
            // against [1,3], 1 does not equal 2, so the result is false.
            if(Antibiotics.Count != joinedAntibioticCollection.Count)
            {
                return false;
            }

            // Each matched pair must also agree on interpretation, dosage, MIC and comments.
            foreach(var pair in joinedAntibioticCollection)
            {
                if (!pair.antibiotic.Equals(pair.antibioticSource))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion

        /// <summary>
        /// The antibiotic lines are cloned one by one, so editing them on the copy leaves the
        /// original untouched. The OrganismDTO reference is still shared.
        /// </summary>
        public object Clone()
        {
            var orgound = new OrganismFinalResultDetails()
            {
                Id = base.Id,
                CultureQuantityId = this.CultureQuantityId,
                Organism = this.Organism,
                SlowGrowth = this.SlowGrowth,
                Comments = this.Comments
            };

            orgound.Antibiotics = this.Antibiotics.
                Select(antibiotic => antibiotic.Clone() as AntibioticOrganismFinalResultDetails).ToList();
            // Active is copied from the base, so the clone keeps the original's active state.
            orgound.Active = base.Active;
            return orgound;
        }
    }
}

namespace App.Billing
{
    internal class OrganismFinalMapProfile : Profile
    {
        public OrganismFinalMapProfile()
        {
            CreateMap<OrganismMicrobiologyFinalResultDTO, OrganismFinalResultDetails>()
                .ReverseMap();

            // One-way only, feeding the comparison DTO from details.
            CreateMap<OrganismFinalResultDetails, OrganismFinalResultComparisonDTO>()
                ;
        }
    }
}
