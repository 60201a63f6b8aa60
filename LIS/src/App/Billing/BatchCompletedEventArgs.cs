/*
 * Carries integer items to event handlers, keeping its own list copied from the sequence passed to
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing {
    internal class BatchCompletedEventArgs : EventArgs {
        public readonly List<int> Items;

        private BatchCompletedEventArgs() {
            Items = new List<int>();
        }

        public BatchCompletedEventArgs(IEnumerable<int> items) : this() {
            Items.AddRange(items.ToList());
        }
    }
}
