/*
 * Pairs an expression with a grant. IsGranted is true only when Grant is AccessType.Allow, and any
 * other value reads as not granted.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Security
{
    public class PermissionDTO : LISDTO
    {
        public string Expression { get; set; }

        public AccessType Grant { get; set; }

        //DTO
        public bool IsGranted { get { return Grant == AccessType.Allow; } }
    }
}
