/*
 * Models a result message whose header is built by Message from the version string; Responses
 * carries two attribute member names, with GetRESPONSE tagged for version 2.3.
 */
using System;
using System.Collections.Generic;
using MIVITIX.LIS.HL7.Attributes;
using MIVITIX.LIS.HL7.Models.Groups;
using MIVITIX.LIS.HL7.Models.Segments;

namespace MIVITIX.LIS.HL7.Models.Messages
{
    public class ORU_R01 : Message
    {
        /// <summary>
        /// Responses stays null until a caller assigns it.
        /// </summary>
        public ORU_R01(string version)
            : base(version)
        {
        }

        /// <summary>
        ///     Gets or sets the responses.
        /// </summary>
        /// <value>
        ///     The responses.
        /// </value>
        [HL7Property(MemberName = "GetPATIENT_RESULT")]
        [HL7Property(MemberName = "GetRESPONSE", Version = "2.3")]
        public IList<ORU_R01_RESPONSE> Responses { get; set; }
    }
}
