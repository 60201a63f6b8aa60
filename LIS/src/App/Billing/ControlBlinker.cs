/*
 * Color blinker whose target is typed as a Windows Forms control. Reading TargetControl gives null
 * when the stored target is not a Control.
 */
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;

namespace App.Billing {
    class ControlBlinker : ColorBlinker {
        public ControlBlinker () {
        }
        public System.Windows.Forms.Control TargetControl {
            get {
                return Target as System.Windows.Forms.Control;
            }
            set {
                Target = value;
            }
        }
    }
}
