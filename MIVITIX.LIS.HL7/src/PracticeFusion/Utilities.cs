/*
 * Copies HL7 v2.3 composite datatypes from one NHapi instance into another, component by
 * component: names, staff names, hierarchic designators, coded elements, addresses and telephone
 * numbers. Each copier does nothing when the source is null. Otherwise it writes each named
 * component's Value onto the destination, then walks the source's extra components by index.
 * CopyXCN hands its two HD components to CopyHD, so nested designators follow the same rules. The
 * two string constants hold error texts for empty or overlong fields.
 */
using System;
using NHapi.Model.V23.Datatype;

namespace MIVITIX.LIS.HL7.PracticeFusion
{
    public static class Utilities
    {
        public const string MessageErrorEmpty = "The field can not be empty";
        public const string MessageErrorStringTooLarge = "The string is too large";

        /// <summary>
        /// The destination must not be null. Each assignment overwrites the destination's Value
        /// with whatever the source holds, so an empty source component clears the matching
        /// destination component.
        /// </summary>
        public static void CopyXPN(NHapi.Model.V23.Datatype.XPN destiny, NHapi.Model.V23.Datatype.XPN source)
        {
            if (source != null)
            {
                destiny.DegreeEgMD.Value = source.DegreeEgMD.Value;
                destiny.FamilyName.Value = source.FamilyName.Value;
                destiny.GivenName.Value = source.GivenName.Value;
                destiny.MiddleInitialOrName.Value = source.MiddleInitialOrName.Value;
                destiny.NameRepresentationCode.Value = source.NameRepresentationCode.Value;
                destiny.NameTypeCode.Value = source.NameTypeCode.Value;
                destiny.PrefixEgDR.Value = source.PrefixEgDR.Value;
                destiny.SuffixEgJRorIII.Value = source.SuffixEgJRorIII.Value;

                // The loop count comes from the source. For each index, the destination's extra
                // component at that index gets the source's component object itself as its Data,
                // not a copy of its text.
                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }

        /// <summary>
        /// The two HD parts go through CopyHD first, and then the flat string components are copied
        /// one by one.
        /// </summary>
        public static void CopyXCN(NHapi.Model.V23.Datatype.XCN destiny, NHapi.Model.V23.Datatype.XCN source)
        {
            if (source != null)
            {
                // CopyHD returns without writing anything when the HD it is given is null, leaving
                // the destination's authority as it was.
                CopyHD(destiny.AssigningAuthority, source.AssigningAuthority);
                CopyHD(destiny.AssigningFacilityID, source.AssigningFacilityID);
                destiny.CodeIdentifyingTheCheckDigitSchemeEmployed.Value = source.CodeIdentifyingTheCheckDigitSchemeEmployed.Value;
                destiny.DegreeEgMD.Value = source.DegreeEgMD.Value;                
                destiny.FamilyName.Value = source.FamilyName.Value;
                destiny.GivenName.Value = source.GivenName.Value;
                destiny.IdentifierCheckDigit.Value = source.IdentifierCheckDigit.Value;
                destiny.IdentifierTypeCode.Value = source.IdentifierTypeCode.Value;
                destiny.IDNumber.Value = source.IDNumber.Value;
                destiny.MiddleInitialOrName.Value = source.MiddleInitialOrName.Value;
                destiny.NameType.Value = source.NameType.Value;
                destiny.PrefixEgDR.Value = source.PrefixEgDR.Value;
                destiny.SourceTable.Value = source.SourceTable.Value;
                destiny.SuffixEgJRorIII.Value = source.SuffixEgJRorIII.Value;

                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }

        /// <summary>
        /// Used directly by callers and by CopyXCN for the assigning authority and assigning
        /// facility.
        /// </summary>
        public static void CopyHD(NHapi.Model.V23.Datatype.HD destiny, NHapi.Model.V23.Datatype.HD source)
        {
            if (source != null)
            {
                destiny.NamespaceID.Value = source.NamespaceID.Value;
                destiny.UniversalID.Value = source.UniversalID.Value;
                destiny.UniversalIDType.Value = source.UniversalIDType.Value;

                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }

        /// <summary>
        /// Copies both code triplets, the primary and the alternate, each made of identifier, text
        /// and coding system name.
        /// </summary>
        public static void CopyCE(NHapi.Model.V23.Datatype.CE destiny, NHapi.Model.V23.Datatype.CE source)
        {
            if (source != null)
            {
                destiny.AlternateIdentifier.Value = source.AlternateIdentifier.Value;
                destiny.AlternateText.Value = source.AlternateText.Value;
                destiny.Identifier.Value = source.Identifier.Value;
                destiny.NameOfAlternateCodingSystem.Value = source.NameOfAlternateCodingSystem.Value;
                destiny.NameOfCodingSystem.Value = source.NameOfCodingSystem.Value;
                destiny.Text.Value = source.Text.Value;

                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }

        /// <summary>
        /// Only the street address is changed on the way; every other component is copied verbatim.
        /// </summary>
        public static void CopyXAD(NHapi.Model.V23.Datatype.XAD destiny, NHapi.Model.V23.Datatype.XAD source)
        {
            if (source != null)
            {
                destiny.AddressType.Value = source.AddressType.Value;
                destiny.CensusTract.Value = source.CensusTract.Value;
                destiny.City.Value = source.City.Value;
                destiny.Country.Value = source.Country.Value;
                destiny.CountyParishCode.Value = source.CountyParishCode.Value;
                destiny.OtherDesignation.Value = source.OtherDesignation.Value;
                destiny.OtherGeographicDesignation.Value = source.OtherGeographicDesignation.Value;
                destiny.StateOrProvince.Value = source.StateOrProvince.Value;
                // Each occurrence of "???" in the street becomes one space, so "12???Main St"
                // turns into "12 Main St". A null street is written as an empty string, not as
                // null.
                destiny.StreetAddress.Value = source.StreetAddress.Value != null ? source.StreetAddress.Value.Replace("???", " ") : "";
                destiny.ZipOrPostalCode.Value = source.ZipOrPostalCode.Value;
                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }

        /// <summary>
        /// Takes XTN values and copies the number parts, extension, email address and both
        /// free-text components.
        /// </summary>
        public static void CopyTN(NHapi.Model.V23.Datatype.XTN destiny, NHapi.Model.V23.Datatype.XTN source)
        {
            if (source != null)
            {
                destiny.AnyText.Value = source.AnyText.Value;
                destiny.AreaCityCode.Value = source.AreaCityCode.Value;
                destiny.CountryCode.Value = source.CountryCode.Value;
                destiny.EmailAddress.Value = source.EmailAddress.Value;
                destiny.Extension.Value = source.Extension.Value;
                // Get9999999X99999CAnyText is the NHapi name of one XTN component and is copied
                // like the others.
                destiny.Get9999999X99999CAnyText.Value = source.Get9999999X99999CAnyText.Value;
                destiny.PhoneNumber.Value = source.PhoneNumber.Value;
                destiny.TelecommunicationEquipmentType.Value = source.TelecommunicationEquipmentType.Value;
                destiny.TelecommunicationUseCode.Value = source.TelecommunicationUseCode.Value;

                // As in the other copiers, the source's count drives the loop and each source
                // component object is assigned as the destination's Data.
                for (int i = 0; i < source.ExtraComponents.numComponents(); i++)
                    destiny.ExtraComponents.getComponent(i).Data = source.ExtraComponents.getComponent(i);
            }
        }
    }
}
