/*
 * Flashes a color on a target object by setting a color member on it through the C# runtime
 * binder, then settles on a final color. Refresh starts two Windows Forms timers. Each tick of the
 * toggle timer swaps between Color and AlternateColor. The first tick of the stop timer calls
 * Commit, which stops both timers and leaves AlternateColor applied. Because the target is held as
 * an object, any type that exposes the bound member works.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace App.Billing {
    class ColorBlinker : TargetBoundComponent {
        public ColorBlinker () {
            isAlternate = false;
            // The timers must exist before ToggleInterval and StopInterval are assigned below,
            // because those setters write straight to the timers.
            toggleTimer = new System.Windows.Forms.Timer ();
            stopTimer = new System.Windows.Forms.Timer ();
            Color = System.Drawing.Color.Tomato;
            AlternateColor = System.Drawing.Color.FromArgb (220, 255, 180);
            // Passing -1 selects the setters' fallbacks, so a new instance toggles every 150 ms
            // and stops after 1000 ms, which gives about six color changes.
            ToggleInterval = -1;
            StopInterval = -1;
            toggleTimer.Tick += OnToggleTimerTick;
            stopTimer.Tick += OnStopTimerTick;
        }
        private bool isAlternate;
        private readonly System.Windows.Forms.Timer toggleTimer;
        private readonly System.Windows.Forms.Timer stopTimer;
        private object target;
        private System.Drawing.Color color;
        private System.Drawing.Color alternateColor;

        /// <summary>
        /// Throws when no target is set. Otherwise it returns at once, and the blinking happens
        /// later on timer ticks.
        /// </summary>
        public override void Refresh () {
            if (Target == null) {
                throw new System.Data.NoNullAllowedException (ResourceStrings.GetString2 (13442));
            }

            toggleTimer.Start ();
            stopTimer.Start ();
        }
        /// <summary>
        /// Resetting the phase makes the next blink start with Color. The color left applied is
        /// AlternateColor, not whatever the target showed before the blink began.
        /// </summary>
        public override void Commit () {
            toggleTimer.Stop ();
            stopTimer.Stop ();
            isAlternate = false;

            if (Target != null) {
                ApplyColor (AlternateColor);
            }
        }

        private void ToggleColor () {
            try {
                ColorBlinker c = this;
                System.Drawing.Color e;

                // When the phase is false, Color is applied; when it is true, AlternateColor is
                // applied; then the phase flips. Starting from false, the ticks go Color,
                // AlternateColor, Color, and so on.
                if (isAlternate) {
                    e = AlternateColor;
                } else {
                    e = Color;
                }

                c.ApplyColor (e);
                isAlternate = !isAlternate;
            } catch (System.Exception ex) {
                // A failure during a tick is reported in a dialog and logged, so it does not
                // propagate out of the timer event.
                System.Windows.Forms.DialogResult result = MessageDialogs.ShowMessage (() => LIS.Properties.Resources.EmptyMessage, ReviewStage.Submitted, System.Windows.Forms.MessageBoxButtons.OK, "", System.Windows.Forms.Form.ActiveForm, new object[] { ResourceStrings.GetString2 (13489) });
                MIVITIX.LIS.Logging.NLog.LISLogger.WriteErrorLog (ex);
            }
        }

        protected virtual void ApplyColor (System.Drawing.Color color) {
            if (Target != null) {
                // The call site is built once, on first use, and kept in a static field shared by
                // all instances. The name of the member it sets comes from a resource string.
                if (ColorBlinker.BinderCache.setMemberSite == null) {
                    ColorBlinker.BinderCache.setMemberSite = System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, System.Drawing.Color, object>>.Create (Microsoft.CSharp.RuntimeBinder.Binder.SetMember (Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None, ResourceStrings.GetString2 (13586), typeof (ColorBlinker), new Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create (Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null), Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create (Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.UseCompileTimeType, null) }));
                }

                object result = ColorBlinker.BinderCache.setMemberSite.Target (ColorBlinker.BinderCache.setMemberSite, Target, color);
            }
        }

        private static class BinderCache {
            public static System.Runtime.CompilerServices.CallSite<System.Func<System.Runtime.CompilerServices.CallSite, object, System.Drawing.Color, object>> setMemberSite;
        }

        private void OnToggleTimerTick (object sender, System.EventArgs e) {
            ToggleColor ();
        }

        private void OnStopTimerTick (object sender, System.EventArgs e) {
            Commit ();
        }
        public override object Target {
            get {
                return target;
            }
            set {
                target = value;
            }
        }

        public System.Drawing.Color Color {
            get {
                return color;
            }
            set {
                color = value;
            }
        }
        public System.Drawing.Color AlternateColor {
            get {
                return alternateColor;
            }
            set {
                alternateColor = value;
            }
        }
        public int ToggleInterval {
            get {
                return toggleTimer.Interval;
            }
            set {
                // Windows Forms timers reject intervals below 1, so zero or negative values fall
                // back to 150 ms here and to 1000 ms for StopInterval.
                toggleTimer.Interval = value > 0 ? value : 150;
            }
        }
        public int StopInterval {
            get {
                return stopTimer.Interval;
            }
            set {
                stopTimer.Interval = value > 0 ? value : 1000;
            }
        }
    }
}
