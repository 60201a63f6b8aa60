// Stand-in for DevExpress.LookAndFeel (DevExpress not served): the look-and-feel settings of a control, which
// follow the application-wide Default unless UseDefaultLookAndFeel is turned off.
using System;
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel : ISkinProvider
    {
        private static UserLookAndFeel defaultLookAndFeel;
        private string skinName = "DevExpress Style";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;
        private bool useDefaultLookAndFeel = true;
        private Color skinMaskColor, skinMaskColor2;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }

        public static UserLookAndFeel Default => defaultLookAndFeel ?? (defaultLookAndFeel = new UserLookAndFeel(null));

        public object Owner { get; }

        public event EventHandler StyleChanged;

        private UserLookAndFeel Active => UseDefaultLookAndFeel && this != Default ? Default : this;

        public string SkinName
        {
            get => Active.skinName;
            set { skinName = value; if (this != Default) useDefaultLookAndFeel = false; OnStyleChanged(); }
        }

        public LookAndFeelStyle Style
        {
            get => Active.style;
            set { style = value; if (this != Default) useDefaultLookAndFeel = false; OnStyleChanged(); }
        }

        public bool UseDefaultLookAndFeel
        {
            get => useDefaultLookAndFeel;
            set { useDefaultLookAndFeel = value; OnStyleChanged(); }
        }

        public Color SkinMaskColor { get => skinMaskColor; set { skinMaskColor = value; OnStyleChanged(); } }
        public Color SkinMaskColor2 { get => skinMaskColor2; set { skinMaskColor2 = value; OnStyleChanged(); } }

        public void SetSkinStyle(string name) => SkinName = name;

        internal void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    public static class LookAndFeelHelper
    {
        /// <summary>Tells every control that follows the default look and feel to redraw.</summary>
        public static void ForceDefaultLookAndFeelChanged() => UserLookAndFeel.Default.OnStyleChanged();
    }
}
