// Stand-in for NHapi (NHapi.Model.V251.Message and .Group): the DFT^P03 (post detail financial
// transaction) message of HL7 v2.5.1 with its groups, in the segment order of its structure.
using NHapi.Base.Model;
using NHapi.Model.V251.Group;
using NHapi.Model.V251.Segment;

namespace NHapi.Model.V251.Message
{
    public class DFT_P03 : AbstractMessage
    {
        public DFT_P03()
        {
            Add("MSH", () => new MSH(Message));
            Add("EVN", () => new EVN(Message));
            Add("PID", () => new PID(Message));
            Add("PV1", () => new PV1(Message));
            Add("COMMON_ORDER", () => new DFT_P03_COMMON_ORDER(Message));
            Add("FINANCIAL", () => new DFT_P03_FINANCIAL(Message));
            Add("DG1", () => new DG1(Message));
            Add("GT1", () => new GT1(Message));
            Add("INSURANCE", () => new DFT_P03_INSURANCE(Message));

            // The header names the message's type and version, as every HL7 v2 message does.
            MSH.MessageType.MessageCode.Value = "DFT";
            MSH.MessageType.TriggerEvent.Value = "P03";
            MSH.MessageType.MessageStructure.Value = "DFT_P03";
            MSH.VersionID.VersionID.Value = "2.5.1";
        }

        public MSH MSH => Structure<MSH>("MSH");
        public EVN EVN => Structure<EVN>("EVN");
        public PID PID => Structure<PID>("PID");
        public PV1 PV1 => Structure<PV1>("PV1");
        public DFT_P03_COMMON_ORDER GetCOMMON_ORDER(int rep) => Structure<DFT_P03_COMMON_ORDER>("COMMON_ORDER", rep);
        public DFT_P03_FINANCIAL GetFINANCIAL(int rep) => Structure<DFT_P03_FINANCIAL>("FINANCIAL", rep);
        public DG1 GetDG1(int rep) => Structure<DG1>("DG1", rep);
        public GT1 GetGT1(int rep) => Structure<GT1>("GT1", rep);
        public DFT_P03_INSURANCE GetINSURANCE(int rep) => Structure<DFT_P03_INSURANCE>("INSURANCE", rep);
    }
}

namespace NHapi.Model.V251.Group
{
    public class DFT_P03_COMMON_ORDER : AbstractGroup
    {
        public DFT_P03_COMMON_ORDER(IMessage message) : base(message)
        {
            Add("ORC", () => new ORC(Message));
            Add("ORDER", () => new DFT_P03_ORDER(Message));
        }

        public ORC ORC => Structure<ORC>("ORC");
        public DFT_P03_ORDER ORDER => Structure<DFT_P03_ORDER>("ORDER");
    }

    public class DFT_P03_ORDER : AbstractGroup
    {
        public DFT_P03_ORDER(IMessage message) : base(message)
        {
            Add("OBR", () => new OBR(Message));
            Add("NTE", () => new NTE(Message));
        }

        public OBR OBR => Structure<OBR>("OBR");
        public NTE GetNTE(int rep) => Structure<NTE>("NTE", rep);
    }

    public class DFT_P03_FINANCIAL : AbstractGroup
    {
        public DFT_P03_FINANCIAL(IMessage message) : base(message)
        {
            Add("FT1", () => new FT1(Message));
            Add("FINANCIAL_PROCEDURE", () => new DFT_P03_FINANCIAL_PROCEDURE(Message));
        }

        public FT1 FT1 => Structure<FT1>("FT1");
        public DFT_P03_FINANCIAL_PROCEDURE GetFINANCIAL_PROCEDURE(int rep) => Structure<DFT_P03_FINANCIAL_PROCEDURE>("FINANCIAL_PROCEDURE", rep);
    }

    public class DFT_P03_FINANCIAL_PROCEDURE : AbstractGroup
    {
        public DFT_P03_FINANCIAL_PROCEDURE(IMessage message) : base(message)
        {
            Add("PR1", () => new PR1(Message));
        }

        public PR1 PR1 => Structure<PR1>("PR1");
    }

    public class DFT_P03_INSURANCE : AbstractGroup
    {
        public DFT_P03_INSURANCE(IMessage message) : base(message)
        {
            Add("IN1", () => new IN1(Message));
        }

        public IN1 IN1 => Structure<IN1>("IN1");
    }
}
