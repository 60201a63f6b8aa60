// Stand-in for NHapi (NHapi.Model.V251.Datatype): the HL7 v2.5.1 data types the billing export
// fills, each component at its HL7 position (only the leading components that are used).
using NHapi.Base.Model;

namespace NHapi.Model.V251.Datatype
{
    public class ST : AbstractPrimitive { public ST(IMessage message) : base(message) { } }

    public class ID : AbstractPrimitive { public ID(IMessage message) : base(message) { } }

    public class IS : AbstractPrimitive { public IS(IMessage message) : base(message) { } }

    public class NM : AbstractPrimitive { public NM(IMessage message) : base(message) { } }

    public class SI : AbstractPrimitive { public SI(IMessage message) : base(message) { } }

    public class FT : AbstractPrimitive { public FT(IMessage message) : base(message) { } }

    public class DTM : AbstractPrimitive { public DTM(IMessage message) : base(message) { } }

    /// <summary>Hierarchic designator.</summary>
    public class HD : AbstractComposite
    {
        public HD(IMessage message) : base(message, 2) { }
        public IS NamespaceID => Component<IS>(1);
        public ST UniversalID => Component<ST>(2);
    }

    /// <summary>Time stamp.</summary>
    public class TS : AbstractComposite
    {
        public TS(IMessage message) : base(message, 1) { }
        public DTM Time => Component<DTM>(1);
    }

    /// <summary>Processing type.</summary>
    public class PT : AbstractComposite
    {
        public PT(IMessage message) : base(message, 1) { }
        public ID ProcessingID => Component<ID>(1);
    }

    /// <summary>Message type.</summary>
    public class MSG : AbstractComposite
    {
        public MSG(IMessage message) : base(message, 3) { }
        public ID MessageCode => Component<ID>(1);
        public ID TriggerEvent => Component<ID>(2);
        public ID MessageStructure => Component<ID>(3);
    }

    /// <summary>Version identifier.</summary>
    public class VID : AbstractComposite
    {
        public VID(IMessage message) : base(message, 1) { }
        public ID VersionID => Component<ID>(1);
    }

    /// <summary>Extended composite ID with check digit.</summary>
    public class CX : AbstractComposite
    {
        public CX(IMessage message) : base(message, 1) { }
        public ST IDNumber => Component<ST>(1);
    }

    /// <summary>Family name.</summary>
    public class FN : AbstractComposite
    {
        public FN(IMessage message) : base(message, 1) { }
        public ST Surname => Component<ST>(1);
    }

    /// <summary>Extended person name.</summary>
    public class XPN : AbstractComposite
    {
        public XPN(IMessage message) : base(message, 2) { }
        public FN FamilyName => Component<FN>(1);
        public ST GivenName => Component<ST>(2);
    }

    /// <summary>Extended composite ID number and name for persons.</summary>
    public class XCN : AbstractComposite
    {
        public XCN(IMessage message) : base(message, 3) { }
        public ST IDNumber => Component<ST>(1);
        public FN FamilyName => Component<FN>(2);
        public ST GivenName => Component<ST>(3);
    }

    /// <summary>Extended composite name and identification number for organizations.</summary>
    public class XON : AbstractComposite
    {
        public XON(IMessage message) : base(message, 1) { }
        public ST OrganizationName => Component<ST>(1);
    }

    /// <summary>Street address.</summary>
    public class SAD : AbstractComposite
    {
        public SAD(IMessage message) : base(message, 1) { }
        public ST StreetOrMailingAddress => Component<ST>(1);
    }

    /// <summary>Extended address.</summary>
    public class XAD : AbstractComposite
    {
        public XAD(IMessage message) : base(message, 6) { }
        public SAD StreetAddress => Component<SAD>(1);
        public ST City => Component<ST>(3);
        public ST StateOrProvince => Component<ST>(4);
        public ST ZipOrPostalCode => Component<ST>(5);
        public ID Country => Component<ID>(6);
    }

    /// <summary>Extended telecommunication number.</summary>
    public class XTN : AbstractComposite
    {
        public XTN(IMessage message) : base(message, 3) { }
        public ST TelephoneNumber => Component<ST>(1);
        public ID TelecommunicationEquipmentType => Component<ID>(3);
    }

    /// <summary>Person location.</summary>
    public class PL : AbstractComposite
    {
        public PL(IMessage message) : base(message, 7) { }
        public IS Room => Component<IS>(2);
        public IS Bed => Component<IS>(3);
        public HD Facility => Component<HD>(4);
        public IS Building => Component<IS>(7);
    }

    /// <summary>Entity identifier.</summary>
    public class EI : AbstractComposite
    {
        public EI(IMessage message) : base(message, 1) { }
        public ST EntityIdentifier => Component<ST>(1);
    }

    /// <summary>Coded element.</summary>
    public class CE : AbstractComposite
    {
        public CE(IMessage message) : base(message, 6) { }
        public ST Identifier => Component<ST>(1);
        public ST Text => Component<ST>(2);
        public ID NameOfCodingSystem => Component<ID>(3);
        public ST AlternateText => Component<ST>(5);
        public ID NameOfAlternateCodingSystem => Component<ID>(6);
    }

    /// <summary>Date/time range.</summary>
    public class DR : AbstractComposite
    {
        public DR(IMessage message) : base(message, 1) { }
        public TS RangeStartDateTime => Component<TS>(1);
    }

    /// <summary>Money.</summary>
    public class MO : AbstractComposite
    {
        public MO(IMessage message) : base(message, 1) { }
        public NM Quantity => Component<NM>(1);
    }

    /// <summary>Composite price.</summary>
    public class CP : AbstractComposite
    {
        public CP(IMessage message) : base(message, 1) { }
        public MO Price => Component<MO>(1);
    }
}
