using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Enums;
using System.Collections.Generic;
using MIVITIX.LIS.Scheduling;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;

namespace MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions
{
    /// <summary>
	/// This class is a parameter class for the MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Requisitions job 
    /// RequisitionCreationJob. 
	/// </summary>
    public class RequisitionCreationParameter : IEntityJobParameter
    {
        #region Fields

        /// <summary>
        /// This field holds the host type of the requisition creation job.
        /// </summary>
        private HostType hostType;

        /// <summary>
        /// This field holds the identifier of this job (sits inside the sent message).
        /// </summary>
        private int id;

        /// <summary>
        /// This field holds the identifier (can be null) of this job.
        /// </summary>
        private string identifier;

        /// <summary>
        /// This field holds the parent identifier (can be null) of this job.
        /// </summary>
        private string parentIdentifier;

        /// <summary>
        /// This field holds the connection string to the LIS database.
        /// </summary>
        private string lisConnectionString;

        /// <summary>
        /// This field holds the connection string to the Hangfire database.
        /// </summary>
        private string hangfireConnectionString;

        /// <summary>
        /// This field holds whether the job is an update job or not (the value
        /// is false when the job is not an update job).
        /// </summary>
        private bool isUpdate;

        /// <summary>
        /// This field holds the RequisitionMainTab DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private RequisitionMainTabDTO requisitionMainTab;

        /// <summary>
        /// This field holds the UseComments flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useComments;

        /// <summary>
        /// This field holds the CommentsInfo DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private RequisitionCommentsDTO commentsInfoTab;

        /// <summary>
        /// This field holds the UseMedicalNecessity flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useMedicalNecessity;

        /// <summary>
        /// This field holds the medical notes (which is a property of the job). 
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private string medicalNotes;

        /// <summary>
        /// This field holds the UseBilling flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useBilling;

        /// <summary>
        /// This field holds the UseBillingFees flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useBillingFees;

        /// <summary>
        /// This field holds the BillingInfo info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private RequisitionBillingDTO billingInfoTab;

        /// <summary>
        /// This field holds the Diagnosis codes (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<int> diagnosis;

        /// <summary>
        /// This field holds a list of Billing Information records 
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<M2MBillingInformationRequisitionDTO> billingInformations;

        /// <summary>
        /// This field holds a list of Requisition Test Billing Information records 
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<RequisitionTestBillingInfoDTO> requisitionTestBillingInfo;

        /// <summary>
        /// This field holds a list of Additional Fees records of a requisition
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<M2MBillingAdditionalFeeRequisitionDTO> additionalFees;

        /// <summary>
        /// This field holds a list of Travel Fees records of a requisition
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private List<M2MBillingTravelFeeRequisitionDTO> travelFees;

        /// <summary>
        /// This field holds the UseAdditionalOptions flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useAdditionalOptions;

        /// <summary>
        /// This field holds the AdditionalOptions info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private RequisitionAdditionalOptionsTabDTO additionalOptionsInfoTab;

        /// <summary>
        /// This field holds the UseAdditionalCopies flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useAdditionalCopies;

        /// <summary>
        /// This field holds the AdditionalCopies info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<RequisitionAdditionalCopyDTO> additionalCopiesInfoTab;

        /// <summary>
        /// This field holds the UseDocuments flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useDocuments;

        /// <summary>
        /// This field holds the DocumentsInfo identifiers (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<int> documentsInfoTab;

        /// <summary>
        /// This field holds the UseCases flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private bool useCases;

        /// <summary>
        /// This field holds the CasesInfo identifiers (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        private IList<int> casesInfo;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// This constructor initializes a new instance of the 
        /// RequisitionCreationParameter class.
        /// </summary>
        public RequisitionCreationParameter()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// This property sets and gets the host type of the requisition creation job.
        /// </summary>
        public HostType HostType
        {
            get
            {
                // Only the parameterless constructor exists and it assigns nothing, so every value
                // in this class starts at its type default until a caller sets it.
                return this.hostType;
            }
            set
            {
                this.hostType = value;
            }
        }

