/*
 * Describes a document attached to a transaction by its name, size in bytes and creation date.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

    public class TransactionDocumentDTO : LISDTO
    {
        public string Name { get; set; }
        public long Size { get; set; }
        public DateTime CreationDate { get; set; }

        public TransactionDocumentDTO()
        {
        }

        /// <summary>
        /// Copies Id, Name, Size, CreationDate and Active from the Document entity, which must be
        /// non-null.
        /// </summary>
        public TransactionDocumentDTO(Document e)
        {
            this.Id = e.Id;
            this.Name = e.Name;
            this.Size = e.Size;
            this.CreationDate = e.CreationDate;
            this.Active = e.Active;
        }
    }
}
