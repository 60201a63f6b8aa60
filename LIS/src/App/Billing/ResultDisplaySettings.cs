/*
 * Gathers settings for showing results: flags for comments, history, reruns, critical info, test
 * editing and massive results, an optional comment text, the massive result type, the alpha items
 * list, and flags named for all-reviewed, all-unreviewed and all-unreleased states.
 */
using System.Collections.Generic;

namespace App.Billing
{
    class ResultDisplaySettings
    {
        /// <summary>
        /// These booleans start false and Comment starts null until assigned.
        /// </summary>
        bool commentEnabled;
        string comment;
        bool historyEnabled, reRunEnabled, criticalInfoEnabled, massiveResultEnabled;

        public bool CommentEnabled { get => commentEnabled; set => commentEnabled = value; }
        public string Comment { get => comment; set => comment = value; }
        public bool HistoryEnabled { get => historyEnabled; set => historyEnabled = value; }
        public bool ReRunEnabled { get => reRunEnabled; set => reRunEnabled = value; }
        public bool CriticalInfoEnabled { get => criticalInfoEnabled; set => criticalInfoEnabled = value; }
        public bool MassiveResultEnabled { get => massiveResultEnabled; set => massiveResultEnabled = value; }

        /// <summary>
        /// Starts as the zero value of ResultType until set.
        /// </summary>
        MIVITIX.Core.Shared.Enums.ResultType massiveResultType;
        /// <summary>
        /// Null until assigned, so readers must handle a missing list.
        /// </summary>
        IEnumerable<EnumItem> alphaItems;
        bool editTestEnabled, allUnreviewed, allReviewed, allUnreleased;
        public MIVITIX.Core.Shared.Enums.ResultType MassiveResultType { get => massiveResultType; set => massiveResultType = value; }
        public IEnumerable<EnumItem> AlphaItems { get => alphaItems; set => alphaItems = value; }
        public bool EditTestEnabled { get => editTestEnabled; set => editTestEnabled = value; }
        public bool AllUnreviewed { get => allUnreviewed; set => allUnreviewed = value; }
        public bool AllReviewed { get => allReviewed; set => allReviewed = value; }
        public bool AllUnreleased { get => allUnreleased; set => allUnreleased = value; }
    }
}
