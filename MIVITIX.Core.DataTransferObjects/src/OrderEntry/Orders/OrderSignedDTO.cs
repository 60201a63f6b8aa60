/*
 * Carries a signature as a byte array, with the signer's name and an optional signing date.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    public class OrderSignedDTO
    {
        public byte[] Signed { get; set; }
        public string SignedBy { get; set; }
        public DateTime? SignedDate { get; set; }
    }
}
