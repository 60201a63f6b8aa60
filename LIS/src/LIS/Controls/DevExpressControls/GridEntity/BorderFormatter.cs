/*
 * Holds three delegates over T: a condition, plus an optional brush provider and an optional
 * tooltip text provider, which stay null when not passed.
 */
using System;
using System.Drawing;

namespace LIS.Controls.DevExpressControls.GridEntity
{
    public class BorderFormatter<T>
    {
        public BorderFormatter(Func<T, bool> condition,Func<T, Brush> brush = null, Func<T, string> customTooltip = null)
        {
            Condition = condition;
            Brush = brush;
            CustomTooltip = customTooltip;
        }

        public Func<T, bool> Condition { get; set; }
        public Func<T, Brush> Brush { get; set; }
        public Func<T, string> CustomTooltip { get; set; }
    }
}
