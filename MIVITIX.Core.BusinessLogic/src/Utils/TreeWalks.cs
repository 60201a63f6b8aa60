using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Utils
{
    /// <summary>
    /// Walks use an explicit Stack or Queue, so depth is not limited by the call stack. Visited
    /// nodes are not tracked, so a childrenSelector that leads back to an earlier node repeats
    /// without end.
    /// </summary>
    public static class TreeWalks
    {
        /// <summary>
        /// Walks a tree using Depth First Search, visiting each node parent after visiting all it's children and calling and action
        /// on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        public static void DFS<T>(this T root, Func<T, IEnumerable<T>> childrenSelector, Func<T, T, int, WalkCommand> visit, Func<T, T, int, WalkCommand> childrenVisitCompleted = null)
        {
            // Each entry holds a node, its parent and a lazily consumed enumerator over its
            // children. One child is taken per pass, so a sibling is fetched only after the
            // previous child's subtree is finished.
            var stack = new Stack<Tuple<T, T, IEnumerator<T>>>();
            // MoveNext on this enumerator is always false. A pruned node is therefore popped on
            // its next pass and still gets childrenVisitCompleted.
            var empty = new List<T>().GetEnumerator();
            // The root is visited with default(T) as parent at depth 0. Any result but Continue,
            // including PruneChildren, ends the walk before any completion callback.
            if (visit(root, default(T), 0) != WalkCommand.Continue)
            {
                return;
            }
            stack.Push(new Tuple<T, T, IEnumerator<T>>(root, default(T), childrenSelector(root).GetEnumerator()));

            while (stack.Count > 0)
            {
                // Peek rather than Pop keeps a node on the stack until its children are exhausted.
                var parentItem = stack.Peek();
                var parent = parentItem.Item1;
                var superParent = parentItem.Item2;
                var childenEnumerator = parentItem.Item3;
                
                if (childenEnumerator.MoveNext())
                {
                    var child = childenEnumerator.Current;
                    // stack.Count equals the child's depth: while only the root is on the stack,
                    // the count is 1, so its children get depth 1.
                    var visitResult = visit(child, parent, stack.Count);
                    switch (visitResult)
                    {
                        // Break returns at once. Nodes still on the stack never get
                        // childrenVisitCompleted.
                        case WalkCommand.Break:
                            return;
                        case WalkCommand.Continue:
                            stack.Push(new Tuple<T, T, IEnumerator<T>>(child, parent, childrenSelector(child).GetEnumerator()));
                            break;
                        case WalkCommand.PruneChildren:
                            stack.Push(new Tuple<T, T, IEnumerator<T>>(child, parent, empty));
                            break;
                    }
                }
                else
                {
                    // Popping first makes stack.Count the node's own depth here, so the root
                    // completes at depth 0.
                    stack.Pop();
                    // A null callback yields null, which is not Break, so the walk continues.
                    var visitResult = childrenVisitCompleted?.Invoke(parent, superParent, stack.Count);
                    if (visitResult == WalkCommand.Break)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Walks a tree using Depth First Search, visiting each node parent after visiting all it's children and calling and action
        /// on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        public static void DFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T, T, int> visit, Action<T, T, int> childrenVisitCompleted = null)
        {
            // The void callbacks are wrapped to always return Continue, so this overload always
            // walks the whole tree. A null completion callback stays null.
            DFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n, p, d);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) =>
                    {
                        childrenVisitCompleted(n, p, d);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// Walks a tree using Depth First Search, visiting each node parent after visiting all it's children and calling and action
        /// on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        public static void DFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T, int> visit, Action<T, int> childrenVisitCompleted = null)
        {
            DFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n, d);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) =>
                    {
                        childrenVisitCompleted(n, d);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// Walks a tree using Depth First Search and applies an action to each node.
        /// </summary>
        /// 
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way to walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on the node when visiting the node.</param>
        /// <param name="childrenVisitCompleted">Action performed on the node after visiting all children of the given node (optional)</param>
        public static void DFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T> visit, Action<T> childrenVisitCompleted = null)
        {
            DFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) => 
                    {
                        childrenVisitCompleted(n);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// visit runs only for nodes of type TControl, including the root. Other nodes are still
        /// walked through.
        /// </summary>
        public static void DFSFor<T, TControl>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<TControl> visit) where TControl : class
        {
            DFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    if (n is TControl)
                    {
                        visit(n as TControl);
                    }
                    return WalkCommand.Continue;
                });
        }

        /// <summary>
        /// Walks a tree using Breadth First Search, visiting each node in as increasing depth and calling 
        /// an action on each node. Each children visit completion uses a separate action.
        /// </summary>
        /// 
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way to walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed on node's children visit completion (optional)</param>
        /// <param name="levelVisitCompleted">Action performed after visiting all nodes at a certain depth (optional)</param>
        public static void BFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Func<T, T, int, WalkCommand> visit, Func<T, T, int, WalkCommand> childrenVisitCompleted = null, 
                                  Func<int, WalkCommand> levelVisitCompleted = null)
        {
            // Entries hold node, parent and depth. Unlike DFS, a node is visited when its parent
            // is dequeued, not when it is dequeued itself.
            var queue = new Queue<Tuple<T, T, int>>();
            // Any result but Continue for the root ends the walk before any other callback.
            if (visit(root, default(T), 0) != WalkCommand.Continue)
            {
                return;
            }
            queue.Enqueue(new Tuple<T, T, int>(root, default(T), 0));
            var currentlyProcessedDepth = 0;
            while (queue.Count > 0)
            {
                var parentDataset = queue.Dequeue();
                var parent = parentDataset.Item1;
                var superParent = parentDataset.Item2;
                var depth = parentDataset.Item3;
                // levelVisitCompleted(d) runs when the first depth d+1 node is dequeued, after
                // every depth d node has had its children visited. It is never called for the
                // deepest level, nor at all for a lone root.
                if (depth > currentlyProcessedDepth)
                {
                    if (levelVisitCompleted != null &&
                        levelVisitCompleted(currentlyProcessedDepth) == WalkCommand.Break)
                    {
                        return;
                    }
                    currentlyProcessedDepth++;
                }
                foreach (var n in childrenSelector(parent))
                {
                    var visitResult = visit(n, parent, depth + 1);
                    // Only Continue enqueues the child. A pruned child's children are never
                    // visited, and childrenVisitCompleted is never called for it.
                    switch (visitResult)
                    {
                        case WalkCommand.Break:
                            return;
                        case WalkCommand.Continue:
                            queue.Enqueue(new Tuple<T, T, int>(n, parent, depth + 1));
                            break;
                    }
                }

                // Runs right after this node's immediate children are visited, not after its whole
                // subtree, and receives the node's own depth.
                if (childrenVisitCompleted != null && childrenVisitCompleted(parent, superParent, depth) == WalkCommand.Break)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Walks a tree using Breadth First Search, visiting each node in as increasing depth and calling 
        /// an action on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        /// <param name="levelVisitCompleted">Action performed after visiting all nodes at a certain depth (optional)</param>
        public static void BFS<T>(this T root, Func<T, IEnumerable<T>> childrenSelector, Action<T, T, int> visit, Action<T, T, int> childrenVisitCompleted = null, Action<int> levelVisitCompleted = null)
        {
            // The void callbacks are wrapped to always return Continue, so the whole tree is
            // always walked.
            BFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n, p, d);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) =>
                    {
                        childrenVisitCompleted(n, p, d);
                        return WalkCommand.Continue;
                    },
                levelVisitCompleted == null
                    ? null
                    : d =>
                    {
                        levelVisitCompleted(d);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// Walks a tree using Breadth First Search, visiting each node in as increasing depth and calling 
        /// an action on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        /// <param name="levelVisitCompleted">Action performed after visiting all nodes at a certain depth (optional)</param>
        public static void BFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T, int> visit, Action<T, int> childrenVisitCompleted = null, Action<int> levelVisitCompleted = null)
        {
            BFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n, d);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) =>
                    {
                        childrenVisitCompleted(n, d);
                        return WalkCommand.Continue;
                    },
                levelVisitCompleted == null
                    ? null
                    : d =>
                    {
                        levelVisitCompleted(d);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// Walks a tree using Breadth First Search, visiting each node in as increasing depth and calling 
        /// an action on each node. Each children visit completion uses a separate action.
        /// </summary>
        ///
        /// <param name="root">Starting node of the walk.</param>
        /// <param name="childrenSelector">Determines the way walk a node: from a node to all it's immediate children. Must return an IEnumerable<T>.</param>
        /// <param name="visit">Action performed on a node when visiting it.</param>
        /// <param name="childrenVisitCompleted">Action performed after visiting all children of the given node (optional)</param>
        /// <param name="levelVisitCompleted">Action performed after visiting all nodes at a certain depth (optional)</param>
        public static void BFS<T>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<T> visit, Action<T> childrenVisitCompleted = null, Action<int> levelVisitCompleted = null)
        {
            BFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    visit(n);
                    return WalkCommand.Continue;
                },
                childrenVisitCompleted == null
                    ? null
                    : (n, p, d) =>
                    {
                        childrenVisitCompleted(n);
                        return WalkCommand.Continue;
                    },
                levelVisitCompleted == null
                    ? null
                    : d =>
                    {
                        levelVisitCompleted(d);
                        return WalkCommand.Continue;
                    });
        }

        /// <summary>
        /// visit runs only for nodes of type TControl, including the root. Other nodes are still
        /// walked through.
        /// </summary>
        public static void BFSFor<T, TControl>(T root, Func<T, IEnumerable<T>> childrenSelector, Action<TControl> visit) where TControl : class
        {
            BFS(
                root,
                childrenSelector,
                (n, p, d) =>
                {
                    if (n is TControl)
                    {
                        visit(n as TControl);
                    }

                    return WalkCommand.Continue;
                });
        }
    }
}
