/*
 * Lists a type and all it inherits, breadth first, with each type's interfaces queued ahead of its
 * base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Internals {
    static class TypeHierarchy {
        public static IEnumerable<Type> GetTypeHierarchy(this Type type) {
            var queue = new Queue<Type>();

            queue.Enqueue(type);

            while (queue.Any()) {
                var current = queue.Dequeue();

                // Yielding before enqueuing lets the caller stop at the nearest match without
                // walking further.
                yield return current;

                // GetInterfaces also returns inherited interfaces, so a type may be yielded more
                // than once.
                foreach (var i in current.GetInterfaces()) {
                    queue.Enqueue(i);
                }

                if (current.BaseType != null) {
                    queue.Enqueue(current.BaseType);
                }
            }
        }
    }
}
