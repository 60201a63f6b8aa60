/*
 * Declares small contracts for the billing code: picking, parsing and matching integer ids, wiring
 * per-column change handlers and validators onto a DevExpress grid, and disposable processors,
 * flushers and selection sources. Only signatures are given here, so ordering and null handling
 * are left to each implementer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace App.Billing;

internal interface IIdSelection
{
    /// <summary>
    /// The optional id defaults to null, so callers can pass just the list.
    /// </summary>
    void AddIds(List<int> ids, int? id = null);

    List<int> SelectedIds { get; }

    List<int> ParseIds(string text);
    List<string> GetCodes(List<int> ids);
    bool ContainsAll(List<int> ids);
}

internal interface IGridBinder
{
    void SubscribeCellChange(string fieldName, Action<object, CellValueChangedEventArgs> handler);
    void SetDataSource(object value);
    void AddCellValidator(string fieldName, Func<object, int, string, object, QueryOptions> validator);
}

internal interface IExecutable
{
    void Execute();
}

internal interface IProcessor : IDisposable
{
    void Reset();
    bool HasPending();
    /// <summary>
    /// HasPending lets a caller test for work before calling Process, but nothing here enforces
    /// that order.
    /// </summary>
    void Process();
}

internal interface IFlushable : IDisposable
{
    void Flush();
}

internal interface ISelectionSource : IDisposable
{
    IEnumerable<int> SelectedIds { get; }

    IEnumerable<int> PickIds(IWin32Window owner);

    CommentPermissions Source { get; set; }
}

internal interface IBuilder<T>
{
    T Build();
}

internal interface IPendingTracker
{
    IEnumerable<int> GetPendingIds();
    void MarkPending(int id);
}

internal interface IChangeSubmitter
{
    void Submit(IJob job);
    void LoadById(Guid id);

    event JobProgressHandler Changed;
}
