/*
 * Carries six yes/no flags for insurance details and maps them to and from RequiredInfoDTO through
 * an AutoMapper profile that pairs properties by name. Each flag is a plain bool backing field, so
 * an instance built without mapping has every flag false.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.Insurance;

namespace App.Billing
{
    internal class InsuranceRequiredInfo : LISDTO
    {
        #region Member Variables

        private bool _insuredAddress;

        private bool _insuranceId;
        private bool _insuranceGroup;
        private bool _insuredsGender;
        private bool _relationshipInsured;
        private bool _insurancePlan;
        #endregion

        #region Properties

        public bool InsuredAddress
        {
            get { return _insuredAddress; }
            set { _insuredAddress = value; }
        }


        public bool InsuranceId
        {
            get { return _insuranceId; }
            set { _insuranceId = value; }
        }

        public bool InsuranceGroup
        {
            get { return _insuranceGroup; }
            set { _insuranceGroup = value; }
        }

        public bool InsuredsGender
        {
            get { return _insuredsGender; }
            set { _insuredsGender = value; }
        }

        public bool RelationshipInsured
        {
            get { return _relationshipInsured; }
            set { _relationshipInsured = value; }
        }

        public bool InsurancePlan
        {
            get { return _insurancePlan; }
            set { _insurancePlan = value; }
        }

        #endregion
    }

    /// <summary>
    /// Its constructor is where the maps are declared, so any flag property added to
    /// InsuranceRequiredInfo is paired by name with a RequiredInfoDTO member.
    /// </summary>
    internal class RequiredInfoProfile : AutoMapper.Profile
    {
        public RequiredInfoProfile()
        {
            // ReverseMap adds the InsuranceRequiredInfo-to-RequiredInfoDTO direction, so changed
            // flags can be copied back onto a DTO.
            CreateMap<RequiredInfoDTO, InsuranceRequiredInfo>().ReverseMap();
        }
    }
}
