using System;
using DevExpress.XtraEditors;

namespace LIS.Express.Controls
{
    /// <summary>
    /// Base class for creating custom user controls with shared functionality.
    /// </summary>
    public partial class ExpressControlBase : XtraUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpressControlBase"/> class.
        /// </summary>
        public ExpressControlBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Executes the specified action on the main thread, if possible.
        /// </summary>
        /// <param name="action">The action to be executed.</param>
        protected void ExecuteOnMainThread(Action action)
        {
            // A null action is ignored rather than raising an error.
            if (action == null)
            {
                return;
            }
            // Invoke blocks the caller until the action has run on the control's thread, so
            // callers see its effects on return.
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
