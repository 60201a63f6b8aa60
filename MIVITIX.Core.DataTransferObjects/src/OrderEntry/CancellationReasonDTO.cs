/*
 * Carries a cancellation reason between layers, either empty for binding or filled from a
 * CancellationReason entity by the mapping constructor.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry
{
    public class CancellationReasonDTO : LISDTO
    {
        #region Properties

        public string Name { get; set; }
        public string NameSingleLine { get; set; }

        public string Code { get; set; }

        public string Comments { get; set; }

        #endregion

        #region Constructor

        public CancellationReasonDTO()
        {
        }

        /// <summary>
        /// Copies Id, Code, Name, Comments and Active from the entity onto this object and its
        /// LISDTO base members; a null argument throws.
        /// </summary>
        public CancellationReasonDTO(CancellationReason cancellationReason)
        {
            Id       = cancellationReason.Id;
            Code     = cancellationReason.Code;
            Name     = cancellationReason.Name;
            Comments = cancellationReason.Comments;
            Active   = cancellationReason.Active;
        }

        #endregion
    }
}
