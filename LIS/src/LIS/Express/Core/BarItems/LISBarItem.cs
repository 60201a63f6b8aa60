using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LIS.Express.Core.BarItems
{
    /// <summary>
    /// Dispose releases only Image; Children are not disposed, so each child item needs its own
    /// Dispose call.
    /// </summary>
    public class LISBarItem : IDisposable
    {
        public string Name { get; set; }
        public bool DefaultEnabled { get; set; }

        public string Caption { get; set; }

        public Image Image { get; set; }

        public ItemClickEventHandler ClickEvent { get; set; }

        /// <summary>
        /// Starts empty rather than null, so callers can add or enumerate child items without a
        /// null check.
        /// </summary>
        public List<LISBarItem> Children { get; set; } = new List<LISBarItem>();

        public bool BeginGroup { get; set; }

        /// <summary>
        /// Name of the item whose Children holds this one; set when the Children tree is flattened
        /// into one list, null for a top-level item.
        /// </summary>
        public string ParentName { get; set; }

        public void Dispose()
        {
            Image?.Dispose();
        }
    }
}
