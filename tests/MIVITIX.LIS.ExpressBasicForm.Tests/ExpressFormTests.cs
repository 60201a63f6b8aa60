using System;
using System.Drawing;
using System.Windows.Forms;
using MIVITIX.LIS.ExpressBasicForm;
using Xunit;

namespace MIVITIX.LIS.ExpressBasicForm.Tests
{
    // Runs under Xvfb (xvfb-run -a): the forms are really shown.
    public class ExpressFormTests
    {
        private sealed class MessageForm : ExpressForm
        {
            public void Send(ref Message m) => WndProc(ref m);
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++) Application.DoEvents();
        }

        [Fact]
        public void ShownForm_LaysOutItsContentAndPaintsCaptionAccentTitle_ThenCloses()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            var form = new ExpressForm { Text = "Orders", Size = new Size(400, 260), StartPosition = FormStartPosition.Manual, Location = new Point(10, 10) };
            form.Style = ColorStyle.Red;
            form.BorderWidth = 6;
            form.SizeCustomGripStyle = SizeGripStyle.Show;
            var content = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
            form.Controls.Add(content);
            form.Show();
            Pump();

            // The docked content sits inside the frame, below the caption.
            Assert.True(content.Top > form.BorderWidth);
            Assert.True(content.Bottom < form.ClientSize.Height);

            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));
                Point origin = form.PointToClient(form.Location);
                origin = new Point(-origin.X, -origin.Y);
                Color At(int x, int y) => bitmap.GetPixel(origin.X + x, origin.Y + y);

                // Accent strip: BorderWidth pixels tall, in the chosen colour.
                Assert.Equal(CustomColors.Red.ToArgb(), At(form.ClientSize.Width / 2, 5).ToArgb());
                Assert.NotEqual(CustomColors.Red.ToArgb(), At(form.ClientSize.Width / 2, 8).ToArgb());

                // Title: drawn from CaptionX/CaptionY in a colour other than the caption's.
                Color caption = At(form.CaptionX - 5, 20);
                bool titleDrawn = false;
                for (int x = form.CaptionX; x < form.CaptionX + 40; x++)
                    for (int y = form.BorderWidth + 1; y < content.Top; y++)
                        titleDrawn |= At(x, y).ToArgb() != caption.ToArgb();
                Assert.True(titleDrawn);
            }

            form.Close();
            Pump();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void HitTest_ReportsTheBottomRightPaddingAsGripOnlyWhenResizable()
        {
            using (var form = new MessageForm { Size = new Size(300, 200), Padding = new Padding(0, 0, 12, 12) })
            {
                form.Show();
                Pump();
                Point corner = form.RectangleToScreen(form.ClientRectangle).Location + form.ClientSize - new Size(4, 4);
                IntPtr lParam = (IntPtr)((corner.Y << 16) | (corner.X & 0xFFFF));

                var m = Message.Create(form.Handle, (int)WindowMessage.NcHitTest, IntPtr.Zero, lParam);
                form.Send(ref m);
                Assert.Equal((int)HitResult.BottomRight, m.Result.ToInt32());

                form.Resizable = false;
                m = Message.Create(form.Handle, (int)WindowMessage.NcHitTest, IntPtr.Zero, lParam);
                form.Send(ref m);
                Assert.NotEqual((int)HitResult.BottomRight, m.Result.ToInt32());
                form.Close();
            }
        }

        [Fact]
        public unsafe void MinMaxInfo_CapsAndCentresTheMaximisedWidthByMaximumSize()
        {
            using (var form = new MessageForm { Size = new Size(300, 200), MaximumSize = new Size(500, 400) })
            {
                form.Show();
                Pump();
                Rectangle area = Screen.FromHandle(form.Handle).WorkingArea;
                var info = new MinMaxInfo();
                var m = Message.Create(form.Handle, (int)WindowMessage.GetMinMaxInfo, form.Handle, (IntPtr)(&info));
                form.Send(ref m);

                Assert.Equal(Math.Min(500, area.Width), info.ptMaxSize.X);
                Assert.Equal(Math.Min(500, area.Width), info.ptMaxTrackSize.X);
                if (500 < area.Width)
                    Assert.Equal(Math.Abs(area.Width / 2 - form.Size.Width / 2), info.ptMaxPosition.X);
                form.Close();
            }
        }
    }
}
