/*
 * Carries the same five audit values as AuditEntryDetails (time, user name, log type, action type
 * and comment), shaped as a grid row. The properties are bare pass-throughs to their backing
 * fields, and the fields are declared in alphabetical order.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.Audit
{
    public class AuditEntryGrid : LISDTO
    {
        #region properties

        private string _Comments;
        private DateTime _DateTime;
        private LogType _LogType;
        private ActionType _Type;
        private string _UserName;
        /// <summary>
        /// Chains to the LISDTO constructor without setting fields, so until assigned Comments and
        /// UserName are null and DateTime is DateTime.MinValue.
        /// </summary>
        public AuditEntryGrid() : base()
        {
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
        public DateTime DateTime
        {
            get
            {
                return _DateTime;
            }
            set
            {
                _DateTime = value;
            }
        }
        public LogType LogType
        {
            get
            {
                return _LogType;
            }
            set
            {
                _LogType = value;
            }
        }
        /// <summary>
        /// Named Type though it holds an ActionType; name-based mapping has to use Type.
        /// </summary>
        public ActionType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        public string UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
            }
        }

        #endregion
    }
}
