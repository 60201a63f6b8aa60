/*
 * Holds three delegates over T: a highlight condition, plus optional color and tooltip text
 * providers, which stay null when not passed.
 */
using System;
using System.Drawing;

namespace LIS.Controls.DevExpressControls.GridEntity
{
    public class HighlightFormatter<T>
    {
        public HighlightFormatter(Func<T, bool> highlightCondition, Func<T, Color> highlightColor = null, Func<T, string> customTooltip = null)
        {
            // Arguments are stored as given with no null check, so a null condition stays null
            // here.
            HighlightCondition = highlightCondition;
            HighlightColor = highlightColor;
            CustomTooltip = customTooltip;
        }

        public Func<T, bool> HighlightCondition { get; set; }
        public Func<T, Color> HighlightColor { get; set; }
        public Func<T, string> CustomTooltip { get; set; }
    }
}
