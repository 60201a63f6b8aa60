/*
 * Presenter contract for order detail: it gets and sets order records and narrative test report
 * summaries, loads and saves, and takes string-keyed comments, text values, read-only mode and
 * selected ids. DataRefreshed and SelectionChanged are parameterless Action events, so handlers
 * learn only that something happened and must query the presenter for details.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Pathology;

namespace App.Billing
{
    internal interface IOrderDetailPresenter
    {
        IEnumerable<OrderRecord> GetItems();

        IEnumerable<NarrativeTestReport> GetSummaries();

        void SetItems(IEnumerable<OrderRecord> items);

        void SetSummaries(NarrativeTestReport[] summaries);

        void Load();

        void Save();

        event Action DataRefreshed;

        event Action SelectionChanged;

        void SetComments(Dictionary<string, NarrativeResultCommentViewModel> comments);

        void SetTextValues(Dictionary<string, string> values);

        void SetReadOnly(bool readOnly);

        void Refresh();

        bool IsDirty();

        void UpdateAssignments(HashSet<int> ids, HashSet<int> addedIds, HashSet<int> removedIds);

        bool CanSave();

        bool IsSelected(int id);

        void SelectIds(List<int> ids);

        void SetStatusMessage(string message);

        void Clear();

        void AddItems(ICollection<OrderRecord> items);

        void AddComments(IEnumerable<NarrativeResultCommentViewModel> comments);
    }
}
