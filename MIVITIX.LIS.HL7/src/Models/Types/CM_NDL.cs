using System;
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Staff name with an active period and a location; the location parts use UserDefinedCode.
    /// </summary>
    public class CM_NDL : AbstractType
    {
        private CN _name;
        /// <summary>
        /// Nullable so a missing start time stays distinct from DateTime.MinValue; no check that it
        /// comes before the end time.
        /// </summary>
        private DateTime? _startDateTime;
        /// <summary>
        /// Nullable like the start time; null means no end was given.
        /// </summary>
        private DateTime? _endDateTime;
        private UserDefinedCode _pointOfCare;
        private UserDefinedCode _room;
        private UserDefinedCode _bed;
        private HierarchicDesignator _facility;
        private UserDefinedCode _locationStatus;
        private UserDefinedCode _personLocationType;
        private UserDefinedCode _building;
        private StringData _floor;

        /// <summary>
        /// Every component starts null, including the name.
        /// </summary>
        public CM_NDL()
        {
        }

        /// <summary>
        ///     CM_NDL.1 Name (CN)...
        /// </summary>
        [HL7Property]
        public CN Name { get { return _name; } set { _name = value; } }

        /// <summary>
        ///     CM_NDL.2 Start Date/Time (TS)
        /// </summary>
        [HL7Property]
        public DateTime? StartDateTime { get { return _startDateTime; } set { _startDateTime = value; } }

        /// <summary>
        ///     CM_NDL.3 End Date/Time (TS)
        /// </summary>
        [HL7Property]
        public DateTime? EndDateTime { get { return _endDateTime; } set { _endDateTime = value; } }

        /// <summary>
        ///     CM_NDL.4 Point of Care (IS)
        ///     - HL70302
        /// </summary>
        [HL7Property]
        public UserDefinedCode PointOfCare { get { return _pointOfCare; } set { _pointOfCare = value; } }

        /// <summary>
        ///     CM_NDL.5 Room (IS)
        ///     - HL70116
        /// </summary>
        [HL7Property]
        public UserDefinedCode Room { get { return _room; } set { _room = value; } }

        /// <summary>
        ///     CM_NDL.6 Bed (IS)
        ///     - HL70116
        /// </summary>
        [HL7Property]
        public UserDefinedCode Bed { get { return _bed; } set { _bed = value; } }

        /// <summary>
        ///     CM_NDL.7 Facility (HD)
        /// </summary>
        [HL7Property]
        public HierarchicDesignator Facility { get { return _facility; } set { _facility = value; } }

        /// <summary>
        ///     CM_NDL.8 Location Status (IS)
        ///     - HL70306
        /// </summary>
        [HL7Property]
        public UserDefinedCode LocationStatus { get { return _locationStatus; } set { _locationStatus = value; } }

        /// <summary>
        ///     CM_NDL.9 Patient Location Type (IS)
        ///     - HL70305
        /// </summary>
        [HL7Property]
        public UserDefinedCode PersonLocationType { get { return _personLocationType; } set { _personLocationType = value; } }

        /// <summary>
        ///     CM_NDL.10 Building (IS)
        ///     - HL70307
        /// </summary>
        [HL7Property]
        public UserDefinedCode Building { get { return _building; } set { _building = value; } }

        /// <summary>
        ///     CM_NDL.11 Floor (ST)
        /// </summary>
        [HL7Property]
        public StringData Floor { get { return _floor; } set { _floor = value; } }
    }
}
