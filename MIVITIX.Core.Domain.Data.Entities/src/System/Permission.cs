/*
 * Serializable permission rule pairing a match expression with an access grant; the copy
 * constructor copies only these two fields and rejects a null source.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.System
{
    [Serializable]
    public class Permission : LISEntity
    {
        public string MatchExpression { get; set; }
        public AccessType Grant { get; set; }

        public Permission()
        {
        }

        public Permission(Permission permission)
        {
            if (permission == null)
                throw new ArgumentNullException("permission");

            MatchExpression = permission.MatchExpression;
            Grant = permission.Grant;
        }
    }
}
