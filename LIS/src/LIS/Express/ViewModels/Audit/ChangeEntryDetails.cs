/*
 * Carries one change record that belongs to an audit entry: the changed property's name, its old
 * and new values as text, the kind of change and a comment. ChangeEntryDetailsProfile fills it one
 * way from ChangeEntryDTO by member name, and the properties are bare pass-throughs.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Audit
{
    public class ChangeEntryDetails : LISDTO
    {
        #region properties

        /// <summary>
        /// Id of the owning audit entry, held as a plain int that defaults to 0; nothing here
        /// checks that it refers to a real entry.
        /// </summary>
        private int _AuditEntryId;
        /// <summary>
        /// New value after the change; it and OldValue are strings regardless of the property's own
        /// type, and either may be null.
        /// </summary>
        private string _Value;
        private string _OldValue;
        private string _PropertyName;
        /// <summary>
        /// Kind of change as a ChangeType enum, at its zero value until assigned.
        /// </summary>
        private ChangeType _ChangeType;
        private string _Comments;
        public ChangeEntryDetails() : base()
        {
        }

        public int AuditEntryId
        {
            get
            {
                return _AuditEntryId;
            }
            set
            {
                _AuditEntryId = value;
            }
        }
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        public string OldValue
        {
            get
            {
                return _OldValue;
            }
            set
            {
                _OldValue = value;
            }
        }
        public string PropertyName
        {
            get
            {
                return _PropertyName;
            }
            set
            {
                _PropertyName = value;
            }
        }
        public ChangeType ChangeType
        {
            get
            {
                return _ChangeType;
            }
            set
            {
                _ChangeType = value;
            }
        }
        public string Comments
        {
            get
            {
                return _Comments;
            }
            set
            {
                _Comments = value;
            }
        }

        #endregion
    }
}
