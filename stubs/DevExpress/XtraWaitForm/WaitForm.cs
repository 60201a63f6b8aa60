// Stand-in for DevExpress.XtraWaitForm (DevExpress not served): a wait form is a plain borderless XtraForm that
// takes commands from SplashScreenManager.SendCommand; a ProgressPanel shows a caption and a description.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraWaitForm
{
    public enum ShowFormOnTopMode { Default, ObsoleteAboveAll, AboveAll, AboveParent }

    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        public ShowFormOnTopMode ShowOnTopMode { get; set; }

        /// <summary>Handles a command sent through SplashScreenManager.SendCommand.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    /// <summary>Shows a caption over a description, with a moving bar under them while visible.</summary>
    public class ProgressPanel : DevExpress.XtraEditors.BaseControl, DevExpress.XtraEditors.BaseStyleControl
    {
        private string caption = "Please Wait", description = "Loading ...";
        private readonly Timer timer = new Timer { Interval = 80 };
        private int phase;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            AppearanceCaption.Changed += (s, e) => Invalidate();
            AppearanceDescription.Changed += (s, e) => Invalidate();
            timer.Tick += (s, e) => { phase = (phase + 4) % Math.Max(1, Width); Invalidate(); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool AutoWidth { get; set; }
        public int BarAnimationElementThickness { get; set; } = 2;
        public string Caption { get => caption; set { caption = value; Invalidate(); } }
        public string Description { get => description; set { description = value; Invalidate(); } }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            timer.Enabled = Visible;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            using (var bold = new Font(AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font, FontStyle.Bold))
            using (var captionFormat = new StringFormat { LineAlignment = StringAlignment.Far })
            {
                var top = new Rectangle(area.X, area.Y, area.Width, area.Height / 2);
                var bottom = new Rectangle(area.X, top.Bottom, area.Width, area.Height - top.Height - BarAnimationElementThickness - 2);
                e.Graphics.DrawString(caption, bold, new SolidBrush(ForeColor), top, captionFormat);
                e.Graphics.DrawString(description, AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font,
                    new SolidBrush(ForeColor), bottom, AppearanceDescription.GetStringFormat());
            }
            int barWidth = Math.Max(10, area.Width / 5);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, area.X + phase % Math.Max(1, area.Width - barWidth), area.Bottom - BarAnimationElementThickness, barWidth, BarAnimationElementThickness);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
