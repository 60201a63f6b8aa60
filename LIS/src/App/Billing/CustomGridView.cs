/*
 * A DevExpress grid view that exposes two events around the grid's asynchronous operations.
 * AsyncBegin fires before the base begin processing and AsyncEnd after the base end processing, so
 * subscribers bracket the whole operation. Subscriptions live in private delegate fields that are
 * updated with compare-and-swap loops, so concurrent subscribe and unsubscribe calls don't
 * overwrite each other.
 */
using System;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

namespace App.Billing {
    internal class CustomGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        internal delegate void AsyncBeginHandler(object sender, System.EventArgs e);
        internal delegate void AsyncEndHandler(object sender, System.EventArgs e);
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private CustomGridView.AsyncBeginHandler asyncBegin;
        private CustomGridView.AsyncEndHandler asyncEnd;
        /// <summary>
        /// Chains to the grid-control constructor with null, so the view can be created first and
        /// attached to a grid later.
        /// </summary>
        public CustomGridView() : this(null) {
        }
        public CustomGridView(DevExpress.XtraGrid.GridControl gridControl) : base(gridControl) {
        }
        protected override string ViewName {
            get {
                return ResourceStrings.GetString2(362264);
            }
        }
        public event CustomGridView.AsyncBeginHandler AsyncBegin {
            add {
                CustomGridView.AsyncBeginHandler current = asyncBegin;
                CustomGridView.AsyncBeginHandler previous;
                // Builds a combined delegate from the value last read and publishes it only if the
                // field still holds that value. If another thread changed the field meanwhile,
                // CompareExchange returns the newer value and the loop retries from it.
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<CustomGridView.AsyncBeginHandler>(ref asyncBegin, (CustomGridView.AsyncBeginHandler)System.Delegate.Combine(previous, value), previous);
                } while (current != (object)previous);
            }
            remove {
                CustomGridView.AsyncBeginHandler current = asyncBegin;
                CustomGridView.AsyncBeginHandler previous;
                // Same retry loop as add, but with Delegate.Remove. Removing a handler that isn't
                // subscribed leaves the list as it was, and removing the last one sets the field
                // to null.
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<CustomGridView.AsyncBeginHandler>(ref asyncBegin, (CustomGridView.AsyncBeginHandler)System.Delegate.Remove(previous, value), previous);
                } while (current != (object)previous);
            }
        }
        /// <summary>
        /// Uses the same compare-and-swap scheme as AsyncBegin, on its own field.
        /// </summary>
        public event CustomGridView.AsyncEndHandler AsyncEnd {
            add {
                CustomGridView.AsyncEndHandler current = asyncEnd;
                CustomGridView.AsyncEndHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<CustomGridView.AsyncEndHandler>(ref asyncEnd, (CustomGridView.AsyncEndHandler)System.Delegate.Combine(previous, value), previous);
                } while (current != (object)previous);
            }
            remove {
                CustomGridView.AsyncEndHandler current = asyncEnd;
                CustomGridView.AsyncEndHandler previous;
                do {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<CustomGridView.AsyncEndHandler>(ref asyncEnd, (CustomGridView.AsyncEndHandler)System.Delegate.Remove(previous, value), previous);
                } while (current != (object)previous);
            }
        }
        protected override void OnAsyncOperationBegin() {
            // Reads the field once into a local, so a handler removed on another thread after the
            // null check cannot make the call hit null.
            var handler = asyncBegin;
            if (handler != null) {
                handler(this, new System.EventArgs());
            }
            // Subscribers run before the base begin logic.
            base.OnAsyncOperationBegin();
        }
        protected override void OnAsyncOperationEnd() {
            // Base end logic runs first, so subscribers are told only after the view has finished
            // its own end processing.
            base.OnAsyncOperationEnd();
            var handler = asyncEnd;
            if (handler != null) {
                handler(this, new System.EventArgs());
            }
        }
    }
}
