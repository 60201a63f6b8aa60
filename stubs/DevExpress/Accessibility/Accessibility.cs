// Stand-in for DevExpress.Accessibility (DevExpress not served): the accessibility type named when a text editor is
// registered; the hosted Windows Forms controls give the accessibility.
namespace DevExpress.Accessibility
{
    public class TextEditAccessible { }
}
