using System.Collections.Generic;
using AutoMapper;
using LIS.Express.ViewModels.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace App.Billing
{
    /// <summary>
    /// Model for a Microbiology Result Release.
    /// </summary>
    internal class MicrobiologyResultRelease : ResultReleaseModel, System.ComponentModel.INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Collections start empty rather than null so bindings and mapping can enumerate them
        /// before details are loaded.
        /// </summary>
        public MicrobiologyResultRelease()
        {
            Sources = new List<SourceDTO>();
            Procedures = new List<ProcedureAction>();
            CollectionSites = new List<CollectionSiteDTO>();
            Findings = new List<FindingPreliminaryResultDetails>();
            Organisms = new List<OrganismFinalResultDetails>();
            OrderCollectionSites = new List<int>();
        }

        #endregion Constructors

        #region Members

        private string _microFlag;
        private bool _isLoaded;

        #endregion Members

        #region Events

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            // Field order in the display string follows the resource format: code, name, micro
            // flag, status.
            return string.Format(LIS.Properties.Resources.Microbiology_AuditTestResults_DisplayFormat, TestCode, TestName, MicroFlag, Status);
        }

        public bool HasFinalResultComments => !string.IsNullOrEmpty(FinalResultComment);

        public bool HasPreliminaryResultComments => !string.IsNullOrEmpty(PreliminaryResultComment);

        #endregion Events

        #region Properties

        public bool SlowGrowth { get; set; }
        public List<CollectionSiteDTO> CollectionSites { get; set; }
        public string FinalResultComment { get; set; }

        /// <summary>
        /// Gets or sets the micro flag.
        /// </summary>
        /// <value>The micro flag.</value>
        public string MicroFlag
        {
            get { return _microFlag; }
            // Setting the flag raises a change notification keyed by the property name, as the
            // microbiology result model does.
            set { _microFlag = value; OnPropertyChanged(nameof(MicroFlag)); }
        }

        /// <summary>
        /// Gets or sets the list of Findings for this result.
        /// </summary>
        /// <value>The list of Findings for this result.</value>
        public List<FindingPreliminaryResultDetails> Findings { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the additional information has been loaded.
        /// </summary>
        /// <value><see langword="true" /> if the additional information has been loaded; otherwise, <see langword="false" />.</value>
        public bool IsLoaded
        {
            get { return _isLoaded; }
            // Also notifies on every set, even when the value is unchanged.
            set { _isLoaded = value; OnPropertyChanged(nameof(IsLoaded)); }
        }

        public List<int> OrderCollectionSites { get; set; }
        public List<OrganismFinalResultDetails> Organisms { get; set; }
        public string PreliminaryResultComment { get; set; }
        public List<ProcedureAction> Procedures { get; set; }
        public List<SourceDTO> Sources { get; set; }

        #endregion Properties
    }

    internal class MicrobiologyResultReleaseProfile : Profile
    {
        #region Methods

        public MicrobiologyResultReleaseProfile()
        {
            // Base members are mapped through the ResultReleaseDTO to ResultReleaseModel map,
            // which must be registered; ReverseMap allows mapping the model back to the DTO.
            CreateMap<ResultReleaseMicrobiologyDTO, MicrobiologyResultRelease>()
                .IncludeBase<ResultReleaseDTO, ResultReleaseModel>()
                .ReverseMap();
        }

        #endregion Methods
    }
}
