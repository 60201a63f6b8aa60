/*
 * Converts between EntityStatus and a bool active flag, in both directions.
 */
using MIVITIX.Core.BusinessLogic.Enums;

namespace App.Billing
{
    internal static class EntityStatusExtensions
    {
        /// <summary>
        /// Every status other than Active reads as false.
        /// </summary>
        internal static bool IsActive(this EntityStatus status)
        {
            return status == EntityStatus.Active;
        }
        internal static EntityStatus ToEntityStatus(this bool isActive)
        {
            return isActive ? EntityStatus.Active : EntityStatus.Inactive;
        }
    }
}
