/*
 * Models one preliminary finding, optionally tied to a culture quantity by id. Equality depends
 * only on that id and on the finding's Id. Clone makes a shallow copy that keeps Id and Active.
 * The AutoMapper profile maps the class both ways with FindingMicrobiologyPreliminaryResultsDTO.
 */
using AutoMapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Organisms;

namespace LIS.Express.ViewModels.Results.Microbiology
{
    public class FindingPreliminaryResultDetails : LISDTO, System.ICloneable
    {
        #region Private Fields

        private int? _cultureQuantityId;
        private MIVITIX.Core.DataTransferObjects.Results.Microbiology.FindingDTO _finding;

        #endregion

        #region Public Constructor

        public FindingPreliminaryResultDetails() : base()
        {

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Null means no quantity was recorded; in Equals, null matches only null.
        /// </summary>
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

        public MIVITIX.Core.DataTransferObjects.Results.Microbiology.FindingDTO Finding
        {
            set
            {
                _finding = value;
            }
            get
            {
                return _finding;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Ignores Id and Active and compares only the quantity id and the finding's Id. Finding is
        /// dereferenced without a null check, so both objects must have a Finding set, or a
        /// NullReferenceException is thrown.
        /// </summary>
        public override bool Equals(object obj)
        {
            var source = obj as FindingPreliminaryResultDetails;
            if (source == null)
            {
                return false;
            }

            var cultureQuantityEquals = source.CultureQuantityId == CultureQuantityId;
            var findingEquals = source.Finding.Id == Finding.Id;

            return cultureQuantityEquals && findingEquals;
        }

        /// <summary>
        /// The clone shares the same FindingDTO reference, so changes made through either object's
        /// Finding are seen by both.
        /// </summary>
        public object Clone()
        {
            return new FindingPreliminaryResultDetails()
            {
                Id = this.Id,
                CultureQuantityId = this.CultureQuantityId,
                Finding = this.Finding,
                Active = this.Active
            };
        }
        #endregion
    }
}

namespace App.Billing
{
    internal class FindingPreliminaryMapProfile : Profile
    {
        public FindingPreliminaryMapProfile()
        {
            // ReverseMap lets an edited detail be mapped back into the DTO form.
            CreateMap<FindingMicrobiologyPreliminaryResultsDTO, FindingPreliminaryResultDetails>()
                .ReverseMap();
        }
    }
}
