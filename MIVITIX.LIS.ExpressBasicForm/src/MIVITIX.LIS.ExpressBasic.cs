/*
 * Gives a DevExpress form a custom caption strip, caption text, size grip and caption-button
 * layout, and custom window-message handling. ExpressForm keeps its appearance settings in fields
 * and passes them to a CustomFormPainter when DevExpress asks for a border painter; after that,
 * each setter forwards its change to the kept painter. WndProc filters some messages before the
 * base handler runs, then rewrites the maximize limits and some hit-test results after it. The
 * painter draws the accent strip, title and grip, and ButtonCollection places the caption buttons.
 * HitResult, MinMaxInfo and WindowMessage mirror Win32 hit-test codes, the MINMAXINFO layout and
 * message or system-command IDs.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.Utils.Drawing;
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Form whose settings live in c_ fields, so they survive when the border painter is created
    /// again; only some of them are forwarded to the painter.
    /// </summary>
    public class ExpressForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Height in pixels of the accent strip that CustomFormPainter.DrawBackground fills along
        /// the top edge.
        /// </summary>
        private int c_BorderWidth = 5;
        /// <summary>
        /// Turned into a Color by pickColor; Default and Gray have no matching CustomColors
        /// property and so resolve to CustomColors.Blue.
        /// </summary>
        private ColorStyle c_Style = ColorStyle.Default;
        private bool c_Resizable = true;
        private TextFormatFlags c_TextAlign;
        /// <summary>
        /// CaptionX and CaptionY give the top-left point of the box in which DrawText vertically
        /// centres the title.
        /// </summary>
        private int c_CaptionX = 20;
        private int c_CaptionY = 7;
        /// <summary>
        /// Read by WndProc, which drops the system move command while this is false.
        /// </summary>
        private bool c_Moveable = true;
        /// <summary>
        /// Starts as SizeGripStyle.Auto, the enum's zero value; the painter draws the grip only for
        /// Auto or Show.
        /// </summary>
        private SizeGripStyle c_SizeGripStyle;
        /// <summary>
        /// Null until DevExpress calls CreateFormBorderPainter, and replaced each time it is
        /// called.
        /// </summary>
        private CustomFormPainter _painter;
        private System.ComponentModel.IContainer components = null;
        public ExpressForm()
        {
            InitializeComponent();
        }
        [Category("Appearance")]
        [DefaultValue(5)]
        [Browsable(true)]
        public int BorderWidth
        {
            get { return c_BorderWidth; }
            set
            {
                c_BorderWidth = value;
                // Each appearance setter forwards to _painter, which is assigned only in
                // CreateFormBorderPainter. Before the painter exists the value is only stored and
                // is passed on when the painter is created.
                _painter?.SetBorderWidth(c_BorderWidth);
            }
        }
        [Browsable(true),
        Description("Color for top border form."),
        Category("Appearance"),
        DefaultValue(ColorStyle.Default)]
        public ColorStyle Style
        {
            get { return c_Style; }
            set
            {
                c_Style = value;
                _painter?.SetAccentColor(pickColor(c_Style));
            }
        }
        [Category("Appearance"), DefaultValue(20), Browsable(true)]
        public int CaptionX
        {
            get { return c_CaptionX; }
            set
            {
                c_CaptionX = value;
                _painter?.SetCaptionX(c_CaptionX);
            }
        }
        [Browsable(true),
        Category("Appearance"),
        DefaultValue(7)]
        public int CaptionY
        {
            get { return c_CaptionY; }
            set
            {
                c_CaptionY = value;
                _painter?.SetCaptionY(c_CaptionY);
            }
        }
        [Category("Appearance"), DefaultValue(TextFormatFlags.Default), Browsable(true)]
        public TextFormatFlags TextAlign
        {
            get { return c_TextAlign; }
            set
            {
                c_TextAlign = value;
            }
        }
        [Browsable(true),
        DefaultValue(true),
        Category("Appearance")]
        public bool Movable
        {
            get { return c_Moveable; }
            set
            {
                c_Moveable = value;
            }
        }
        [Category("Appearance"), DefaultValue(true), Browsable(true)]
        public bool Resizable
        {
            get { return c_Resizable; }
            set
            {
                c_Resizable = value;
            }
        }
        [Browsable(true),
         Category("Appearance"),
         Description("Show grip in rigth-bottom corner. Use this instead of SizeGripStyle"),
         DefaultValue(SizeGripStyle.Auto)]
        public SizeGripStyle SizeCustomGripStyle
        {
            get { return c_SizeGripStyle; }
            set { c_SizeGripStyle = value; _painter?.SetSizeGripStyle(c_SizeGripStyle); }
        }
        /// <summary>
        /// Works in two passes around base.WndProc: the first pass can swallow a message by
        /// returning early or answer it itself; the second adjusts what the base handler produced.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // No further processing in design mode.
            if (this.DesignMode)
            {
                base.WndProc(ref m);
                return;
            }
            int msgVal = m.Msg;
            switch (msgVal)
            {
                case ((int)WindowMessage.SysCommand):
                    {
                        // Win32 uses the low four bits of a system-command wParam internally, so
                        // they are masked off; for example 0xF012 & 0xFFF0 = 0xF010, which matches
                        // SysCommandMove.
                        switch (m.WParam.ToInt32() & (int)WindowMessage.SysCommandFlagsMask)
                        {
                            // Maximize and restore are left to the base handler unchanged.
                            case (int)WindowMessage.SysCommandMaximize:
                            case (int)WindowMessage.SysCommandRestore:
                                break;
                            case (int)WindowMessage.SysCommandMove:
                                // Returning before base.WndProc discards the command, so the
                                // window cannot be dragged or moved from the system menu.
                                if (!Movable)
                                    return;
                                break;
                            default:
                                break;
                        }

                        break;
                    }
                case (int)WindowMessage.NcLeftButtonDoubleClick:
                case (int)WindowMessage.LeftButtonDoubleClick:
                    {
                        // Without MaximizeBox, double-clicks on the caption and in the client area
                        // are discarded, so a double-click cannot toggle maximize.
                        if (!this.MaximizeBox)
                            return;
                    }
                    break;
                case (int)WindowMessage.NcHitTest:
                    {
                        // Handle the bottom-right resize grip
                        HitResult hitResult = this.CheckMessageHitTest(m.HWnd, m.WParam, m.LParam);
                        // CheckMessageHitTest returns only BottomRight or Caption; Caption means
                        // no decision was made, and the message then goes on to the base handler.
                        if (hitResult != HitResult.Caption)
                        {
                            m.Result = (IntPtr)hitResult;
                            return;
                        }
                    }
                    break;
            }

            // The base handler can change m, so the message ID is read again before the second
            // pass.
            base.WndProc(ref m);

            msgVal = m.Msg;
            switch (msgVal)
            {
                // Runs after base so the values written here replace those written by the base
                // handler.
                case (int)WindowMessage.GetMinMaxInfo:
                    {
                        this.OnGetMinMaxInfo(m.HWnd, m.LParam);
                    }
                    break;
                case (int)WindowMessage.NcHitTest:
                    HitResult result = (HitResult)m.Result.ToInt32();
                    // Reporting these areas as caption makes a press there drag the window instead
                    // of resizing it or acting as a minimize or maximize button.
                    if ((result == HitResult.GrowBox) || (result == HitResult.MaxButton) || (result == HitResult.MinButton))
                    {
                        // Report these areas as caption
                        m.Result = new IntPtr((int)HitResult.Caption);
                    }
                    break;
            }
        }
        //
        // Mimics the function to show fullscreen window.To make the window
        // maximize into a custom area, we implement our own method to
        // handle the window messages
        //
        [SecuritySafeCritical]
        unsafe private void OnGetMinMaxInfo(nint wParam, nint lParam)
        {
            // Cast the lParam parameter into a MinMaxInfo structure
            var info = (MinMaxInfo*)(void*)lParam;
            // The monitor from where the window has been maximized
            var currentScreen = Screen.FromHandle(wParam);

            // Get the offset of the monitor from the origin (0, 0). This 
            // is required if you have a monitor setup in a horizontal or 
            // vertical manner so the monitor doesn't start at 0 
            info->ptMaxPosition.X = Math.Abs(currentScreen.WorkingArea.Left - currentScreen.Bounds.Left);
            // The position is relative to the monitor, so it is the gap between the working area
            // and the full bounds; for example, a 40-pixel taskbar at the top gives Y = 40.
            info->ptMaxPosition.Y = Math.Abs(currentScreen.WorkingArea.Top - currentScreen.Bounds.Top);

            // If the MDI parent has been set, then use the client rectangle size
            if (this.IsMdiChild)
            {
                // The MdiClient control handles the layout size of MDI child forms
                var mdiClient = this.MdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
                // A form marked as an MDI child whose parent has no MdiClient cannot be sized, so
                // an exception is thrown rather than writing unknown values.
                if (mdiClient == null)
                {
                    throw new NullReferenceException(string.Format("{0} didn't contain an MdiClient control", this.MdiParent.Name));
                }
                info->ptMaxSize.X = mdiClient.ClientSize.Width;
                info->ptMaxSize.Y = mdiClient.ClientSize.Height;
                // A MaximumSize dimension of 0 means no limit. When it is smaller than the client
                // area, the width is capped and the form is centred using its current width: a
                // client 1000 wide and a form 600 wide give X = |500 - 300| = 200.
                if (this.MaximumSize.Width > 0)
                {
                    if (this.MaximumSize.Width < mdiClient.ClientSize.Width)
                    {
                        info->ptMaxSize.X = this.MaximumSize.Width;
                        info->ptMaxPosition.X = Math.Abs((mdiClient.ClientSize.Width / 2) - (this.Size.Width / 2));
                    }
                }
                if (this.MaximumSize.Height > 0)
                {
                    if (this.MaximumSize.Height < mdiClient.ClientSize.Height)
                    {
                        info->ptMaxSize.Y = this.MaximumSize.Height;
                    }
                }
            }
            else
            {
                info->ptMaxSize.X = currentScreen.WorkingArea.Width;
                info->ptMaxSize.Y = currentScreen.WorkingArea.Height;
                if (this.MaximumSize.Width > 0)
                {
                    if (this.MaximumSize.Width < currentScreen.WorkingArea.Width)
                    {
                        info->ptMaxSize.X = this.MaximumSize.Width;
                        info->ptMaxPosition.X = Math.Abs((currentScreen.WorkingArea.Width / 2) - (this.Size.Width / 2));
                        // In this branch the height cap is applied only when the width cap also
                        // applies, so a form with only MaximumSize.Height set is maximized to the
                        // full working-area height.
                        if (this.MaximumSize.Height > 0)
                        {
                            if (this.MaximumSize.Height < currentScreen.WorkingArea.Height)
                            {
                                info->ptMaxSize.Y = this.MaximumSize.Height;
                            }
                        }
                    }
                }
            }

            // Limits the width a user can drag the border to, so it matches the maximized width;
            // the track height keeps the value the base handler wrote.
            info->ptMaxTrackSize.X = info->ptMaxSize.X;
        }

        private HitResult CheckMessageHitTest(nint windowHandle, nint wParam, nint lParam)
        {
            // lParam packs the screen point as two signed 16-bit halves. Casting to short keeps
            // negative coordinates on monitors left of or above the primary one: 0x00C8FFF6 gives
            // x = -10, y = 200.
            var clickPoint = new Point((short)(int)lParam, (short)((int)lParam >> 16));

            // The grip square's side is the larger of the right and bottom padding. With both
            // paddings at 0 the square is empty and contains no point, so corner sizing is off.
            // For a 266x223 client with a bottom padding of 12, the square is (254, 211, 12, 12)
            // in client coordinates.
            int adjust = Math.Max(this.Padding.Right, this.Padding.Bottom);

            if (Resizable)
            {
                // Report the bottom-right padding corner as the sizing grip
                if (RectangleToScreen(new System.Drawing.Rectangle(this.ClientRectangle.Width - adjust, this.ClientRectangle.Height - adjust, adjust, adjust)).Contains(clickPoint))
                {
                    // Returning this Win32 code lets the system resize the window from that
                    // corner.
                    return HitResult.BottomRight;
                }
            }
            return HitResult.Caption;
        }

        protected override FormPainter CreateFormBorderPainter()
        {
            // The painter is kept so the property setters can push new values into it; the
            // current values are sent to every new painter when it is created.
            _painter = new CustomFormPainter(this, this.LookAndFeel);
            // The setters return the painter, so all current values are pushed in one chain before
            // DevExpress uses the painter.
            _painter.SetBorderWidth(c_BorderWidth).SetAccentColor(pickColor(c_Style)).SetCaptionX(c_CaptionX).SetCaptionY(c_CaptionY).SetSizeGripStyle(c_SizeGripStyle);
            return _painter;
        }
        /// <summary>
        /// Finds a public static CustomColors property whose name matches the enum name, ignoring
        /// case. Renaming a property or an enum member therefore changes the mapping, and a name
        /// with no property gives Blue.
        /// </summary>
        private Color pickColor(ColorStyle colorStyle)
        {
            PropertyInfo propColor = typeof(CustomColors)
                .GetProperties(BindingFlags.Static | BindingFlags.Public)
                .FirstOrDefault(val => String.CompareOrdinal(val.Name.ToUpperInvariant(), (colorStyle.ToString().ToUpperInvariant())) == 0);
            return (propColor == null) ? CustomColors.Blue : (Color)propColor?.GetValue(null);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// HelpButton is set to true here; CustomFormPainter.ShouldAddHelpButton reads it to decide
        /// whether the caption shows a help button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(5F, 11F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(266, 223);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.HelpButton = true;
            this.Name = "ExpressForm";
            this.Text = "ExpressForm";
            this.ResumeLayout(false);
        }
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Only the member names matter here, because pickColor matches them by name through ToString.
    /// </summary>
    [Flags]
    public enum ColorStyle
    {
        Black = 0,
        White = 1,
        Silver = 2,
        Blue = 3,
        Gray = 4,
        Green = 5,
        Lime = 6,
        Teal = 7,
        Red = 8,
        Pink = 9,
        Purple = 10,
        Magenta = 11,
        Brown = 12,
        Orange = 13,
        Yellow = 14,
        Default = 15
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Each property builds a new Color on every read. The property names are the lookup keys that
    /// pickColor matches against ColorStyle names.
    /// </summary>
    public sealed class CustomColors
    {
        public static Color Black => Color.FromArgb(0, 0, 0);
        public static Color White => Color.FromArgb(255, 255, 255);
        public static Color Silver => Color.FromArgb(85, 85, 85);
        public static Color Blue => Color.FromArgb(1, 129, 196);
        public static Color Green => Color.FromArgb(0, 177, 89);
        public static Color Lime => Color.FromArgb(142, 188, 0);
        public static Color Teal => Color.FromArgb(0, 170, 173);
        public static Color Orange => Color.FromArgb(243, 119, 53);
        public static Color Brown => Color.FromArgb(165, 81, 0);
        public static Color Pink => Color.FromArgb(231, 113, 189);
        public static Color Magenta => Color.FromArgb(255, 0, 148);
        public static Color Purple => Color.FromArgb(124, 65, 153);
        public static Color Red => Color.FromArgb(190, 8, 8);
        public static Color Yellow => Color.FromArgb(255, 196, 37);
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Holds its own copies of the form's settings; its initial values equal the form's defaults,
    /// so drawing is consistent before any setter runs.
    /// </summary>
    public class CustomFormPainter : FormPainter
    {
        private SizeGripStyle c_SizeGripStyle;
        private int c_BorderWidth = 5;
        private int c_CaptionX = 20;
        private int c_CaptionY = 7;
        /// <summary>
        /// Same RGB as CustomColors.Blue, the fallback that pickColor uses.
        /// </summary>
        private Color c_ColorStyle = Color.FromArgb(1, 129, 196);
        public CustomFormPainter(Control owner, ISkinProvider provider) : base(owner, provider)
        {
        }

        internal CustomFormPainter SetCaptionX(int val)
        {
            c_CaptionX = val; return this;
        }

        internal CustomFormPainter SetCaptionY(int val)
        {
            c_CaptionY = val; return this;
        }

        internal CustomFormPainter SetBorderWidth(int val)
        {
            c_BorderWidth = val; return this;
        }

        internal CustomFormPainter SetAccentColor(Color val)
        {
            c_ColorStyle = val; return this;
        }

        internal CustomFormPainter SetSizeGripStyle(SizeGripStyle val)
        {
            c_SizeGripStyle = val; return this;
        }
        /// <summary>
        /// Draws nothing for an empty title or empty text bounds. Otherwise it uses a 10-pixel
        /// Tahoma font with an ellipsis for long titles, centres a box one text line high inside
        /// the base text bounds moved to (CaptionX, CaptionY), and draws the shadow before the
        /// text.
        /// </summary>
        protected override void DrawText(GraphicsCache cache)
        {
            string formTitle = this.Text;
            if (string.IsNullOrEmpty(formTitle) || this.TextBounds.IsEmpty)
                return;
            DevExpress.Utils.AppearanceObject appearance = new DevExpress.Utils.AppearanceObject(this.GetDefaultAppearance());
            appearance.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            Rectangle textBounds = DevExpress.Skins.RectangleHelper.GetCenterBounds(new Rectangle(c_CaptionX, c_CaptionY, this.TextBounds.Width, this.TextBounds.Height), new Size(this.TextBounds.Width, appearance.CalcDefaultTextSize(cache.Graphics).Height));
            DrawTextShadow(cache, appearance, textBounds);
            cache.DrawString(formTitle, appearance.Font, appearance.GetForeBrush(cache), textBounds, appearance.GetStringFormat());
        }
        protected override void DrawBackground(GraphicsCache cache)
        {
            base.DrawBackground(cache);
            // The strip starts at x = 1, is 2 pixels narrower than the caption and is BorderWidth
            // high; it is drawn after the base background so it stays on top.
            Rectangle captionBounds = new Rectangle(1, 0, this.CaptionBounds.Width - 2, c_BorderWidth);
            cache.DrawRectangle(captionBounds, c_ColorStyle, 1);
            cache.FillRectangle(c_ColorStyle, captionBounds);
        }
        /// <summary>
        /// Shows the help button exactly when the form's HelpButton property is true.
        /// </summary>
        protected override bool ShouldAddHelpButton(Form form)
        {
            return form.HelpButton;
        }
        protected override FormCaptionButtonCollection CreateButtonCollection() => new ButtonCollection(this);
        protected override void DrawBorders(GraphicsCache cache, bool doubleBuffer)
        {
            base.DrawBorders(cache, doubleBuffer);
            // Hide, or any value other than Auto or Show, leaves only the base borders.
            if (c_SizeGripStyle != SizeGripStyle.Auto && c_SizeGripStyle != SizeGripStyle.Show)
                return;
            var sizeGripInfo = GetSizeGripInfo();
            if (sizeGripInfo == null)
                return;
            // A skin element may provide either an Image or a Glyph, so Glyph is the fallback;
            // with neither, no grip is drawn.
            var image = sizeGripInfo.Element.Image ?? sizeGripInfo.Element.Glyph;
            if (image == null)
                return;
            // The grip is as large as the first image frame and sits 3 pixels in from the
            // bottom-right corner of the bottom frame's paint bounds.
            var bounds = image.GetImageBounds(0);
            var cell = bounds.Size;
            var info = sizeGripInfo;
            bounds = this.FrameBottomPaintBounds;
            int x = bounds.Right - cell.Width - 3;
            bounds = this.FrameBottomPaintBounds;
            int y = bounds.Bottom - cell.Height - 3;
            Rectangle rectangle = new Rectangle(new Point(x, y), cell);
            info.Bounds = rectangle;
            ObjectPainter.DrawObject(cache, SkinElementPainter.Default, info);
        }
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    public class ButtonCollection : FormCaptionButtonCollection
    {
        public ButtonCollection(FormPainter owner) : base(owner)
        {
        }
        /// <summary>
        /// Places the buttons of one group (MDI or normal) from the last index to the first. In
        /// normal order it fills from the right edge leftward; when ShouldInvertButtons is set it
        /// fills from the left edge rightward. Buttons are 2 pixels apart and vertically centred,
        /// and placement stops at the first button that does not fit. It returns the space left for
        /// the caption: in a 300-wide area with 30-wide buttons, the first lands at X = 270, the
        /// area shrinks to 268 and the next lands at X = 238.
        /// </summary>
        protected override Rectangle CalcBoundsCore(GraphicsCache g, ObjectPainter painter, Rectangle bounds, bool isMdi)
        {
            // Cleared first, so a group with no button placed reports empty bounds.
            if (!isMdi)
            {
                this.ButtonsBounds = Rectangle.Empty;
            }
            else
            {
                this.MdiButtonsBounds = Rectangle.Empty;
            }
            int height = bounds.Height;
            Rectangle result = bounds;
            for (int i = base.Count - 1; i >= 0; i--)
            {
                FormCaptionButton button = base[i];
                if (base.IsMdiButton(button.Kind) == isMdi)
                {
                    // The button's old bounds are cleared before it is measured, so a button that
                    // fails to fit does not keep a stale position.
                    base[i].Bounds = default(Rectangle);
                    ObjectPainter objectPainter = button.GetActualPainter(painter);
                    Size size = ObjectPainter.CalcObjectMinBounds(g, objectPainter, button).Size;
                    // MDI buttons are inset 4 pixels from the edge they are placed against.
                    int buttonX = result.Right - size.Width - (isMdi ? 4 : 0);
                    if (base.ShouldInvertButtons)
                    {
                        buttonX = result.X + (isMdi ? 4 : 0);
                    }
                    Rectangle rectangle = new Rectangle(buttonX, result.Y + (result.Height - size.Height) / 2, size.Width, size.Height);
                    if (!base.ShouldInvertButtons)
                    {
                        if (rectangle.X < bounds.X)
                        {
                            break;
                        }
                    }
                    else if (rectangle.Right > bounds.Right)
                    {
                        break;
                    }
                    button.Bounds = rectangle;
                    if (!isMdi)
                    {
                        // Recomputed for every placed button, so the final value runs from the
                        // last placed button's X to the area's right edge.
                        this.ButtonsBounds = new Rectangle(rectangle.X, bounds.Y, bounds.Right - rectangle.X, rectangle.Height);
                    }
                    else
                    {
                        this.MdiButtonsBounds = new Rectangle(rectangle.X, bounds.Y, bounds.Right - rectangle.X, rectangle.Height);
                    }
                    result.Width -= 2 + size.Width;
                    if (base.ShouldInvertButtons)
                    {
                        result.X += 2 + size.Width;
                    }
                }
            }
            return result;
        }
    }

}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Values equal the Win32 WM_NCHITTEST result codes, because WndProc casts between them and
    /// m.Result.
    /// </summary>
    public enum HitResult
    {
        Nowhere = 0x0, // On the screen background or on a dividing line between windows
        ClientArea = 0x1, // In a client area
        Caption = 0x2, // In a title bar
        SysMenu = 0x3, // In a window menu
        GrowBox = 0x4, // In a size box
        Menu = 0x5, // In a menu
        MinButton = 0x8, // In a minimize button
        MaxButton = 0x9, // In a maximize button
        LeftEdge = 0xA, // On the left border for sizing
        RightEdge = 0xB, // On the right border for sizing
        TopEdge = 0xC, // On the top border for sizing
        TopLeft = 0xD, // On the top left corner for sizing
        TopRight = 0xE, // On the top right corner for sizing
        BottomEdge = 0xF, // On the bottom border for sizing
        BottomLeft = 0x10, // On the bottom left corner for sizing
        BottomRight = 0x11, // On the bottom right corner for sizing
        Border = 0x12, // In the border of a window that does not have a sizing border
        Close = 0x14, // In a close button
        Help = 0x15 // In a help button
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Must keep the Win32 MINMAXINFO field order and size, because OnGetMinMaxInfo casts the raw
    /// lParam pointer to this struct; each Point is two 32-bit ints.
    /// </summary>
    public struct MinMaxInfo
    {
        public Point ptReserved;
        public Point ptMaxSize;
        public Point ptMaxPosition;
        public Point ptMinTrackSize;
        public Point ptMaxTrackSize;
    }
}
namespace MIVITIX.LIS.ExpressBasicForm
{
    /// <summary>
    /// Mixes window-message IDs with system-command values and the mask applied to a system
    /// command's wParam before comparing.
    /// </summary>
    public enum WindowMessage
    {
        GetMinMaxInfo = 0x0024,
        NcHitTest = 0x84,
        NcLeftButtonDoubleClick = 0xA3,
        SysCommand = 0x0112,
        LeftButtonDoubleClick = 0x0203,
        SysCommandFlagsMask = 0xFFF0,
        SysCommandMaximize = 0xF030,
        SysCommandMove = 0xF010,
        SysCommandRestore = 0xF120
    }
}
