namespace MIVITIX.LIS.HL7.Models.Segments
{
    #region Using

    using System;
    using MIVITIX.LIS.HL7.Models.Types;
    using MIVITIX.LIS.HL7.Models.Enums;
    using MIVITIX.LIS.HL7.Attributes;

    #endregion

    /// <summary>
    ///     Insurance
    /// </summary>
    public class IN1 : Segment
    {
        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="IN1" /> class.
        /// </summary>
        public IN1() : base()
        {
            
        }

        #endregion

        #region Properties

        
		/// <summary> Insurance Index (Source SetIDInsurance = IN1-01) </summary>
		[HL7Property(MemberName = "SetIDInsurance")]
		public Nullable<int> InsuranceIndex { get; set; }


		/// <summary> InsurancePlanId  (Source InsurancePlanID = IN1-02) </summary>
		[HL7Property(MemberName = "InsurancePlanID")]
		public CodedElement InsurancePlanId { get; set; }
		
		
		/// <summary> InsuranceCompanyId  (Source InsuranceCompanyID = IN1-03) </summary>
		[HL7Property(MemberName = "InsuranceCompanyID")]
		public CX InsuranceCompanyId { get; set; }
		
		
		/// <summary> InsuranceCompanyName  (Source InsuranceCompanyName = IN1-04) </summary>
		[HL7Property()]
		public ExtendedOrganizationName InsuranceCompanyName { get; set; }
		
		
		/// <summary> Insurance Company Address  (Source InsuranceCompanyAddress = IN1-05) </summary>
		[HL7Property()]
		public ExtendedAddress InsuranceCompanyAddress { get; set; }
		
		
		/// <summary> Group Number  (Source GroupNumber = IN1-08) </summary>
		[HL7Property()]
		public string GroupNumber { get; set; }


		/// <summary> Group Name  (Source GroupName = IN1-09) </summary>
		[HL7Property()]
		public ExtendedOrganizationName GroupName { get; set; }


		/// <summary> Insured's Group Employer ID  (Source InsuredSGroupEmployerID = IN1-10) </summary>
		[HL7Property(MemberName = "InsuredSGroupEmployerID")]
		public CX InsuredSGroupEmployerId { get; set; }


		/// <summary> Plan Effective Date  (Source PlanEffectiveDate = IN1-12) </summary>
		[HL7Property()]
		public Nullable<DateTime> PlanEffectiveDate { get; set; }


		/// <summary> Plan Expiration Date  (Source PlanExpirationDate = IN1-13) </summary>
		[HL7Property()]
		public Nullable<DateTime> PlanExpirationDate { get; set; }


		/// <summary> Plan Type  (Source PlanType = IN1-15) </summary>
		[HL7Property()]
		public string PlanType { get; set; }


		/// <summary> Name of Insured  (Source NameOfInsured = IN1-16) </summary>
		[HL7Property()]
		public PersonName NameOfInsured { get; set; }


		/// <summary> Insured's Relationship to Patient  (Source InsuredSRelationshipToPatient = IN1-17) </summary>
		[HL7Property(MemberName = "InsuredSRelationshipToPatient")]
		public string InsuredRelationshipToPatient { get; set; }


		/// <summary> Insured's Date of Birth  (Source InsuredSDateOfBirth = IN1-18) </summary>
		[HL7Property()]
		public Nullable<DateTime> InsuredSDateOfBirth { get; set; }


		/// <summary> Insured's Address  (Source InsuredSAddress = IN1-19) </summary>
		[HL7Property()]
		public ExtendedAddress InsuredSAddress { get; set; }
		
		
		/// <summary> Billing Status  (Source BillingStatus = IN1-24) </summary>
		[HL7Property()]
		public string BillingStatus { get; set; }


		/// <summary> Company Plan Code  (Source CompanyPlanCode = IN1-26) </summary>
		[HL7Property()]
		public string CompanyPlanCode { get; set; }


		/// <summary> Policy Number  (Source PolicyNumber = IN1-36) </summary>
		[HL7Property()]
		public string PolicyNumber { get; set; }


		/// <summary> Insured's Sex  (Source InsuredSSex = IN1-43) </summary>
		[HL7Property()]
		public string InsuredSSex { get; set; }


		/// <summary> Insured's Employer Address  (Source InsuredSEmployerAddress = IN1-44) </summary>
		[HL7Property(MemberName = "InsuredSEmployerAddress")]
		public ExtendedAddress InsuredEmployerAddress { get; set; }


		/// <summary> Insured's ID Number  (Source InsuredSIDNumber = IN1-57) </summary>
		[HL7Property(MemberName = "InsuredSIDNumber")]
		public CX InsuredSIdNumber { get; set; }


		/// <summary> Prior Insurance Plan ID  (Source PriorInsurancePlanID = IN1-61) </summary>
		[HL7Property(MemberName = "PriorInsurancePlanID")]
		public string PriorInsurancePlanId { get; set; }
        #endregion
    }
}
