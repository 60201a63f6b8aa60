/*
 * Disposable order editor contract: it updates id assignments, filters orders with an expression
 * over Order, sets and reads a caption, and has Begin, Commit and Rollback steps alongside
 * IsLocked. SelectedIds and ExcludedIds are settable HashSets, and ApplyAssignments maps each int
 * key to an int array.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Reports;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace App.Billing
{
    internal interface IOrderEditor2 : IDisposable
    {
        void UpdateAssignments(IEnumerable<int> ids, IEnumerable<int> addedIds, IEnumerable<int> removedIds, bool notify = true);

        void FilterOrders(Expression<Func<Order, bool>> predicate);

        void SetCaption(string caption);

        string GetCaption();

        void Validate();

        void SetLabel(string clientName);

        void Release();

        void Clear();

        bool IsLocked { get; }

        void Commit();

        void Begin();

        void AddTest();

        void Rollback();

        void RemoveId(int id);

        HashSet<int> SelectedIds { get; set; }

        HashSet<int> ExcludedIds { get; set; }

        void Recalculate();

        void ApplyAssignments(Dictionary<int, int[]> assignments);

        void Reload();

        string FormatLabel(string text);

        /// <summary>
        /// Maps TestResult3 items to toxicology-by-test view models.
        /// </summary>
        IEnumerable<ToxicologyByTestViewModel> BuildToxicologyReport(IEnumerable<TestResult3> results);
    }
}
