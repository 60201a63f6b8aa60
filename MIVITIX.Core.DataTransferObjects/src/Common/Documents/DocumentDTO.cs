/*
 * A stored document with its metadata, linked order Ids and raw byte content. Computed properties
 * give local-time and formatted views of the creation date.
 */
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Common.Documents {
    public class DocumentDTO : LISDTO {

        public string Name { get; set; }
        public int? CreatedById { get; set; }
        public string CreatedLastName { get; set; }
        public string CreatedFirstName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime CreationDateLocal => this.CreationDate.ToLocalTime();
        /// <summary>
        /// Converts to local time on each read, then formats with a 12-hour clock in the current
        /// culture.
        /// </summary>
        public string CreationDateFormatted => this.CreationDate.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt");
        public List<int> OrderIds { get; set; }
        public string Filename { get; set; }
        /// <summary>
        /// Holds the whole file in memory, so every copy of this DTO carries the full byte payload.
        /// </summary>
        public byte[] Content { get; set; }
    }
}
