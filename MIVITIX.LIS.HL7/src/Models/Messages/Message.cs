using System;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Messages
{
    /// <summary>
    /// Base for every message model; each message owns exactly one MSH header built from the
    /// version it is given.
    /// </summary>
    public abstract class Message
    {
        protected Message(string version)
        {
            // The header is created here so that Version never dereferences a null MSH unless a
            // caller later sets it to null.
            MSH = new MSH(version);
        }

        /// <summary>
        ///     Gets or sets the Message Header Segment.
        /// </summary>
        /// <value>
        ///     The MSH.
        /// </value>
        [HL7Property]
        public MSH MSH { get; set; }

        /// <summary>
        ///     Gets the Version of the Message
        /// </summary>
        /// <value>
        ///     The Message Version.
        /// </value>
        public string Version { get { return MSH.Version; } }
    }
}
