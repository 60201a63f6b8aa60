using System.Drawing;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    /// <summary>
    /// Background and text colours that OrderHelper.GetOrderStatusColors picks for an order status.
    /// </summary>
    public struct Shape
    {
        public Color Background;
        public Color Foreground;
    }
}
