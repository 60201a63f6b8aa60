using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments
{
	#region Usings

	using global::System.Collections.Generic;
    using global::System.ComponentModel.DataAnnotations;
    using LabManagement.Employees;
    using QC;
    using Interfaces;
    using Settings;
    using Shared.Enums;
    using LabManagement = MIVITIX.Core.Domain.Data.Entities.LabManagement;
    #endregion

    /// <summary>
    /// Es utilizado como la interfaz entre los servicios de hardware y los resultados que se envían de los equipos.
    /// </summary>
    public class Instrument : LISEntity, ICoded
    {
        /// <summary>
        /// Código de equipo (Máximo 50 caracteres).
        /// </summary>
        [MaxLength(50)]
        public string Code { get; set; }

        /// <summary>
        /// Nombre del Servicio de hardware (Máximo 200 caracteres).
        /// </summary>
        [MaxLength(200)]
        public string Name { get; set; }
        /// <summary>
        /// Descripción.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Free-form string with no length limit.
        /// </summary>
        public string FileId { get; set; }
        
        /// <summary>
        /// Máximo 1000 caracteres.
        /// </summary>
        [MaxLength(1000)]
        public string Methodology { get; set; }

        /// <summary>
        /// Máximo 50 caracteres.
        /// </summary>
        [MaxLength(50)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Máximo 50 caracteres.
        /// </summary>
        [MaxLength(50)]
        public string Model { get; set; }

        /// <summary>
        /// Departamento.
        /// </summary>
        public virtual int? DepartmentId { get; set; }
        /// <summary>
        /// DepartmentId and LocationId are nullable, so an instrument may belong to neither.
        /// </summary>
        public virtual LabManagement.Department Department { get; set; }

        /// <summary>
        /// Ubicación del instrumento
        /// </summary>
        public virtual int? LocationId { get; set; }

        public virtual LabManagement.Location Location { get; set; }

        /// <summary>
        ///     Gets or sets the tests.
        /// </summary>
        public virtual ICollection<TestInstrument> Tests { get; set; }
        /// <summary>
        ///     Gets or sets the q c controls.
        /// </summary>
        public virtual ICollection<M2MQCControlInstrument> QCControls { get; set; }

        /// <summary>
        /// Parsing layouts for result files. One instrument may have several, for example one per
        /// file type.
        /// </summary>
        public virtual ICollection<InstrumentParserConfiguration> InstrumentParserConfiguration { get; set; }

        /// <summary>
        /// Not virtual and not a collection, so it is stored as part of this record rather than
        /// through a link.
        /// </summary>
        public InterfaceMatch Match { get; set; }

        /// <summary>
        /// Returns Name, which may be null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
