// Stand-in for NHapi (NHapi.Model.V251.Segment): the HL7 v2.5.1 segments of a DFT^P03, each
// field the billing export fills at its HL7 position.
using NHapi.Base.Model;
using NHapi.Model.V251.Datatype;

namespace NHapi.Model.V251.Segment
{
    /// <summary>Message header.</summary>
    public class MSH : AbstractSegment
    {
        public MSH(IMessage message) : base(message, "MSH") { }
        public HD SendingApplication => Field<HD>(3);
        public HD SendingFacility => Field<HD>(4);
        public TS DateTimeOfMessage => Field<TS>(7);
        public MSG MessageType => Field<MSG>(9);
        public ST MessageControlID => Field<ST>(10);
        public PT ProcessingID => Field<PT>(11);
        public VID VersionID => Field<VID>(12);
        public ID CountryCode => Field<ID>(17);
        public ID GetCharacterSet(int rep) => Field<ID>(18, rep);
    }

    /// <summary>Event type.</summary>
    public class EVN : AbstractSegment
    {
        public EVN(IMessage message) : base(message, "EVN") { }
        public TS RecordedDateTime => Field<TS>(2);
    }

    /// <summary>Patient identification.</summary>
    public class PID : AbstractSegment
    {
        public PID(IMessage message) : base(message, "PID") { }
        public SI SetIDPID => Field<SI>(1);
        public CX PatientID => Field<CX>(2);
        public CX GetAlternatePatientIDPID(int rep) => Field<CX>(4, rep);
        public XPN GetPatientName(int rep) => Field<XPN>(5, rep);
        public TS DateTimeOfBirth => Field<TS>(7);
        public IS AdministrativeSex => Field<IS>(8);
        public XAD GetPatientAddress(int rep) => Field<XAD>(11, rep);
        public XTN GetPhoneNumberHome(int rep) => Field<XTN>(13, rep);
        public ST SSNNumberPatient => Field<ST>(19);
    }

    /// <summary>Patient visit.</summary>
    public class PV1 : AbstractSegment
    {
        public PV1(IMessage message) : base(message, "PV1") { }
        public SI SetIDPV1 => Field<SI>(1);
        public PL AssignedPatientLocation => Field<PL>(3);
        public XCN GetAttendingDoctor(int rep) => Field<XCN>(7, rep);
    }

    /// <summary>Common order.</summary>
    public class ORC : AbstractSegment
    {
        public ORC(IMessage message) : base(message, "ORC") { }
        public EI FillerOrderNumber => Field<EI>(3);
        public TS OrderEffectiveDateTime => Field<TS>(15);
        public CE AdvancedBeneficiaryNoticeCode => Field<CE>(20);
    }

    /// <summary>Observation request (part of the order group; the billing export leaves it empty).</summary>
    public class OBR : AbstractSegment
    {
        public OBR(IMessage message) : base(message, "OBR") { }
    }

    /// <summary>Notes and comments.</summary>
    public class NTE : AbstractSegment
    {
        public NTE(IMessage message) : base(message, "NTE") { }
        public SI SetIDNTE => Field<SI>(1);
        public ID SourceOfComment => Field<ID>(2);
        public FT GetComment(int rep) => Field<FT>(3, rep);
        public CE CommentType => Field<CE>(4);
    }

    /// <summary>Insurance.</summary>
    public class IN1 : AbstractSegment
    {
        public IN1(IMessage message) : base(message, "IN1") { }
        public SI SetIDIN1 => Field<SI>(1);
        public CX GetInsuranceCompanyID(int rep) => Field<CX>(3, rep);
        public XON GetInsuranceCompanyName(int rep) => Field<XON>(4, rep);
        public ST GroupNumber => Field<ST>(8);
        public XPN GetNameOfInsured(int rep) => Field<XPN>(16, rep);
        public CE InsuredSRelationshipToPatient => Field<CE>(17);
        public XAD GetInsuredSAddress(int rep) => Field<XAD>(19, rep);
        public ST PolicyNumber => Field<ST>(36);
    }

    /// <summary>Diagnosis.</summary>
    public class DG1 : AbstractSegment
    {
        public DG1(IMessage message) : base(message, "DG1") { }
        public SI SetIDDG1 => Field<SI>(1);
        public ID DiagnosisCodingMethod => Field<ID>(2);
        public CE DiagnosisCodeDG1 => Field<CE>(3);
        public TS DiagnosisDateTime => Field<TS>(5);
        public IS DiagnosisType => Field<IS>(6);
        public ID DiagnosisPriority => Field<ID>(15);
        public IS DiagnosisClassification => Field<IS>(17);
    }

    /// <summary>Financial transaction.</summary>
    public class FT1 : AbstractSegment
    {
        public FT1(IMessage message) : base(message, "FT1") { }
        public SI SetIDFT1 => Field<SI>(1);
        public ST TransactionID => Field<ST>(2);
        public DR TransactionDate => Field<DR>(4);
        public IS TransactionType => Field<IS>(6);
        public CE TransactionCode => Field<CE>(7);
        public ST TransactionDescription => Field<ST>(8);
        public NM TransactionQuantity => Field<NM>(10);
        public CP TransactionAmountExtended => Field<CP>(11);
        public CE DepartmentCode => Field<CE>(13);
        public XCN GetPerformedByCode(int rep) => Field<XCN>(20, rep);
        public EI FillerOrderNumber => Field<EI>(23);
        public CE ProcedureCode => Field<CE>(25);
        public CE AdvancedBeneficiaryNoticeCode => Field<CE>(27);
    }

    /// <summary>Procedures.</summary>
    public class PR1 : AbstractSegment
    {
        public PR1(IMessage message) : base(message, "PR1") { }
        public SI SetIDPR1 => Field<SI>(1);
        public IS ProcedureCodingMethod => Field<IS>(2);
        public CE ProcedureCode => Field<CE>(3);
        public ST ProcedureDescription => Field<ST>(4);
        public TS ProcedureDateTime => Field<TS>(5);
        public IS ProcedureFunctionalType => Field<IS>(6);
    }

    /// <summary>Guarantor.</summary>
    public class GT1 : AbstractSegment
    {
        public GT1(IMessage message) : base(message, "GT1") { }
        public SI SetIDGT1 => Field<SI>(1);
        public XPN GetGuarantorName(int rep) => Field<XPN>(3, rep);
        public XAD GetGuarantorAddress(int rep) => Field<XAD>(5, rep);
        public XTN GetGuarantorPhNumHome(int rep) => Field<XTN>(6, rep);
        public CE GuarantorRelationship => Field<CE>(11);
    }
}
