/*
 * Carries one invoice's patient, insurance, order and billing details, mostly as strings, together
 * with its ChargeDTO2 lines and lists of procedure, organism and antibiotic ids. Dates such as
 * CollectionDate, OrderDate and BirthDate are kept as strings, so no parsing or format check
 * happens here. SubTotal is derived on each read by summing Amount over Charges. The internal
 * PatientAddressState grades the record from the physicians text and AddressPatient. Charges,
 * AddressPatient and OrderingPhysicianList are internal, so only code in the same assembly can set
 * or read them.
 */
using System.Collections.Generic;
using System.Linq;

using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.BusinessLogic.Utils;

using App.Billing;



namespace LIS.Express.ViewModels
{
    public class InvoiceDTO : LISDTO
    {
        #region constructor

        public InvoiceDTO() : base()
        {
			
        }


        #endregion

        #region properties


        private string secundaryIns;
        public string SecundaryIns
        {
            get { return secundaryIns; }
            set { secundaryIns = value; }
        }

        private string primaryIns;
        public string PrimaryIns
        {
            get { return primaryIns; }
            set { primaryIns = value; }
        }

        private string patientCode;
        public string PatientCode {
            get { return patientCode;}
			set { patientCode = value; }
		}

	    private int patientID;
	    public int PatientID {
		    get { return patientID;}
		    set { patientID = value; }
	    }

	    private int clientId;
	    public int ClientId {
		    get { return clientId;}
		    set { clientId = value; }
	    }

	    private bool _isRequisition;
	    public bool isRequisition {
		    get { return _isRequisition;}
		    set { _isRequisition = value; }
	    }
	
	    private string billingStatus;
	    public string BillingStatus {
		    get { return billingStatus;}
		    set { billingStatus = value; }
	    }

	    private string collectionDate;
	    public string CollectionDate {
		    get { return collectionDate;}
		    set { collectionDate = value; }
	    }

	    private string orderDate;
	    public string OrderDate {
		    get { return orderDate;}
		    set { orderDate = value; }
	    }

	    private string physicians;
	    public string Physicians {
		    get { return physicians;}
		    set { physicians = value; }
	    }

	    private string _tertiaryIns;
	    public string tertiaryIns {
		    get { return _tertiaryIns;}
		    set { _tertiaryIns = value; }
	    }

	    private string tests;
	    public string Tests {
		    get { return tests;}
		    set { tests = value; }
	    }

	    private string patientClient;
	    public string PatientClient {
		    get { return patientClient;}
		    set { patientClient = value; }
	    }

	    private string birthDate;
	    public string BirthDate {
		    get { return birthDate;}
		    set { birthDate = value; }
	    }

	    private string patientFirstName;
	    public string PatientFirstName {
		    get { return patientFirstName;}
		    set { patientFirstName = value; }
	    }

	    private string patientLastName;
	    public string PatientLastName {
		    get { return patientLastName;}
		    set { patientLastName = value; }
	    }

	    private string payer;
	    public string Payer {
		    get { return payer;}
		    set { payer = value; }
	    }

	    private string insurance;
	    public string Insurance {
		    get { return insurance;}
		    set { insurance = value; }
	    }

	    private string billTo;
	    public string BillTo {
		    get { return billTo;}
		    set { billTo = value; }
	    }

	    private string code;
	    public string Code {
		    get { return code;}
		    set { code = value; }
	    }

	    private string patientRoom;
	    public string PatientRoom {
		    get { return patientRoom;}
		    set { patientRoom = value; }
	    }

	    private string patientBillingInfo;
	    public string PatientBillingInfo {
		    get { return patientBillingInfo;}
		    set { patientBillingInfo = value; }
	    }

	    private string orderStatus;
	    public string OrderStatus {
		    get { return orderStatus;}
		    set { orderStatus = value; }
	    }	
    
	    /// <summary>
	    /// Re-sums on every read, so the value reflects the current Charges. A null or empty
	    /// Charges gives 0. For example, charges with Amount 12.5 and 7.5 give 20. The amounts are
	    /// float, so many fractional values can accumulate rounding error.
	    /// </summary>
	    public float SubTotal
	    {
	        get
	        {
	            if (this.Charges != null)
	            {
	                if (this.Charges.Any())
	                {
	                    // Sum enumerates Charges once per read, and so does Any above. If Charges
	                    // is a deferred query, it runs again each time.
	                    return this.Charges.Sum(j => j.Amount);
	                }
	            }
	            return 0;
	        }
	        
	    }

	    /// <summary>
	    /// Separate from the ChargeDTO2 property with the same name. Only this one feeds
	    /// PatientAddressState.
	    /// </summary>
	    internal string AddressPatient { get; set; }
	
       
	    /// <summary>
	    /// Internal, so code outside this assembly sees only the computed SubTotal, not the lines
	    /// themselves.
	    /// </summary>
	    internal IEnumerable<ChargeDTO2> Charges { get; set; }

        /// <summary>
        /// These id lists stay null until assigned. Nothing in this class fills them or checks them
        /// for duplicates.
        /// </summary>
        public IEnumerable<int> ProceduresIds { get; set; }

	    public IEnumerable<int> OrganismIds { get; set; }

        public IEnumerable<int> AntibioticIds { get; set; }

        #endregion

        #region internal property

        /// <summary>
        /// Returns Level.Low only when both the physicians text and AddressPatient are non-empty. A
        /// null or empty value in either gives Level.Medium. For example, a set Physicians with a
        /// null AddressPatient gives Medium.
        /// </summary>
        internal Level PatientAddressState
        {
            get
            {
                // Reads the backing field directly, which holds the same value that Physicians
                // returns.
                if (!string.IsNullOrEmpty(physicians))
                {
                    if (!string.IsNullOrEmpty(AddressPatient))
                    {
                        return Level.Low;
                    }
                }
                return Level.Medium;
            }
        }
        #endregion

        /// <summary>
        /// Internal list that stays null until assigned. It is not linked to the Physicians string
        /// or to each charge's OrderingPhysician id.
        /// </summary>
        internal IList<OrderingPhysicianDTO> OrderingPhysicianList { get; set; }
    }
}
