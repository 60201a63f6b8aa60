/*
 * Describes a quality-control lot with its code, lot number, name, type and comment, an optional
 * effective date and a required expiration date. It also has collections of cases, documents,
 * linked QC controls, and alpha and numeric results. The constructor fills only QCControls with an
 * empty list, so the other four collections start null.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class QCLot : LISEntity, IDocumentable, ICase
    {
        public QCLot()
        {
            QCControls = new List<M2MQCControlQCLot>();
        }

        [MaxLength(25)]
        public string Code { get; set; }
        public string LotNumber { get; set; }
        public string Name { get; set; }
        public QCLotType QcLotType { get; set; }
        public string Comment { get; set; }
        public DateTime? EffectiveDate { get; set; }
        /// <summary>
        /// Non-nullable, so a lot that is never given a date holds DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        public virtual ICollection<Case> Cases { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<M2MQCControlQCLot> QCControls { get; set; }
        public virtual ICollection<AlphaResultLot> AlphaResults { get; set; }
        public virtual ICollection<NumericResultLot> NumericResults { get; set; }
    }
}
