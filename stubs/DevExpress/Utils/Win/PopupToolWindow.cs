// Stand-in for DevExpress.Utils.Win (DevExpress not served): where a pop-up tool window (a flyout panel) anchors
// and how it appears.
namespace DevExpress.Utils.Win
{
    public enum PopupToolWindowAnchor { Manual, Left, Top, Right, Bottom, Center, TopLeft, TopRight }
    public enum PopupToolWindowAnimation { Slide, Fade }
}
