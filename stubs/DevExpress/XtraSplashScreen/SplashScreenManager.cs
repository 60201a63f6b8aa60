// Stand-in for DevExpress.XtraSplashScreen (DevExpress not served): shows a wait form of the given type as a plain
// form on the calling thread, over its parent, and hands commands on to it.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public enum ParentFormState { Locked, Unlocked }
    public enum ParentType { Form, UserControl }
    public enum SplashFormStartPosition { Default, Manual }

    public class SplashFormProperties
    {
        public SplashFormProperties() { }
        public SplashFormProperties(Control parentForm, bool useFadeIn, bool useFadeOut, bool allowGlowEffect)
        {
            ParentForm = parentForm;
            UseFadeInEffect = useFadeIn;
            UseFadeOutEffect = useFadeOut;
            AllowGlowEffect = allowGlowEffect;
        }
        public Control ParentForm { get; set; }
        public bool UseFadeInEffect { get; set; }
        public bool UseFadeOutEffect { get; set; }
        public bool AllowGlowEffect { get; set; }
    }

    public class SplashScreenManager
    {
        private readonly Type formType;
        private readonly SplashFormStartPosition startPosition;
        private readonly Point location;
        private readonly ParentFormState parentFormState;
        private WaitForm form;

        public SplashScreenManager(Type formType, SplashFormStartPosition startPosition, Point location, SplashFormProperties properties, ParentFormState parentFormState)
        {
            this.formType = formType;
            this.startPosition = startPosition;
            this.location = location;
            this.parentFormState = parentFormState;
            Properties = properties ?? new SplashFormProperties();
        }

        public SplashScreenManager(Control parent, Type formType, bool useFadeIn, bool useFadeOut, ParentType parentType)
            : this(formType, SplashFormStartPosition.Default, Point.Empty, new SplashFormProperties(parent, useFadeIn, useFadeOut, false), ParentFormState.Unlocked) { }

        public SplashFormProperties Properties { get; }

        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        public static void RegisterUserSkins(Assembly assembly) => SkinManager.Default.RegisterAssembly(assembly);

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            form = (WaitForm)Activator.CreateInstance(formType);
            var parent = Properties.ParentForm;
            if (startPosition == SplashFormStartPosition.Manual) { form.StartPosition = FormStartPosition.Manual; form.Location = location; }
            else if (parent != null && parent.IsHandleCreated)
            {
                var bounds = parent.RectangleToScreen(parent.ClientRectangle);
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(bounds.X + (bounds.Width - form.Width) / 2, bounds.Y + (bounds.Height - form.Height) / 2);
            }
            else form.StartPosition = FormStartPosition.CenterScreen;
            if (parentFormState == ParentFormState.Locked && parent != null) parent.Enabled = false;
            form.Show(parent?.FindForm());
            form.Refresh();
        }

        public void SendCommand(Enum cmd, object arg)
        {
            if (!IsSplashFormVisible) return;
            form.ProcessCommand(cmd, arg);
            form.Refresh();
        }

        public void CloseWaitForm()
        {
            if (form == null) return;
            if (parentFormState == ParentFormState.Locked && Properties.ParentForm != null) Properties.ParentForm.Enabled = true;
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}
