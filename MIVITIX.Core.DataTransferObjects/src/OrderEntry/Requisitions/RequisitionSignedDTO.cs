/*
 * Carries a signature as raw bytes, together with who signed it and when.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    public class RequisitionSignedDTO
    {
        public byte[] Signed { get; set; }

        public string SignedBy { get; set; }

        public DateTime? SignedDate { get; set; }
    }
}
