/*
 * Disposable contract for a relation diagram over LISDTO items. It covers reload and layout,
 * selection and highlighting, per-item expand, collapse, move and remove, undo and redo, filtering
 * and search, and validation with both synchronous and asynchronous saving. Move and drag each
 * raise a pair of events: the -ing event carries MovingRelationEventArgs and the -ed or Dropped
 * event carries MoveRelationEventArgs. Selection changes arrive as the new id sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using LIS.Express.Controls.FullRelations;
using MIVITIX.Core.DataTransferObjects;

namespace App.Billing;

internal interface IRelationDiagram : IDisposable
{
    void Reload();
    void Refresh();
    void SelectRelations(IEnumerable<int> ids);
    /// <summary>
    /// Takes a handler directly instead of exposing an event, so each subscription should be paired
    /// with a call to UnsubscribeRelations.
    /// </summary>
    void SubscribeRelations(Action<ListMode> handler);
    void UnsubscribeRelations(Action<ListMode> handler);
    void ClearSelection2();
    void ZoomIn();
    void ZoomOut();
    void ResetLayout();
    void SaveLayout();
    void LoadLayout();
    void SelectItem(ViewMode item);
    void HighlightItem(ViewMode item);
    void ExpandItem(ViewMode item);
    void CollapseItem(ViewMode item);
    void RemoveItem(ViewMode item);
    void SetVisibleIds(IEnumerable<int> visibleIds);
    IList<LISDTO> FindRelationsByCode(string code);
    void ShowRelation(int relationId);
    bool CanUndo();

    bool IsReadOnly { get; }

    event EventHandler<MovingRelationEventArgs> RelationMoving;
    event EventHandler<MoveRelationEventArgs> RelationMoved;
    event EventHandler<MovingRelationEventArgs> RelationDragging;
    event EventHandler<MoveRelationEventArgs> RelationDropped;
    /// <summary>
    /// Uses the generic EventHandler with IEnumerable&lt;int&gt; as the argument type, so handlers
    /// receive the ids directly.
    /// </summary>
    event EventHandler<IEnumerable<int>> SelectionChanged;

    /// <summary>
    /// filter defaults to null when omitted.
    /// </summary>
    IEnumerable<T> FindItems<T>(Expression<Func<T, bool>> filter = null) where T : LISDTO;
    IEnumerable<T> GetAllItems<T>() where T : LISDTO;
    IEnumerable<T> GetActiveItems<T>() where T : LISDTO;
    IEnumerable<int> GetSelectedIds();
    void Validate();
    /// <summary>
    /// Sits alongside the synchronous Commit, so callers can choose either path.
    /// </summary>
    Task SaveAsync();
    void Commit();
    void MoveItem(ViewMode item);
    void Undo();
    void Redo();
    void Rebuild();
    void ApplyFilter();
    void ResetFilter();
    void SearchFor(string text);
}
