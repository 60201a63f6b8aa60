using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    ///     CM_LA1 HL7 assigned composite datatype.
    /// </summary>
    public class CM_LA1
    {
        /// <summary>
        /// Mixes typed components and raw strings: Room, Bed, LocationStatus, PersonLocationType
        /// and Building stay plain strings while the others use StringData or CodeIdentifier.
        /// </summary>
        private StringData _pointOfCare;
        private string _room;
        private string _bed;
        private HierarchicDesignator _facility;
        private string _locationStatus;
        private string _personLocationType;
        private string _building;
        private StringData _floor;
        private StringData _streetAddress;
        private StringData _otherDesignation;
        private StringData _city;
        private StringData _stateOrProvince;
        private StringData _zipOrPostalCode;
        private CodeIdentifier _country;
        private CodeIdentifier _addressType;
        private StringData _otherGeographicDesignation;

        /// <summary>
        /// Does not derive from AbstractType, so it has no TypeName; all sixteen components start
        /// null.
        /// </summary>
        public CM_LA1()
        {
        }

        /// <summary>
        ///     CM_LA1.1 Point of Care (ST)
        /// </summary>
        [HL7Property]
        public StringData PointOfCare { get { return _pointOfCare; } set { _pointOfCare = value; } }

        /// <summary>
        ///     CM_LA1.2 Room (IS)
        ///     - HL70016
        /// </summary>
        [HL7Property]
        public string Room { get { return _room; } set { _room = value; } }

        /// <summary>
        ///     CM_LA1.3 Bed (IS)
        ///     - HL70016
        /// </summary>
        [HL7Property]
        public string Bed { get { return _bed; } set { _bed = value; } }

        /// <summary>
        ///     CM_LA1.4 Facility (HD)
        /// </summary>
        [HL7Property]
        public HierarchicDesignator Facility { get { return _facility; } set { _facility = value; } }

        /// <summary>
        ///     CM_LA1.5 Location Status (IS)
        ///     - HL70306
        /// </summary>
        [HL7Property]
        public string LocationStatus {get { return _locationStatus; } set { _locationStatus = value; } }

        /// <summary>
        ///     CM_LA1.6 Person Location Type (IS)
        ///     - HL70305
        /// </summary>
        [HL7Property]
        public string PersonLocationType { get { return _personLocationType; } set { _personLocationType = value; } }

        /// <summary>
        ///     CM_LA1.7 Building (IS)
        /// </summary>
        [HL7Property]
        public string Building { get { return _building; } set { _building = value; } }

        /// <summary>
        ///     CM_LA1.8 Floor (ST)
        /// </summary>
        [HL7Property]
        public StringData Floor { get { return _floor; } set { _floor = value; } }

        /// <summary>
        ///     CM_LA1.9 Street Address (ST)
        /// </summary>
        [HL7Property]
        public StringData StreetAddress { get { return _streetAddress; } set { _streetAddress = value; } }

        /// <summary>
        ///     CM_LA1.10 Other Designation (ST)
        /// </summary>
        [HL7Property]
        public StringData OtherDesignation { get { return _otherDesignation; } set { _otherDesignation = value; } }

        /// <summary>
        ///     CM_LA1.11 City (ST)
        /// </summary>
        [HL7Property]
        public StringData City { get { return _city; } set { _city = value; } }

        /// <summary>
        ///     CM_LA1.12 State or Province (ST)
        /// </summary>
        [HL7Property]
        public StringData StateOrProvince { get { return _stateOrProvince; } set { _stateOrProvince = value; } }

        /// <summary>
        ///     CM_LA1.13 Zip or Postal Code (ST)
        /// </summary>
        [HL7Property]
        public StringData ZipOrPostalCode { get { return _zipOrPostalCode; } set { _zipOrPostalCode = value; } }

        /// <summary>
        ///     CM_LA1.14 Country (ID)- HL70399
        /// </summary>
        [HL7Property]
        public CodeIdentifier Country { get { return _country; } set { _country = value; } }

        /// <summary>
        ///     CM_LA1.15 Address Type (ID)- HL70190
        /// </summary>
        [HL7Property]
        public CodeIdentifier AddressType { get { return _addressType; } set { _addressType = value; } }

        /// <summary>
        ///     CM_LA1.16 Other Geographic Designation (ST)
        /// </summary>
        [HL7Property]
        public StringData OtherGeographicDesignation { get { return _otherGeographicDesignation; } set { _otherGeographicDesignation = value; } }
    }
}