        /// <summary>
        /// This property sets and gets the identifier of this job (sits inside the sent message).
        /// </summary>
        public int Id
        {
            get
            {
                // Id is an int, so an unassigned parameter reports zero rather than null.
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// This property sets and gets the identifier (can be null) of this 
        /// job.
        /// </summary>
        public string Identifier
        {
            get
            {
                // Identifier stays null unless a caller assigns it, so code reading it must allow
                // for null.
                return this.identifier;
            }

            set
            {
                this.identifier = value;
            }
        }

        /// <summary>
        /// This property sets and gets the parent identifier (can be null) of 
        /// this job.
        /// </summary>
        public string ParentIdentifier
        {
            get
            {
                // ParentIdentifier also stays null unless assigned, for example when the job has
                // no parent.
                return this.parentIdentifier;
            }

            set
            {
                this.parentIdentifier = value;
            }
        }

        /// <summary>
        /// This property sets and gets the connection string (can be null) 
        /// of this job.
        /// </summary>
        public string LISConnectionString
        {
            get
            {
                return this.lisConnectionString;
            }

            set
            {
                // The value is stored exactly as given, so a null or empty string passes through
                // to whatever opens the LIS connection.
                this.lisConnectionString = value;
            }
        }

        /// <summary>
        /// This property sets and gets the Hangfire connection string (can be null) 
        /// of this job.
        /// </summary>
        public string HangfireConnectionString
        {
            get
            {
                return this.hangfireConnectionString;
            }

            set
            {
                // As with the LIS connection string, the Hangfire connection string is stored
                // unchanged, and null passes through.
                this.hangfireConnectionString = value;
            }
        }

        /// <summary>
        /// This property sets and gets whether the job is an update job or not 
        /// (the value is false when the job is not an update job).
        /// </summary>
        public bool IsUpdate
        {
            get
            {
                return this.isUpdate;
            }
            set
            {
                // IsUpdate defaults to false, so a parameter built without setting it describes a
                // creation rather than an update.
                this.isUpdate = value;
            }
        }
        
        /// <summary>
        /// This property sets and gets the RequisitionMainTab DTO 
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public RequisitionMainTabDTO RequisitionMainTab
        {
            get
            {
                return this.requisitionMainTab;
            }
            set
            {
                // The main tab stays null unless assigned; nothing in this class requires it to be
                // present.
                this.requisitionMainTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseComments flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseComments
        {
            get
            {
                // UseComments and CommentsInfoTab have independent setters, so the flag can be
                // true while the DTO is null, or the reverse.
                return this.useComments;
            }
            set
            {
                this.useComments = value;
            }
        }

        /// <summary>
        /// This property sets and gets the CommentsInfo DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public RequisitionCommentsDTO CommentsInfoTab
        {
            get
            {
                return this.commentsInfoTab;
            }
            set
            {
                this.commentsInfoTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseMedicalNecessity flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseMedicalNecessity
        {
            get
            {
                return this.useMedicalNecessity;
            }
            set
            {
                // UseMedicalNecessity and MedicalNotes are set separately, so the notes can be
                // null even when the flag is true.
                this.useMedicalNecessity = value;
            }
        }

        /// <summary>
        /// This property sets and gets the medical notes (which is a property of the job). 
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public string MedicalNotes
        {
            get
            {
                return this.medicalNotes;
            }
            set
            {
                this.medicalNotes = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseBilling flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseBilling
        {
            get
            {
                return this.useBilling;
            }
            set
            {
                // UseBilling and UseBillingFees are separate flags, each defaulting to false, and
                // neither setter changes the other or the billing collections.
                this.useBilling = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseBillingFees flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseBillingFees
        {
            get
            {
                return this.useBillingFees;
            }
            set
            {
                this.useBillingFees = value;
            }
        }

        /// <summary>
        /// This property sets and gets the BillingInfo info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public RequisitionBillingDTO BillingInfoTab
        {
            get
            {
                return this.billingInfoTab;
            }
            set
            {
                this.billingInfoTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the Diagnosis (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<int> Diagnosis
        {
            get
            {
                // The getter returns the same list instance the setter received, so changes made
                // through it change the parameter's own contents.
                return this.diagnosis;
            }
            set
            {
                this.diagnosis = value;
            }
        }

        /// <summary>
        /// This property sets and gets the BillingInformations (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<M2MBillingInformationRequisitionDTO> BillingInformations
        {
            get
            {
                return this.billingInformations;
            }
            set
            {
                this.billingInformations = value;
            }
        }

        /// <summary>
        /// This property sets and gets the RequisitionTestBillingInfo 
        /// (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<RequisitionTestBillingInfoDTO> RequisitionTestBillingInfo
        {
            get
            {
                // An unassigned collection is null rather than empty, so loops over it need a null
                // check first.
                return this.requisitionTestBillingInfo;
            }
            set
            {
                this.requisitionTestBillingInfo = value;
            }
        }

        /// <summary>
        /// This property sets and gets the AdditionalFees (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<M2MBillingAdditionalFeeRequisitionDTO> AdditionalFees
        {
            get
            {
                return this.additionalFees;
            }
            set
            {
                this.additionalFees = value;
            }
        }

        /// <summary>
        /// This property sets and gets the TravelFees (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public List<M2MBillingTravelFeeRequisitionDTO> TravelFees
        {
            get
            {
                // TravelFees is declared as the concrete List type, unlike the other collections
                // here, so an IList of another implementation must be converted before it is
                // assigned.
                return this.travelFees;
            }
            set
            {
                this.travelFees = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseAdditionalOptions flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseAdditionalOptions
        {
            get
            {
                return this.useAdditionalOptions;
            }
            set
            {
                // UseAdditionalOptions and AdditionalOptionsInfoTab are independent, so the flag
                // does not guarantee a non-null DTO.
                this.useAdditionalOptions = value;
            }
        }

        /// <summary>
        /// This property sets and gets the AdditionalOptions info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public RequisitionAdditionalOptionsTabDTO AdditionalOptionsInfoTab
        {
            get
            {
                return this.additionalOptionsInfoTab;
            }
            set
            {
                this.additionalOptionsInfoTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseAdditionalCopies flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseAdditionalCopies
        {
            get
            {
                return this.useAdditionalCopies;
            }
            set
            {
                this.useAdditionalCopies = value;
            }
        }

        /// <summary>
        /// This property sets and gets the AdditionalCopies info DTO (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<RequisitionAdditionalCopyDTO> AdditionalCopiesInfoTab
        {
            get
            {
                // The additional copies list is returned by reference, not copied, so edits
                // through the getter affect this parameter.
                return this.additionalCopiesInfoTab;
            }
            set
            {
                this.additionalCopiesInfoTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseDocuments flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseDocuments
        {
            get
            {
                return this.useDocuments;
            }
            set
            {
                this.useDocuments = value;
            }
        }

        /// <summary>
        /// This property sets and gets the DocumentsInfo identifiers (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<int> DocumentsInfoTab
        {
            get
            {
                // Document identifiers are plain ints, and nothing here removes duplicates or
                // checks the values.
                return this.documentsInfoTab;
            }
            set
            {
                this.documentsInfoTab = value;
            }
        }

        /// <summary>
        /// This property sets and gets the UseCases flag (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public bool UseCases
        {
            get
            {
                return this.useCases;
            }
            set
            {
                this.useCases = value;
            }
        }

        /// <summary>
        /// This property sets and gets the CasesInfo identifiers (which is a property of the job).
        /// It is posted as a payload from the PAMS Angular App.
        /// </summary>
        public IList<int> CasesInfo
        {
            get
            {
                // Case identifiers follow the same rules as the document identifiers: null when
                // unassigned, stored by reference, and not checked for duplicates.
                return this.casesInfo;
            }
            set
            {
                this.casesInfo = value;
            }
        }

        #endregion Properties
    }
}
