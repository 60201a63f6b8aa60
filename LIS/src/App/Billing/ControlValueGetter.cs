/*
 * Pairs a control with a selector that reads a value from it. GetValue returns that value as
 * object, and GetHostControl hands back the control itself.
 */
using System;
using System.Windows.Forms;

namespace App.Billing {
    internal class ControlValueGetter<TControl, TValue> : IValueProvider where TControl : Control {

        #region Other

        /// <summary>
        /// Public and writable, so the selector can be replaced after construction; GetValue always
        /// uses the current one.
        /// </summary>
        public Func<TControl, TValue> ValueSelector;
        private readonly TControl control;

        #endregion Other

        #region Ctors

        public ControlValueGetter(TControl control, Func<TControl, TValue> valueSelector) {
            this.control = control;
            ValueSelector = valueSelector;
        }

        #endregion Ctors

        #region Value

        /// <summary>
        /// Value types such as int come back boxed.
        /// </summary>
        public object GetValue() {
            return ValueSelector(control);
        }

        #endregion Value

        #region Host control

        public Control GetHostControl() {
            return control;
        }

        #endregion Host control
    }
}
