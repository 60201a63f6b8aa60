using System;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
	#region Usings

    using global::System.Collections.Generic;
    using LabManagement.Employees;

    #endregion

    /// <summary>
    /// Represents an instrument file.
    /// </summary>
    public class InstrumentFile : LISEntity
    {
        /// <summary>
        /// User that own the instrument file.
        /// </summary>
        public int? EmployeeId { get; set; }
        /// <summary>
        /// Optional owner of the file. Null is allowed, for example for files picked up by a
        /// service.
        /// </summary>
        public virtual Employee Employee { get; set; }

        /// <summary>
        ///     Creation date of the instrument file.
        /// </summary>
        public DateTime CreationDate { get; set; }

        /// <summary>
        ///     Local path of the file.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        ///     Local name of the machine.
        /// </summary>
        public string MachineName { get; set; }

        /// <summary>
        ///     Related instrument of the file.
        /// </summary>
        public int? InstrumentId { get; set; }
        /// <summary>
        /// Optional, so a file can be stored before it is matched to an instrument.
        /// </summary>
        public virtual Instrument Instrument { get; set; }

        /// <summary>
        ///     Sample orders of the file.
        /// </summary>
        public virtual ICollection<M2MOrderInstrumentFile> Orders { get; set; }
    }
}
