/*
 * Defines a quality-control material: its code and names, result type, level, optional unit, and
 * links to tests, instruments and lots held as join rows. It also carries its QC results, cases
 * and documents, and implements the document and case interfaces.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class QCControl : LISEntity, IDocumentable, ICase
    {
        /// <summary>
        /// A new control defaults to numeric results and starts with empty test, instrument and lot
        /// link lists; QCResults, Cases and Documents stay null until assigned or loaded, so
        /// callers must check before adding to them.
        /// </summary>
        public QCControl()
        {
            Type = QCResultType.Numeric;
            Tests = new List<M2MQCControlTest>();
            Instruments = new List<M2MQCControlInstrument>();
            QCLots = new List<M2MQCControlQCLot>();
        }

        [MaxLength(25)]
        public string Code { get; set; }

        [MaxLength(100)]
        public string Name { get; set; }

        [MaxLength(50)]
        public string ShortName { get; set; }
        public QCResultType Type { get; set; }
        public QCLevel Level { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }

        public int? MeasuringUnitId { get; set; }
        public virtual MeasuringUnit MeasuringUnit { get; set; }

        public virtual ICollection<M2MQCControlTest> Tests { get; set; }
        public virtual ICollection<M2MQCControlInstrument> Instruments { get; set; }

        public virtual ICollection<M2MQCControlQCLot> QCLots { get; set; }
        public virtual ICollection<QCResult> QCResults { get; set; }

        public virtual ICollection<Case> Cases { get; set; }

        public virtual ICollection<Document> Documents { get; set; }
    }
}
