/*
 * Groups the four components of encapsulated data: the source application as a hierarchic
 * designator, and the type, data and encoding as plain strings. The constructor creates nothing,
 * so all four start as null.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: ED (Encapsulated Data)
    /// </summary>
    public class ED : AbstractType
    {
        private HierarchicDesignator _sourceApplication;
        private string _typeOfData;
        /// <summary>
        /// This field is exposed through the property Data1, whose HL7Property gives "Data" as the
        /// member name. It is the only attribute in this class that also sets Version, to "2.3".
        /// </summary>
        private string _data;
        private string _encoding;

        public ED()
        {
        }


        #region Properties

        /// <summary>
        /// Source Application
        /// </summary>
        [HL7Property()]
        public HierarchicDesignator SourceApplication
        {
            get { return _sourceApplication; }
            set { _sourceApplication = value; }
        }

        /// <summary>
        /// Type of Data
        /// </summary>
        [HL7Property()]
        public string TypeOfData
        {
            get { return _typeOfData; }
            set { _typeOfData = value; }
        }

        /// <summary>
        /// Data
        /// </summary>
        [HL7Property(MemberName = "Data", Version = "2.3")]
        public string Data1
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Encoding
        /// </summary>
        [HL7Property()]
        public string Encoding
        {
            get { return _encoding; }
            set { _encoding = value; }
        }

        #endregion
    }
}
