/*
 * A document entry for pickers, with creator names, tags and a local-time view of the creation
 * date.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Documents {
    public class DocumentPickerDTO : LISDTO
    {
        public string Name { get; set; }
        public int? CreatedById { get; set; }
        public string CreatedLastName { get; set; }
        public string CreatedFirstName { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Computed on every read from CreationDate, not stored.
        /// </summary>
        public DateTime CreationDateLocal => this.CreationDate.ToLocalTime();
        public string Tags { get; set; }
    }
}
