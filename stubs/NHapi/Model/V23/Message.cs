// Stand-in for NHapi (NHapi.Model.V23.Message and .Group): the ORU^R01 (unsolicited observation
// result) message of HL7 v2.3 with its groups, in the segment order of its structure.
using System.Collections.Generic;
using NHapi.Base.Model;
using NHapi.Model.V23.Group;
using NHapi.Model.V23.Segment;

namespace NHapi.Model.V23.Message
{
    public class ORU_R01 : AbstractMessage
    {
        public ORU_R01()
        {
            Add("MSH", () => new MSH(Message));
            Add("RESPONSE", () => new ORU_R01_RESPONSE(Message));

            // The header names the message's type and version, as every HL7 v2 message does.
            MSH.MessageType.MessageType.Value = "ORU";
            MSH.MessageType.TriggerEvent.Value = "R01";
            MSH.VersionID.Value = "2.3";
        }

        public MSH MSH => Structure<MSH>("MSH");
        public ORU_R01_RESPONSE GetRESPONSE() => GetRESPONSE(0);
        public ORU_R01_RESPONSE GetRESPONSE(int rep) => Structure<ORU_R01_RESPONSE>("RESPONSE", rep);
        public int RESPONSERepetitionsUsed => Repetitions("RESPONSE");
    }
}

namespace NHapi.Model.V23.Group
{
    public class ORU_R01_RESPONSE : AbstractGroup
    {
        public ORU_R01_RESPONSE(IMessage message) : base(message)
        {
            Add("PATIENT", () => new ORU_R01_PATIENT(Message));
            Add("ORDER_OBSERVATION", () => new ORU_R01_ORDER_OBSERVATION(Message));
        }

        public ORU_R01_PATIENT PATIENT => Structure<ORU_R01_PATIENT>("PATIENT");
        public ORU_R01_ORDER_OBSERVATION GetORDER_OBSERVATION() => GetORDER_OBSERVATION(0);
        public ORU_R01_ORDER_OBSERVATION GetORDER_OBSERVATION(int rep) => Structure<ORU_R01_ORDER_OBSERVATION>("ORDER_OBSERVATION", rep);
        public IEnumerable<ORU_R01_ORDER_OBSERVATION> ORDER_OBSERVATIONs => All<ORU_R01_ORDER_OBSERVATION>("ORDER_OBSERVATION");
    }

    public class ORU_R01_PATIENT : AbstractGroup
    {
        public ORU_R01_PATIENT(IMessage message) : base(message)
        {
            Add("PID", () => new PID(Message));
            Add("NTE", () => new NTE(Message));
            Add("VISIT", () => new ORU_R01_VISIT(Message));
        }

        public PID PID => Structure<PID>("PID");
        public NTE GetNTE(int rep) => Structure<NTE>("NTE", rep);
        public ORU_R01_VISIT VISIT => Structure<ORU_R01_VISIT>("VISIT");
    }

    public class ORU_R01_VISIT : AbstractGroup
    {
        public ORU_R01_VISIT(IMessage message) : base(message)
        {
            Add("PV1", () => new PV1(Message));
        }

        public PV1 PV1 => Structure<PV1>("PV1");
    }

    public class ORU_R01_ORDER_OBSERVATION : AbstractGroup
    {
        public ORU_R01_ORDER_OBSERVATION(IMessage message) : base(message)
        {
            Add("ORC", () => new ORC(Message));
            Add("OBR", () => new OBR(Message));
            Add("NTE", () => new NTE(Message));
            Add("OBSERVATION", () => new ORU_R01_OBSERVATION(Message));
        }

        public ORC ORC => Structure<ORC>("ORC");
        public OBR OBR => Structure<OBR>("OBR");
        public NTE GetNTE(int rep) => Structure<NTE>("NTE", rep);
        public ORU_R01_OBSERVATION GetOBSERVATION(int rep) => Structure<ORU_R01_OBSERVATION>("OBSERVATION", rep);
        public IEnumerable<ORU_R01_OBSERVATION> OBSERVATIONs => All<ORU_R01_OBSERVATION>("OBSERVATION");
    }

    public class ORU_R01_OBSERVATION : AbstractGroup
    {
        public ORU_R01_OBSERVATION(IMessage message) : base(message)
        {
            Add("OBX", () => new OBX(Message));
            Add("NTE", () => new NTE(Message));
        }

        public OBX OBX => Structure<OBX>("OBX");
        public NTE GetNTE(int rep) => Structure<NTE>("NTE", rep);
    }
}
