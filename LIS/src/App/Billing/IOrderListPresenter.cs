/*
 * Presenter contract for an order list: it gets and sets OrderRow items and selected TestResult3
 * items, filters by client name, reports dirty state and selected ids, and adds order-test links.
 * Its UpdateAssignments has the same signature as the one in IOrderEditor2, including notify
 * defaulting to true.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace App.Billing
{
    internal interface IOrderListPresenter
    {
        IEnumerable<OrderRow> GetOrders();

        IEnumerable<TestResult3> GetSelectedItems();

        void SetOrders(IEnumerable<OrderRow> orders);

        void SetSelectedItems(TestResult3[] items);

        event Action DataRefreshed;

        event Action SelectionChanged;

        void ApplyFilter(string clientName);

        void Refresh();

        bool IsDirty();

        void UpdateAssignments(IEnumerable<int> ids, IEnumerable<int> addedIds, IEnumerable<int> removedIds, bool notify = true);

        bool CanSave();

        bool IsSelected(int id);

        void AddTest(M2MOrderTest test);

        void SelectIds(List<int> ids);

        void SetStatusMessage(string message);

        void Clear();

        void AddOrders(ICollection<OrderRow> orders);

        void Reset();
    }
}
