/*
 * Binds a predicate to one control so that HasChanges can re-run the test on demand. The result
 * reflects the control's state at each call, not its state at construction.
 */
using System;
using System.Windows.Forms;

namespace App.Billing {
    internal class ControlPredicateEvaluator<TControl> : IChangeTracker where TControl : Control {

        #region Other

        private readonly Predicate<TControl> predicate;
        private readonly TControl control;

        #endregion Other

        #region Ctors

        public ControlPredicateEvaluator(TControl control, Predicate<TControl> predicate) {
            this.control = control;
            this.predicate = predicate;
        }

        #endregion Ctors

        #region IChangeTracker

        /// <summary>
        /// The predicate's result is passed straight through with no caching.
        /// </summary>
        public Boolean HasChanges() {
            return predicate(control);
        }

        #endregion IChangeTracker
    }
}
