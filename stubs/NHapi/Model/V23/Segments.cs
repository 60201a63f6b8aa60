// Stand-in for NHapi (NHapi.Model.V23.Segment): the HL7 v2.3 segments of an ORU^R01, each field the
// results export fills at its HL7 position.
using NHapi.Base.Model;
using NHapi.Model.V23.Datatype;

namespace NHapi.Model.V23.Segment
{
    /// <summary>Message header.</summary>
    public class MSH : AbstractSegment
    {
        public MSH(IMessage message) : base(message, "MSH") { }
        public ST FieldSeparator => Field<ST>(1);
        public ST EncodingCharacters => Field<ST>(2);
        public HD SendingApplication => Field<HD>(3);
        public HD SendingFacility => Field<HD>(4);
        public HD ReceivingApplication => Field<HD>(5);
        public HD ReceivingFacility => Field<HD>(6);
        public TS DateTimeOfMessage => Field<TS>(7);
        public CM_MSG MessageType => Field<CM_MSG>(9);
        public ST MessageControlID => Field<ST>(10);
        public PT ProcessingID => Field<PT>(11);
        public ID VersionID => Field<ID>(12);
        public ID CountryCode => Field<ID>(17);
        public ID CharacterSet => Field<ID>(18);
    }

    /// <summary>Patient identification.</summary>
    public class PID : AbstractSegment
    {
        public PID(IMessage message) : base(message, "PID") { }
        public SI SetIDPatientID => Field<SI>(1);
        public CX PatientIDExternalID => Field<CX>(2);
        public CX GetAlternatePatientID(int rep) => Field<CX>(4, rep);
        public XPN GetPatientName(int rep) => Field<XPN>(5, rep);
        public TS DateOfBirth => Field<TS>(7);
        public IS Sex => Field<IS>(8);
        public IS Race => Field<IS>(10);
        public XAD GetPatientAddress(int rep) => Field<XAD>(11, rep);
        public XTN GetPhoneNumberHome(int rep) => Field<XTN>(13, rep);
        public ST SSNNumberPatient => Field<ST>(19);
    }

    /// <summary>Patient visit.</summary>
    public class PV1 : AbstractSegment
    {
        public PV1(IMessage message) : base(message, "PV1") { }
        public SI SetIDPatientVisit => Field<SI>(1);
        public PL AssignedPatientLocation => Field<PL>(3);
        public XCN GetAttendingDoctor(int rep) => Field<XCN>(7, rep);
    }

    /// <summary>Common order.</summary>
    public class ORC : AbstractSegment
    {
        public ORC(IMessage message) : base(message, "ORC") { }
        public ID OrderControl => Field<ID>(1);
        public EI GetPlacerOrderNumber(int rep) => Field<EI>(2, rep);
        public EI FillerOrderNumber => Field<EI>(3);
        public ID ResponseFlag => Field<ID>(6);
        public XCN GetOrderingProvider(int rep) => Field<XCN>(12, rep);
        public TS OrderEffectiveDateTime => Field<TS>(15);
    }

    /// <summary>Observation request.</summary>
    public class OBR : AbstractSegment
    {
        public OBR(IMessage message) : base(message, "OBR") { }
        public SI SetIDObservationRequest => Field<SI>(1);
        public EI PlacerOrderNumber => Field<EI>(2);
        public EI FillerOrderNumber => Field<EI>(3);
        public CE UniversalServiceIdentifier => Field<CE>(4);
        public TS ObservationDateTime => Field<TS>(7);
        public TS SpecimenReceivedDateTime => Field<TS>(14);
        public XCN GetOrderingProvider(int rep) => Field<XCN>(16, rep);
        public TS ResultsRptStatusChngDateTime => Field<TS>(22);
        public ID DiagnosticServiceSectionID => Field<ID>(24);
        public ID ResultStatus => Field<ID>(25);
    }

    /// <summary>Observation or result.</summary>
    public class OBX : AbstractSegment
    {
        public OBX(IMessage message) : base(message, "OBX") { }
        public SI SetIDOBX => Field<SI>(1);
        public ID ValueType => Field<ID>(2);
        public CE ObservationIdentifier => Field<CE>(3);
        public ST ObservationSubID => Field<ST>(4);
        public Varies GetObservationValue(int rep) => Field<Varies>(5, rep);
        public CE Units => Field<CE>(6);
        public ST ReferencesRange => Field<ST>(7);
        public ID GetAbnormalFlags(int rep) => Field<ID>(8, rep);
        public NM Probability => Field<NM>(9);
        public ID NatureOfAbnormalTest => Field<ID>(10);
        public ID ObservResultStatus => Field<ID>(11);
        public TS DateLastObsNormalValues => Field<TS>(12);
        public TS DateTimeOfTheObservation => Field<TS>(14);
        public CE ProducerSID => Field<CE>(15);
        public XCN ResponsibleObserver => Field<XCN>(16);
        public CE GetObservationMethod(int rep) => Field<CE>(17, rep);
    }

    /// <summary>Notes and comments.</summary>
    public class NTE : AbstractSegment
    {
        public NTE(IMessage message) : base(message, "NTE") { }
        public SI SetIDNotesAndComments => Field<SI>(1);
        public FT GetComment(int rep) => Field<FT>(3, rep);
    }
}
