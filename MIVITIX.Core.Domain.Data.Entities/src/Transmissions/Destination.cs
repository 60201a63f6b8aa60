using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions
{
    #region Usings

    using global::System.ComponentModel.DataAnnotations;

    #endregion

    /// <summary>
    /// Represents a transmission destination.
    /// </summary>
    public class Destination : LISEntity, ICoded
    {
        /// <summary>
        /// Código (Máximo 25 caracteres).
        /// </summary>
        [MaxLength(25)]
        public string Code { get; set; }

        /// <summary>
        /// Short name, up to 100 characters.
        /// </summary>
        [MaxLength(100)]
        public string ShortName { get; set; }

        /// <summary>
        /// Nombre del destino.
        /// </summary>
        [MaxLength(500)]
        public string DestinationName { get; set; }

        /// <summary>
        /// Tipo de destino.
        /// </summary>
        public DestinationType Type { get; set; }

        /// <summary>
        /// Baud rate in case of serial destination.
        /// </summary>
        public decimal BaudRate { get; set; }

        /// <summary>
        /// Up to 21 characters, the same limit as other fax and phone fields in this model.
        /// </summary>
        [MaxLength(21)]
        public string Fax { get; set; }
        /// <summary>
        /// Up to 50 characters, the same limit as the location email.
        /// </summary>
        [MaxLength(50)]
        public string Email { get; set; }

        /// <summary>
        /// Brand in case of laboratory managment system.
        /// </summary>
        [MaxLength(100)]
        public string BrandName { get; set; }

        /// <summary>
        /// Model in case of laboratory managment system.
        /// </summary>
        [MaxLength(100)]
        public string Model { get; set; }

        /// <summary>
        /// Serial in case of laboratory managment system.
        /// </summary>
        [MaxLength(100)]
        public string Serial { get; set; }

        /// <summary>
        /// Comentarios generales.
        /// </summary>
        public string GeneralComments { get; set; }

        /// <summary>
        /// Comentarios por trasmisión fallida.
        /// </summary>
        public string FailedTransmissionComments { get; set; }

        #region Destinations

        /// <summary>
        /// Gets or sets the clients.
        /// </summary>
        public virtual ICollection<Client> Clients { get; set; }

        /// <summary>
        /// Gets or sets the contacts.
        /// </summary>
        public virtual ICollection<Contact> Contacts { get; set; }

        /// <summary>
        /// Gets or sets the physicians.
        /// </summary>
        public virtual ICollection<Physician> Physicians { get; set; }


        /// <summary>
        /// Gets or sets the orders.
        /// </summary>
        public virtual ICollection<Order> Orders { get; set; }

        /// <summary>
        /// Gets or sets the employees.
        /// </summary>
        public virtual ICollection<Employee> Employees { get; set; }

        /// <summary>
        /// Gets or sets the employers.
        /// </summary>
        public virtual ICollection<Employer> Employers { get; set; }

        #endregion
    }
}
