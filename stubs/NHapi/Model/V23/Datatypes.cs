// Stand-in for NHapi (NHapi.Model.V23.Datatype): the HL7 v2.3 data types the results export (ORU^R01)
// fills, each component at its HL7 position (only the leading components that are used).
using NHapi.Base.Model;
using NHapi.Base.Model.Primitive;

namespace NHapi.Model.V23.Datatype
{
    public class ST : AbstractPrimitive { public ST(IMessage message) : base(message) { } }

    public class ID : AbstractPrimitive { public ID(IMessage message) : base(message) { } }

    public class IS : AbstractPrimitive { public IS(IMessage message) : base(message) { } }

    public class NM : AbstractPrimitive { public NM(IMessage message) : base(message) { } }

    public class SI : AbstractPrimitive { public SI(IMessage message) : base(message) { } }

    public class FT : AbstractPrimitive { public FT(IMessage message) : base(message) { } }

    public class TN : AbstractPrimitive { public TN(IMessage message) : base(message) { } }

    /// <summary>Hierarchic designator.</summary>
    public class HD : AbstractComposite
    {
        public HD(IMessage message) : base(message, 3) { }
        public IS NamespaceID => Component<IS>(1);
        public ST UniversalID => Component<ST>(2);
        public ID UniversalIDType => Component<ID>(3);
    }

    /// <summary>Time stamp; its first component is made with it, as binders read it by position.</summary>
    public class TS : AbstractComposite
    {
        public TS(IMessage message) : base(message, 1) { _ = TimeOfAnEvent; }
        public TSComponentOne TimeOfAnEvent => Component<TSComponentOne>(1);
    }

    /// <summary>Processing type.</summary>
    public class PT : AbstractComposite
    {
        public PT(IMessage message) : base(message, 2) { }
        public ID ProcessingID => Component<ID>(1);
        public ID ProcessingMode => Component<ID>(2);
    }

    /// <summary>Message type.</summary>
    public class CM_MSG : AbstractComposite
    {
        public CM_MSG(IMessage message) : base(message, 2) { }
        public ID MessageType => Component<ID>(1);
        public ID TriggerEvent => Component<ID>(2);
    }

    /// <summary>Coded element.</summary>
    public class CE : AbstractComposite
    {
        public CE(IMessage message) : base(message, 6) { }
        public ST Identifier => Component<ST>(1);
        public ST Text => Component<ST>(2);
        public ST NameOfCodingSystem => Component<ST>(3);
        public ST AlternateIdentifier => Component<ST>(4);
        public ST AlternateText => Component<ST>(5);
        public ST NameOfAlternateCodingSystem => Component<ST>(6);
    }

    /// <summary>Extended composite ID with check digit.</summary>
    public class CX : AbstractComposite
    {
        public CX(IMessage message) : base(message, 1) { }
        public ST ID => Component<ST>(1);
    }

    /// <summary>Entity identifier.</summary>
    public class EI : AbstractComposite
    {
        public EI(IMessage message) : base(message, 1) { }
        public ST EntityIdentifier => Component<ST>(1);
    }

    /// <summary>Extended person name.</summary>
    public class XPN : AbstractComposite
    {
        public XPN(IMessage message) : base(message, 8) { }
        public ST FamilyName => Component<ST>(1);
        public ST GivenName => Component<ST>(2);
        public ST MiddleInitialOrName => Component<ST>(3);
        public ST SuffixEgJRorIII => Component<ST>(4);
        public ST PrefixEgDR => Component<ST>(5);
        public ST DegreeEgMD => Component<ST>(6);
        public ID NameTypeCode => Component<ID>(7);
        public ID NameRepresentationCode => Component<ID>(8);
    }

    /// <summary>Extended composite ID number and name for persons.</summary>
    public class XCN : AbstractComposite
    {
        public XCN(IMessage message) : base(message, 14) { }
        public ST IDNumber => Component<ST>(1);
        public ST FamilyName => Component<ST>(2);
        public ST GivenName => Component<ST>(3);
        public ST MiddleInitialOrName => Component<ST>(4);
        public ST SuffixEgJRorIII => Component<ST>(5);
        public ST PrefixEgDR => Component<ST>(6);
        public ST DegreeEgMD => Component<ST>(7);
        public IS SourceTable => Component<IS>(8);
        public HD AssigningAuthority => Component<HD>(9);
        public ID NameType => Component<ID>(10);
        public ST IdentifierCheckDigit => Component<ST>(11);
        public ID CodeIdentifyingTheCheckDigitSchemeEmployed => Component<ID>(12);
        public IS IdentifierTypeCode => Component<IS>(13);
        public HD AssigningFacilityID => Component<HD>(14);
    }

    /// <summary>Extended address.</summary>
    public class XAD : AbstractComposite
    {
        public XAD(IMessage message) : base(message, 10) { }
        public ST StreetAddress => Component<ST>(1);
        public ST OtherDesignation => Component<ST>(2);
        public ST City => Component<ST>(3);
        public ST StateOrProvince => Component<ST>(4);
        public ST ZipOrPostalCode => Component<ST>(5);
        public ID Country => Component<ID>(6);
        public ID AddressType => Component<ID>(7);
        public ST OtherGeographicDesignation => Component<ST>(8);
        public IS CountyParishCode => Component<IS>(9);
        public IS CensusTract => Component<IS>(10);
    }

    /// <summary>Extended telecommunication number.</summary>
    public class XTN : AbstractComposite
    {
        public XTN(IMessage message) : base(message, 9) { }
        public TN Get9999999X99999CAnyText => Component<TN>(1);
        public ID TelecommunicationUseCode => Component<ID>(2);
        public ID TelecommunicationEquipmentType => Component<ID>(3);
        public ST EmailAddress => Component<ST>(4);
        public NM CountryCode => Component<NM>(5);
        public NM AreaCityCode => Component<NM>(6);
        public NM PhoneNumber => Component<NM>(7);
        public NM Extension => Component<NM>(8);
        public ST AnyText => Component<ST>(9);
    }

    /// <summary>Person location.</summary>
    public class PL : AbstractComposite
    {
        public PL(IMessage message) : base(message, 7) { }
        public IS PointOfCare => Component<IS>(1);
        public IS Room => Component<IS>(2);
        public IS Bed => Component<IS>(3);
        public HD Facility => Component<HD>(4);
        public IS LocationStatus => Component<IS>(5);
        public IS PersonLocationType => Component<IS>(6);
        public IS Building => Component<IS>(7);
    }

    /// <summary>Structured numeric.</summary>
    public class SN : AbstractComposite
    {
        public SN(IMessage message) : base(message, 4) { }
        public ST Comparator => Component<ST>(1);
        public NM Num1 => Component<NM>(2);
        public ST SeparatorOrSuffix => Component<ST>(3);
        public NM Num2 => Component<NM>(4);
    }

    /// <summary>Encapsulated data.</summary>
    public class ED : AbstractComposite
    {
        public ED(IMessage message) : base(message, 5) { }
        public HD SourceApplication => Component<HD>(1);
        public ID TypeOfData => Component<ID>(2);
        public ID DataSubtype => Component<ID>(3);
        public ID Encoding => Component<ID>(4);
        public ST Data => Component<ST>(5);
    }
}
