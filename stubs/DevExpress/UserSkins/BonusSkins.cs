// Stand-in for DevExpress.BonusSkins (DevExpress not served): registers the bonus skin assembly with the skin
// manager; the stand-in has no bonus skin images, so this registers this assembly under that role.
using DevExpress.Skins;

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() => SkinManager.Default.RegisterAssembly(typeof(BonusSkins).Assembly);
    }
}
