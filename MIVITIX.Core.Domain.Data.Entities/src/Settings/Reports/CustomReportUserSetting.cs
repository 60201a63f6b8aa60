using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Reports;

namespace MIVITIX.Core.Domain.Data.Entities.Settings.Reports
{
    /// <summary>
    /// Per-user placement of a custom report. CategoryPosition orders the categories, and Position
    /// orders entries within one category. For example, CategoryPosition 2 with Position 1 is the
    /// first entry of the second category.
    /// </summary>
    public class CustomReportUserSetting : LISEntity
    {
        /// <summary>
        /// Id del reporte
        /// </summary>
        public int ReportId { get; set; }
        /// <summary>
        /// Reporte personalizado
        /// </summary>
        public virtual CustomReport Report { get; set; }
        /// <summary>
        /// Orden en el que se debe mostrar la categoria
        /// </summary>
        public int CategoryPosition { get; set; }

        /// <summary>
        /// Nombre de la categoria
        /// </summary>
        [MaxLength(300)]
        public string Category { get; set; }

        /// <summary>
        /// Posición dentro las opciones de la misma categoria en el que se mostrará
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Id del usuario para el cual se guarda los ajustes
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Usuario dueño de los ajustes del reporte
        /// </summary>
        public virtual Employee User { get; set; }
    }
}
