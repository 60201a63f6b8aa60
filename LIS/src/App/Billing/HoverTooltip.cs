/*
 * ToolTip subclass that remembers one text per control and shows it whenever the mouse hovers over
 * that control, with an info icon and a localized title.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace App.Billing
{
    internal class HoverTooltip : ToolTip
    {
        private readonly Dictionary<Control, string> _controlsString = new Dictionary<Control, string>();

        public HoverTooltip()
            : base()
        {
            ToolTipIcon = ToolTipIcon.Info;
            ToolTipTitle = LocalizedStrings.LisToolTipTitle;

            //SHOW ALWAYS
            AutoPopDelay = 0;
            InitialDelay = 0;
            ReshowDelay = 0;

            // Force the ToolTip text to be displayed whether or not the form is active.
            ShowAlways = true;

            UseAnimation = true;
            IsBalloon = false;
        }

        public void SetTooltip(Control control, string text)
        {
            if (control == null) { return; }

            _controlsString[control] = text;
            // The handler reads the dictionary at hover time, so a later SetTooltip call changes
            // the text shown; the 1800000 ms duration keeps it up for 30 minutes.
            control.MouseHover += (sender, e) => Show(_controlsString[sender as Control], sender as Control, 1800000);
        }
    }
}
