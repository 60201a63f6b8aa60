/*
 * Declares one method through which an implementing object receives a DevExpress image.
 */
using DevExpress.Drawing;

namespace Aoe
{
    internal interface ILogoSettable
    {
        void SetLogo(DXImage image);
    }
}
