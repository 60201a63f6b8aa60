/*
 * Adds the client reference that the epidemiology report DTOs deriving from it share.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Common;

namespace MIVITIX.Core.DataTransferObjects.Reports.Epidemiology
{
    public class EpidemiologyBaseDTO : LISDTO
    {
        public ClientDTO Client { get; set; }
    }
}
