/*
 * Wraps one control and one action so the action can later be run against that control through the
 * parameterless Execute call.
 */
using System;
using System.Windows.Forms;

namespace App.Billing {
    internal class ControlActionInvoker<TControl> : IExecutable where TControl : Control {

        #region Other

        private readonly Action<TControl> action;
        private readonly TControl control;

        #endregion Other

        #region Ctors

        public ControlActionInvoker(TControl control, Action<TControl> action) {
            this.action = action;
            this.control = control;
        }

        #endregion Ctors

        #region IExecutable

        /// <summary>
        /// A null action is not caught by the constructor and only fails here.
        /// </summary>
        public void Execute() {
            action(control);
        }

        #endregion IExecutable
    }
}
