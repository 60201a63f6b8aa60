/*
 * Carries one audit log entry for a details view: its time, user name, log type, action type and a
 * comment. Each property only reads or writes its backing field, with no checks, so null strings
 * and any enum value pass through unchanged.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Audit;
using MIVITIX.Core.Shared.Enums;
using System;

namespace LIS.Express.ViewModels.Audit
{
    public class AuditEntryDetails : LISDTO
    {
        #region properties

        private DateTime _DateTime;
        private string _UserName;
        private LogType _LogType;
        private ActionType _Type;
        private string _Comments;
        /// <summary>
        /// Chains to the LISDTO constructor and sets no field, so strings start null, DateTime
        /// starts at DateTime.MinValue and both enums start at their zero value.
        /// </summary>
        public AuditEntryDetails() : base()
        {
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
        /// Holds an ActionType but is named Type, so name-based mapping must pair it with a member
        /// called Type.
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
