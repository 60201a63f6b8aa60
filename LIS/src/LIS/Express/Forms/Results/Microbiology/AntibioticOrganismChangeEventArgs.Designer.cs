namespace LIS.Express.Forms.Results.Microbiology
{
    using System;
    using LIS.Express.ViewModels.Results.Microbiology;

    /// <summary>
    /// Provides event arguments for an antibiotic organism change.
    /// </summary>
    public class AntibioticOrganismChangeEventArgs : EventArgs
    {
        private OrganismFinalResultDetails organismFinalResultDetails;
        private AntibioticOrganismFinalResultDetails antibioticOrganismFinalResultDetails;

        public AntibioticOrganismChangeEventArgs()
        {
        }

        public OrganismFinalResultDetails OrganismFinalResultDetails
        {
            get => organismFinalResultDetails;
            set => organismFinalResultDetails = value;
        }

        public AntibioticOrganismFinalResultDetails AntibioticOrganismFinalResultDetails
        {
            get => antibioticOrganismFinalResultDetails;
            set => antibioticOrganismFinalResultDetails = value;
        }
    }
}
