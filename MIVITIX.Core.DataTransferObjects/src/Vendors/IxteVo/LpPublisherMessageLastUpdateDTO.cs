/*
 * Slim message row holding only the last update time and status.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Vendors.IxteVo
{
    public class LpPublisherMessageLastUpdateDTO : LISDTO
    {
        public DateTime? LastUpdateDatetime { get; set; }
        public string Status { get; set; }
    }
}
