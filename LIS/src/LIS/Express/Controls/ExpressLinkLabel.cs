namespace LIS.Express.Controls
{
    /// <summary>
    /// A label used as a link: its owner styles it (underlined, blue) and handles its Click, as the address
    /// control does for the international zip-code search.
    /// </summary>
    public class ExpressLinkLabel : DevExpress.XtraEditors.LabelControl
    {
    }
}
