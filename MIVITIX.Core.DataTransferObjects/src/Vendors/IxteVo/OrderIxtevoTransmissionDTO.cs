/*
 * Order code with its optional release and cancellation dates.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    public class OrderIxtevoTransmissionDTO : LISDTO
    {
        public string Code { get; set; }

        public DateTime? ReleasedDate { get; set; }

        public DateTime? CanceledDate { get; set; }
    }
}
