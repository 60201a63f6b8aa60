/*
 * Carries one property-level change within a change entry: the property's name, its old and new
 * values as text, the kind of change and a comment. ChangeDetailEntryDetailsProfile fills it one
 * way from ChangeDetailEntryDTO by member name, and the properties are plain pass-throughs with no
 * validation.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.Audit
{
    public class ChangeDetailEntryDetails : LISDTO
    {
        #region properties

        /// <summary>
        /// Id of the parent change entry; a plain int that is 0 until set, and nothing here checks
        /// that it points to an existing entry.
        /// </summary>
        private int _ChangeEntryId;
        /// <summary>
        /// New value after the change; it and OldValue are strings whatever type the changed
        /// property had, and either may be null.
        /// </summary>
        private string _Value;
        private string _OldValue;
        private string _PropertyName;
        /// <summary>
        /// Kind of change, at the enum's zero value until assigned.
        /// </summary>
        private ChangeType _ChangeType;
        private string _Comments;
        public ChangeDetailEntryDetails() : base()
        {
        }

        public int ChangeEntryId
        {
            get
            {
                return _ChangeEntryId;
            }
            set
            {
                _ChangeEntryId = value;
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
