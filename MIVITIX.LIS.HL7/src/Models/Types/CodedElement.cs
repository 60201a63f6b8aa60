using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// Composite of a primary code triplet and an alternate code triplet; each part may be null
    /// independently.
    /// </summary>
    public class CodedElement : AbstractType
    {
        private string _identifier;
        private string _text;
        private string _nameOfCodingSystem;
        private string _alternateIdentifier;
        private string _alternateText;
        private string _nameOfAlternateCodingSystem;

        /// <summary>
        /// All six components start null; callers must check each one before use.
        /// </summary>
        public CodedElement()
        {
        }

        /// <summary>
        ///     Identifier=This is the alphanumeric code  referring to the indicated entity
        /// </summary>
        [HL7Property]
        public string Identifier { get { return _identifier; } set { _identifier = value; } }

        /// <summary>
        ///     Text =This is the description of the code  * Length(RXE-4)=RXE.4
        /// </summary>
        [HL7Property]
        public string Text { get { return _text; } set { _text = value; } }

        /// <summary>
        ///     Name of Coding System=This  is the name of the Code coding  scheme from which the code is drawn
        /// </summary>
        [HL7Property]
        public string NameOfCodingSystem { get { return _nameOfCodingSystem; } set { _nameOfCodingSystem = value; } }

        /// <summary>
        ///     Alternate Identifier=This is the alphanumeric code  variant referring to the indicated entity
        /// </summary>
        [HL7Property]
        public string AlternateIdentifier { get { return _alternateIdentifier; } set { _alternateIdentifier = value; } }

        /// <summary>
        ///     Alternate Text=This is the description of the alternate code
        /// </summary>
        [HL7Property]
        public string AlternateText { get { return _alternateText; } set { _alternateText = value; } }

        /// <summary>
        ///     Name of Alternate Coding System=This  is the name of the alternate coding  scheme from wich the code is drawn
        /// </summary>
        [HL7Property]
        public string NameOfAlternateCodingSystem { get { return _nameOfAlternateCodingSystem; } set { _nameOfAlternateCodingSystem = value; } }
    }
}
