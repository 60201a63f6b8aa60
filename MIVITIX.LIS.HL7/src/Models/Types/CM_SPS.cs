/*
 * Holds the six components of a specimen source as typed values, each behind an HL7Property-marked
 * property with a plain get and set over its own field. The constructor creates only the specimen
 * source name or code. The other five components stay null until assigned, so callers reading
 * Additives, Freetext, BodySite, SiteModifier or CollectionModifierMethodCode must check for null
 * or set them first.
 */
using MIVITIX.LIS.HL7.Attributes;

namespace MIVITIX.LIS.HL7.Models.Types
{
    /// <summary>
    /// HL7 2.3.1 Composite: CM_SPS (Specimen Source)
    /// </summary>
    public class CM_SPS : AbstractType
    {
        private CodedElement _specimenSourceNameOrCode;
        private TextData _additives;
        private TextData _freetext;
        /// <summary>
        /// Body site, site modifier and collection method share the CodedElement type with the
        /// first component, while additives and freetext are TextData.
        /// </summary>
        private CodedElement _bodySite;
        private CodedElement _siteModifier;
        private CodedElement _collectionModifierMethodCode;

        /// <summary>
        /// Only the first component gets an instance here, and the setter still accepts null, so it
        /// can be null later on.
        /// </summary>
        public CM_SPS()
        {
            SpecimenSourceNameOrCode = new CodedElement();
        }

        #region Properties

        /// <summary>
        /// Specimen Source Name or Code
        /// </summary>
        [HL7Property]
        public CodedElement SpecimenSourceNameOrCode
        {
            get { return _specimenSourceNameOrCode; }
            set { _specimenSourceNameOrCode = value; }
        }

        /// <summary>
        /// Additives
        /// </summary>
        [HL7Property]
        public TextData Additives
        {
            get { return _additives; }
            set { _additives = value; }
        }

        /// <summary>
        /// Freetext
        /// </summary>
        [HL7Property]
        public TextData Freetext
        {
            get { return _freetext; }
            set { _freetext = value; }
        }

        /// <summary>
        /// Body Site
        /// </summary>
        [HL7Property]
        public CodedElement BodySite
        {
            get { return _bodySite; }
            set { _bodySite = value; }
        }

        /// <summary>
        /// Site Modifier
        /// </summary>
        [HL7Property]
        public CodedElement SiteModifier
        {
            get { return _siteModifier; }
            set { _siteModifier = value; }
        }

        /// <summary>
        /// Collection Modifier Method Code
        /// </summary>
        [HL7Property]
        public CodedElement CollectionModifierMethodCode
        {
            get { return _collectionModifierMethodCode; }
            set { _collectionModifierMethodCode = value; }
        }

        #endregion
    }
}
