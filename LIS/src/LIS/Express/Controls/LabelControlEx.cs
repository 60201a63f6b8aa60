/*
 * Swaps a custom view-info object into a DevExpress label so that text measurement can be traced.
 * When the label's text size is calculated on a background thread, the thread id is written to the
 * debug log before the normal measurement runs, and the measured size is returned unchanged.
 */
namespace LIS.Express.Controls
{
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.ViewInfo;
    using MIVITIX.LIS.Logging.NLog;

    public class LabelControlEx : DevExpress.XtraEditors.LabelControl
    {
        #region Override on default

        public LabelControlEx()
            : base()
        {
        }
        /// <summary>
        /// Returning the subclass routes the label's text measuring through the logging override
        /// below.
        /// </summary>
        protected override BaseStyleControlViewInfo CreateViewInfo()
        {
            return new LabelControlViewInfoEx(this);
        }
        #endregion
    }

    public class LabelControlViewInfoEx : DevExpress.XtraEditors.ViewInfo.LabelControlViewInfo
    {
        public LabelControlViewInfoEx(DevExpress.XtraEditors.BaseStyleControl obj)
            : base(obj)
        {
        }

        protected override Size CalcTextSize(string Text, bool useHotkeyPrefix, DevExpress.XtraEditors.LabelAutoSizeMode mode, int predWidth, int predHeight)
        {
            if (System.Threading.Thread.CurrentThread.IsBackground)
            {
                LISLogger.WriteDebugLog(string.Format("Inside LabelControlViewInfoEx.CalcTextSize thread {0}, IsBackground {1}", System.Threading.Thread.CurrentThread.ManagedThreadId, System.Threading.Thread.CurrentThread.IsBackground));
            }
            return base.CalcTextSize(Text, useHotkeyPrefix, mode, predWidth, predHeight);
        }
    }
}
