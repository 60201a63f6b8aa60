using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Groups;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Messages
{
    /// <summary>
    /// Acknowledgement message carrying an MSA and an ERR segment on top of the header from the
    /// base class.
    /// </summary>
    public class ACK : Message
    {
        public ACK(string version)
            : base(version)
        {
            // Both segments are created up front, so a fresh acknowledgement never has a null MSA
            // or ERR.
            MSA = new MSA();
            ERR = new ERR();
        }

        /// <summary>
        ///     Gets or sets the Message Acknowledgement Segment.
        /// </summary>
        /// <value>
        ///     The MSA.
        /// </value>
        [HL7Property]
        public MSA MSA { get; set; }

        /// <summary>
        ///     Gets or sets the Error Segment.
        /// </summary>
        /// <value>
        ///     The ERR.
        /// </value>
        [HL7Property]
        public ERR ERR { get; set; }
    }
}
